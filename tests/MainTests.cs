/*
 * Drives the main window end to end against controller.py on a /dev/ttyS path. The test writes a
 * copy of DadrPCB1.dat with one field set to 253, and a System.xml naming that path, then starts
 * the process on the copy. It clicks online, uploads, and waits for the PV label to show 253. It
 * then checks chart and TaskMgr settings, clicks RUN and waits for HOLD to appear. After the
 * window closes it checks the saved files. In finally it kills the process and deletes what it
 * created.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DRANEVO;
using Xunit;

public class MainTests
{
    [Fact]
    public void MainWindowGoesOnlineShowsThePvRunsAndKeepsItsSettings()
    {
        string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        // All files this test writes go into the application's startup directory.
        string dir = Application.StartupPath;
        string link = "/dev/ttyS" + Process.GetCurrentProcess().Id;
        string[] rows = File.ReadAllLines(Path.Combine(dir, "DadrPCB1.dat"));
        // Only this field of row 125 changes, so the label can show 253 only if the value came
        // through the copied table.
        string[] pv = rows[125].Split(',');
        pv[6] = "253"; // the stand-in's PV
        rows[125] = string.Join(",", pv);
        File.WriteAllLines(Path.Combine(dir, "PV253.dat"), rows);
        // System.xml holds just CommPort, set to the device path of this run.
        File.WriteAllText(Path.Combine(dir, "System.xml"), "<SystemParamater><CommPort>" + link + "</CommPort></SystemParamater>");
        var standIn = Process.Start(new ProcessStartInfo("python3", $"{root}/stubs/controller.py {dir}/PV253.dat {link}")
            { UseShellExecute = false, RedirectStandardOutput = true });
        standIn.StandardOutput.ReadLine();
        try
        {
            using (var main = new formMain())
            {
                main.Show();
                var tab = (tabSingleChannel)main.Controls.Find("tabOne", true)[0];
                ((Button)tab.Controls.Find("btnOnlineOffline", true)[0]).PerformClick();
                tab._trsDlg.upload(false);
                Label lblPV = (Label)tab.Controls.Find("lblPV", true)[0];
                // The loop makes up to 100 passes of 100 ms, about ten seconds. DoEvents lets the
                // window's timers run their reads between checks.
                for (int i = 0; i < 100 && lblPV.Text.Trim() != "253"; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                Assert.Equal("253", lblPV.Text.Trim());
                var chart = (GarlaVo.Graph)main.Controls.Find("graph", true)[0];
                Assert.Equal(1, chart.MyGraphSystemInfor.MySystemParamater.DeviceInforList[0].ChanelInforList[2].DecimalPoint); // MV1 as 45.6
                // _task is a private field of formMain, so reflection is used to reach it.
                var task = (TaskMgr)typeof(formMain).GetField("_task", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                Assert.Equal(Application.ProductVersion, task.MonitorVer); // the export's first line
                Assert.True(Directory.Exists(task.csvdataDir)); // where the export's dialog opens

                // RUN writes the device; its run state brings up HOLD.
                ((Button)tab.Controls.Find("btnRUN", true)[0]).PerformClick();
                Control hold = tab.Controls.Find("btnHOLD", true)[0];
                // HOLD becomes visible only after the window has picked up the run state, so the
                // test waits up to about five seconds for it.
                for (int i = 0; i < 50 && !hold.Visible; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                Assert.True(hold.Visible);
                Assert.Equal("1", tab.Controls.Find("lblSTEP", true)[0].Text); // the run starts at step 1
                ((TabControl)main.Controls.Find("tabControl1", true)[0]).SelectedIndex = 1; // the chart
                Application.DoEvents();
                main.Close();
            }
            // The file must still name this run's device path after the window closes.
            Assert.Contains("<CommPort>" + link + "</CommPort>", File.ReadAllText(Path.Combine(dir, "System.xml")));
            Assert.True(File.Exists(Path.Combine(dir, "GraphSystemInfor.xml")));
        }
        finally
        {
            Process.Start("kill", standIn.Id.ToString()).WaitForExit();
            standIn.WaitForExit();
            // Deleting the files lets the next run start without a stored System.xml or graph
            // settings. csvdata is removed only when it exists.
            File.Delete(Path.Combine(dir, "System.xml"));
            File.Delete(Path.Combine(dir, "GraphSystemInfor.xml"));
            if (Directory.Exists(Path.Combine(dir, "csvdata"))) Directory.Delete(Path.Combine(dir, "csvdata"));
        }
    }
}
