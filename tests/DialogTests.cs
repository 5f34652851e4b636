using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRANEVO;
using Xunit;

public class DialogTests
{
    // Offline, a value typed into formSettingDisp opened from a settings-screen label lands in the
    // screen data set, which becomes the shown source.
    [Fact]
    public void SettingDispValueReachesScreenData()
    {
        var task = new TaskMgr();
        task.CreateDictionary();
        task.ParaCheck();
        task.SetPatternNo = 1;
        using (var screen = new formSubDisp_Set_New(task))
        {
            var label = screen.Controls.Find("AT_O1CYS", true).Single();   // item 47, OUT1 cycle time
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dlg = Application.OpenForms.OfType<formSettingDisp>().FirstOrDefault();
                if (dlg == null) return;
                timer.Stop();
                dlg.Controls.Find("TextSetDisp", true).Single().Text = "45";
                ((Button)dlg.Controls.Find("cmdOk", true).Single()).PerformClick();
            };
            timer.Start();
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(label, new object[] { EventArgs.Empty });
            timer.Dispose();
        }
        Assert.Equal(45, task.DataScreenSetting[Common.GetDicKey(47, 0)]);
    }
}
