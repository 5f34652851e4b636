/*
 * These tests drive formSubDisp_Set_New offline through OpenOffline, which prepares a TaskMgr,
 * shows the screen and loads it. They change TaskMgr data such as DataDefaut, set
 * SubDispUpdateReq, and call LoadProc again so the screen rereads. Private fields and methods are
 * reached by reflection. A modal dialog is answered from a WinForms Timer tick, because the tick
 * still fires inside the dialog's own message loop.
 */
using System;
using System.Collections.Generic;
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
        // CreateDictionary must run before ParaCheck and before any GetDicKey lookup. The pattern
        // number is taken from item 119 of DataRD.
        task.CreateDictionary();
        task.ParaCheck();
        task.SetPatternNo = task.DataRD[Common.GetDicKey(119, 0)];
        var screen = new formSubDisp_Set_New(task);
        // The screen is shown before LoadProc fills it.
        screen.Show();
        screen.LoadProc();
        return screen;
    }

    // Default data (RDFStat _NoneFile): each choice row carries its own caption, and the run
    // pattern row its default value. EVT1 shows its longest choice text; every row
    // has one field a column: the version alone, caption and value, then name and ten values.
    [Fact]
    public void ExportWritesEachChoiceUnderItsCaptionAndTheDefaultData()
    {
        var task = new TaskMgr();
        string file = Path.GetTempFileName();
        using (var screen = OpenOffline(task))
        {
            // The default of item 90 is set to 12. Setting SubDispUpdateReq makes the next
            // LoadProc reread the data before export.
            task.DataDefaut[Common.GetDicKey(90, 0)] = 12;
            task.SubDispUpdateReq = true;
            screen.LoadProc();
            // DatFileSaveProc is private, so it is invoked with the temp file path.
            typeof(formSubDisp_Set_New).GetMethod("DatFileSaveProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { file });
        }
        string[] rows = File.ReadAllLines(file);
        File.Delete(file);
        string[] runPattern = rows.Where(l => l.StartsWith(Resources.SubDisp_Set_New_231_RunPatternNo + ",")).ToArray();
        Assert.Equal(new[] { Resources.SubDisp_Set_New_231_RunPatternNo + ",1" }, runPattern);
        Assert.Contains(rows, l => l.EndsWith(Resources.SubDisp_Set_New_015_AT_cmbA1_Items12));
        // grid is the index of the first row that starts with the Label2 caption followed by 1.
        int grid = Array.FindIndex(rows, l => l.StartsWith(Resources.SubDisp_Set_New_202_Label2 + "1,"));
        // Each row index is mapped to its expected field count: 1 for row 0, 2 before grid, 11
        // from grid on. These are compared with the actual comma-split counts.
        Assert.Equal(rows.Select((l, i) => i == 0 ? 1 : i < grid ? 2 : 11), rows.Select(l => l.Split(',').Length));
    }

    // Each choice box writes its choice index (the pattern box 1-based) to the item of its slot.
    [Fact]
    public void HighestChoiceOfEachBoxLiesInItsItemRange()
    {
        var task = new TaskMgr();
        using (var screen = OpenOffline(task))
        {
            // lstComboBoxs is indexed by item number.
            var boxes = (List<ComboBox>)typeof(formSubDisp_Set_New).GetField("lstComboBoxs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
            // A box's highest choice is Items.Count - 1. The exception is item 0x77, the pattern
            // box, which is 1-based: with 8 items its highest value is 8, not 7.
            Func<int, int> highest = item => boxes[item].Items.Count - (item == 0x77 ? 0 : 1);
            // Boxes with no items are skipped. The rest are checked against Com_Min and Com_Max of
            // the same item.
            var outside = Enumerable.Range(0, boxes.Count).Where(item => boxes[item].Items.Count > 0
                && (highest(item) < task.Com_Min[item] || highest(item) > task.Com_Max[item]));
            Assert.Empty(outside);
        }
    }

    [Fact]
    public void PatternChosenOfflineIsStoredAsThePatternNumber()
    {
        var task = new TaskMgr();
        using (var screen = OpenOffline(task))
        {
            ((ComboBox)screen.Controls.Find("PT_cmbPTN", true).Single()).SelectedIndex = 2;
        }
        // SelectedIndex 2 must be stored as 3, both in item 119 and in SetPatternNo.
        Assert.Equal(3, task.DataDefaut[Common.GetDicKey(119, 0)]);
        Assert.Equal(3, task.SetPatternNo);
    }

    [Fact]
    public void ModelOptionsConfirmedRefreshTheScreen()
    {
        var task = new TaskMgr();
        using (var screen = OpenOffline(task))
        {
            // The flag is cleared first, so only confirming the dialog can set it again.
            task.SubDispUpdateReq = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dlg = Application.OpenForms.OfType<formOptionSet>().FirstOrDefault();
                if (dlg == null) return;
                timer.Stop();
                ((CheckBox)dlg.Controls.Find("chkOption2", true).Single()).Checked = true; // EVT2
                ((CheckBox)dlg.Controls.Find("chkOption3", true).Single()).Checked = true; // EVT3
                ((Button)dlg.Controls.Find("btnOK", true).Single()).PerformClick();
            };
            timer.Start();
            var menu = (ToolStripMenuItem)typeof(formSubDisp_Set_New).GetField("modelChangeOToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
            // The menu click opens formOptionSet modally. The timer above checks two options and
            // presses OK inside that loop.
            menu.PerformClick();
            timer.Dispose();
            Assert.True(task.SubDispUpdateReq);
            screen.LoadProc();
        }
        Assert.True(task.Com_Visible[95] && task.Com_Visible[100]); // their type rows are exported again
    }

    // Options 1 (item 140) with EVT2 (bit 2) and bit 0x80 on: ALM2 type 20 (item 0x5f) sets
    // bit 0x80, which is set already.
    [Fact]
    public void Alm2Type20SetsBit80OfOptions1Once()
    {
        var task = new TaskMgr();
        using (var screen = OpenOffline(task))
        {
            // 0x82 is bit 0x80 together with the EVT2 bit 0x02.
            task.DataDefaut[Common.GetDicKey(140, 0)] = 0x82;
            task.SubDispUpdateReq = true;
            screen.LoadProc();
            var boxes = (List<ComboBox>)typeof(formSubDisp_Set_New).GetField("lstComboBoxs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
            boxes[0x5f].SelectedIndex = 20;
        }
        // The value must stay 0x82. If the bit were added arithmetically, the result would be
        // 0x102.
        Assert.Equal(0x82, task.DataScreenSetting[Common.GetDicKey(140, 0)]);
    }
}
