/*
 * Runs TaskMgr's serial traffic against controller.py, a python3 process that answers on a
 * /dev/ttyS path from the item table DadrPCB1.dat. WithStandIn starts that process, waits for its
 * first output line, then sets up the port, protocol and dictionaries of a live TaskMgr. Each test
 * kills the process through Stop in finally. The first test covers a write, a read back, a refused
 * out-of-range write and, once the process is gone, a read with no reply. The second shows that a
 * refused write does not keep a later download from going online.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using DRANEVO;
using ShinkoComm_V203;
using Xunit;

public class CommTests
{
    // A TaskMgr whose communication goes to the stand-in device, started on a /dev/ttyS link.
    static TaskMgr WithStandIn(out Process standIn)
    {
        // Four levels above the build output is taken as the repository root, which holds stubs/
        // and DRANEVO/.
        string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        // Naming the path after this process's id keeps separate test processes from using the
        // same device path.
        string link = "/dev/ttyS" + Process.GetCurrentProcess().Id;
        standIn = Process.Start(new ProcessStartInfo("python3", $"{root}/stubs/controller.py {root}/DRANEVO/DadrPCB1.dat {link}")
            { UseShellExecute = false, RedirectStandardOutput = true });
        // Without this wait the port open below could run before the device path exists.
        standIn.StandardOutput.ReadLine(); // written once the link is in place

        var task = new TaskMgr { Live = true, PCB1Com = new STDComm() };
        task.OCK.Com.TimeOut = 100;
        task.LoadComSet(0, link, "9600", Parity.Even, "7", StopBits.One, 100, 0);
        task.Protocol_Update();
        task.CreateDictionary();
        return task;
    }

    static void Stop(Process standIn)
    {
        Process.Start("kill", standIn.Id.ToString()).WaitForExit();
        standIn.WaitForExit();
    }

    [Fact]
    public void OneItemWriteAndReadGoThroughTheStandInDevice()
    {
        var task = WithStandIn(out Process standIn);
        string key = Common.GetDicKey(1, 2); // step 1 SV of pattern 3
        try
        {
            Assert.Equal(2, task.Sendcomm.ConnectChk());
            Assert.Equal(Ecst._OK, task.Sendcomm.OneItemWrite(1, 2, 0, "0123"));
            // Zeroing the entry first shows that the read below stores the device's value rather
            // than leaving an older one.
            task.DataRD[key] = 0;
            Assert.Equal(Ecst._OK, task.Sendcomm.OneItemRead(1, 2, 0));
            // The hex string 0123 written above comes back as 0x123, which is 291.
            Assert.Equal(0x123, task.DataRD[key]);
            Assert.Equal(Ecst._OutRange, task.Sendcomm.OneItemWrite(1, 2, 0, "2711")); // 10001 > max
        }
        finally
        {
            Stop(standIn);
        }
        // This runs after Stop, so nothing answers the request and the read waits out TimeOut.
        Assert.Equal(Ecst._NonRespon, task.Sendcomm.OneItemRead(1, 2, 0)); // no reply within TimeOut
    }

    // A write the device refused (ComCheck sets ComunicationError) does not stop a later download.
    [Fact]
    public void DownloadAfterARefusedWriteGoesOnline()
    {
        var task = WithStandIn(out Process standIn);
        task.RDFStat = ERDFs._ScreenSettingValue;
        string key = Common.GetDicKey(47, 0); // OUT1 cycle time
        task.DataScreenSetting[key] = 45;
        try
        {
            Assert.Equal(Ecst._OutRange, task.Sendcomm.OneItemWrite(1, 2, 0, "2711"));
            var closer = new Timer { Interval = 500, Enabled = true }; // an error box would hold the download until closed
            // The forms timer ticks only while a message loop runs, so boxes shown modally during
            // the download are closed by their type name.
            closer.Tick += (s, e) => Application.OpenForms.OfType<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.Close());
            using (var trs = new formSubDisp_TRS(task))
            {
                trs.download();
            }
            closer.Dispose();
            Assert.Equal(OnlineStatus._OfflineToOnlineDuring, task.OnlineStat);
            // Zeroing and then reading item 47 back shows that the screen value 45 reached the
            // device.
            task.DataRD[key] = 0;
            task.Sendcomm.OneItemRead(47, 0, 0);
            Assert.Equal(45, task.DataRD[key]);
        }
        finally
        {
            Stop(standIn);
        }
    }
}
