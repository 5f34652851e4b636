using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRANEVO;
using DRANEVO.Properties;
using Xunit;

public class SettingsScreenTests
{
    static formSubDisp_Set_New OpenOffline(TaskMgr task)
    {
        task.CreateDictionary();
        task.ParaCheck();
        task.SetPatternNo = task.DataRD[Common.GetDicKey(119, 0)];
        var screen = new formSubDisp_Set_New(task);
        screen.Show();
        screen.LoadProc();
        return screen;
    }

    // Default data (RDFStat _NoneFile): each choice row carries its own caption, and the run
    // pattern row its default value.
    [Fact]
    public void ExportWritesEachChoiceUnderItsCaptionAndTheDefaultData()
    {
        var task = new TaskMgr();
        string file = Path.GetTempFileName();
        using (var screen = OpenOffline(task))
        {
            typeof(formSubDisp_Set_New).GetMethod("DatFileSaveProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { file });
        }
        string[] runPattern = File.ReadAllLines(file).Where(l => l.StartsWith(Resources.SubDisp_Set_New_231_RunPatternNo + ",")).ToArray();
        File.Delete(file);
        Assert.Equal(new[] { Resources.SubDisp_Set_New_231_RunPatternNo + ",1" }, runPattern);
    }

    [Fact]
    public void PatternChosenOfflineIsStoredAsThePatternNumber()
    {
        var task = new TaskMgr();
        using (var screen = OpenOffline(task))
        {
            ((ComboBox)screen.Controls.Find("PT_cmbPTN", true).Single()).SelectedIndex = 2;
        }
        Assert.Equal(3, task.DataDefaut[Common.GetDicKey(119, 0)]);
        Assert.Equal(3, task.SetPatternNo);
    }

    [Fact]
    public void ModelOptionsConfirmedRefreshTheScreen()
    {
        var task = new TaskMgr();
        using (var screen = OpenOffline(task))
        {
            task.SubDispUpdateReq = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dlg = Application.OpenForms.OfType<formOptionSet>().FirstOrDefault();
                if (dlg == null) return;
                timer.Stop();
                ((Button)dlg.Controls.Find("btnOK", true).Single()).PerformClick();
            };
            timer.Start();
            var menu = (ToolStripMenuItem)typeof(formSubDisp_Set_New).GetField("modelChangeOToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
            menu.PerformClick();
            timer.Dispose();
        }
        Assert.True(task.SubDispUpdateReq);
    }
}
