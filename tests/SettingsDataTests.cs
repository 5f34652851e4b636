/*
 * Screen builds the dictionaries, sets pattern 1 and creates the settings screen. Menu clicks a
 * private menu item by its field name through reflection. Dialog finds a named control across all
 * open forms and requires exactly one match. Each test sets a value, runs the menu action, then
 * asserts which data set holds the value and which source RDFStat names.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRANEVO;
using Xunit;

// Settings file, pattern copy and report, each run from the settings screen's menu as the user does.
public class SettingsDataTests
{
    static formSubDisp_Set_New Screen(TaskMgr task)
    {
        task.CreateDictionary();
        task.SetPatternNo = 1;
        return new formSubDisp_Set_New(task);
    }

    static void Menu(Form screen, string name)
    {
        ((ToolStripItem)screen.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen)).PerformClick();
    }

    static T Dialog<T>(string control) where T : Control
    {
        return (T)Application.OpenForms.OfType<Form>().SelectMany(f => f.Controls.Find(control, true)).Single();
    }

    [Fact]
    public void SettingsFileSavedAndLoadedBack()
    {
        var task = new TaskMgr();
        // A new Guid-named directory under the temp path means set1.txt in the load list can only
        // come from the save above.
        task.SetDataDir = Path.Combine(Path.GetTempPath(), "dialogs2-" + Guid.NewGuid());
        string key = Common.GetDicKey(47, 0);
        using (var screen = Screen(task))
        {
            // With the screen data as source, the saved file must carry the 33 set below.
            task.RDFStat = ERDFs._ScreenSettingValue;
            task.DataScreenSetting[key] = 33;
            Menu(screen, "fileSaveSToolStripMenuItem");
            Dialog<ComboBox>("cmbFileName").Text = "set1.txt";
            Dialog<Button>("btnSave").PerformClick();

            Menu(screen, "fileLoadLToolStripMenuItem");
            Assert.Contains("set1.txt", Dialog<ComboBox>("cmbFileName").Items.Cast<string>());
            Dialog<ComboBox>("cmbFileName").Text = "set1.txt";
            Dialog<Button>("btnLoad").PerformClick();
        }
        Assert.Equal(ERDFs._ReadFile, task.RDFStat);
        // Loading switches the source to _ReadFile and puts the saved 33 into DataRead.
        Assert.Equal(33, task.DataRead[key]);
    }

    [Fact]
    public void PatternCopiedInScreenData()
    {
        var task = new TaskMgr();
        using (var screen = Screen(task))
        {
            task.DataDefaut[Common.GetDicKey(5, 0)] = 321;   // pattern 1, step 2 time
            // The copy dialog opens modally. This timer ticks inside its message loop, chooses
            // index 2 and confirms, which is expected to copy the 321 of key 5,0 to key 5,2.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (!Application.OpenForms.OfType<formSubDisp_File>().Any()) return;
                timer.Stop();
                Dialog<ComboBox>("P_cmbPtCopy").SelectedIndex = 2;
                Dialog<Button>("btnOKPt").PerformClick();
            };
            timer.Start();
            Menu(screen, "settingValueCopyOnTheScreenCToolStripMenuItem");
            timer.Dispose();
        }
        // The copy makes the screen data the shown source.
        Assert.Equal(ERDFs._ScreenSettingValue, task.RDFStat);
        Assert.Equal(321, task.DataScreenSetting[Common.GetDicKey(5, 2)]);
    }

    [Fact]
    public void ReportTablesFilledFromSettingValues()
    {
        var task = new TaskMgr();
        using (var screen = Screen(task))
        {
            task.RDFStat = ERDFs._ScreenSettingValue;
            task.DataScreenSetting[Common.GetDicKey(119, 0)] = 3;
            Menu(screen, "allDataAToolStripMenuItem");
            // Single fails unless exactly one report viewer is open after the menu click.
            var report = Application.OpenForms.OfType<formReportViewer>().Single().DataSet1;
            Assert.Contains(report.DataTable1.Rows.Cast<DataSet1.DataTable1Row>(), r => r.ParaName == DRANEVO.Properties.Resources.SubDisp_Set_New_231_RunPatternNo && r.ParaSet == "3");
            Assert.Equal(50, report.DataTable3.Rows.Count);   // 10 patterns: heading and T, S, D, wait rows
        }
    }
}
