/*
 * Opens the settings screen on a new TaskMgr and checks that its title and pattern tab captions
 * come through as English text.
 */
using System.Linq;
using System.Windows.Forms;
using DRANEVO;
using ShinkoComm_V203;
using Xunit;

public class ResourceTests
{
    [Fact]
    public void SettingsScreenOpensWithItsResourceCaptions()
    {
        var task = new TaskMgr();
        task.PCB1Com = new STDComm();
        task.CreateDictionary();
        // The monitor tab's LoadProc takes the selected pattern from item 119 before this screen opens.
        task.SetPatternNo = task.DataRD[Common.GetDicKey(119, 0)];

        using (var form = new formSubDisp_Set_New(task))
        {
            form.Show();
            // LoadProc is called after Show. DoEvents then runs pending window messages before the
            // captions are read.
            form.LoadProc();
            Application.DoEvents();

            Assert.Equal("Setting", form.Text);
            var tabs = (TabControl)form.Controls.Find("tabPattern", true).Single();
            Assert.Equal(new[] { "Pattern", "Functions", "Block" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
        }
    }
}
