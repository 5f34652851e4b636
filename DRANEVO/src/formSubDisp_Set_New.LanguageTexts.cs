/*
 * Fills every caption and choice list on the settings form with text read from the project's
 * resource strings, so the form shows whichever language those resources resolve to when the
 * method runs. One method does all the work in straight-line order: the form title and menus, the
 * tab captions, each combo box's item list and its name label, the captions for the numeric
 * fields, the toolbar buttons, the group boxes, and the pattern-tab controls. Each combo box and
 * each helper list is emptied before it is refilled, so calling the method again replaces the
 * entries instead of stacking duplicates. The position of each string in its array becomes the
 * index the control reports, so the order of the entries here decides what each index displays.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DRANEVO
{
    public partial class formSubDisp_Set_New : Form
    {
        /// <summary>
        /// Every value comes through a generated Properties.Resources accessor, which looks up the
        /// string for the resource class's culture or, if none is set, for the thread's current UI
        /// culture. Calling this again after changing the culture therefore re-translates the form
        /// in place. Every control referenced here must already exist when the method runs, because
        /// each statement dereferences one directly.
        /// </summary>
        private void InitLang_formSubDisp_Set_New()
        {
            //多言語対応対象箇所多言語対応処理
            this.Text = Properties.Resources.SubDisp_Set_New_000_formSubDisp_Set_New;

            //メニュー:ファイル
            FileFToolStripMenuItem.Text = Properties.Resources.SubDisp_Set_New_171_FileFToolStripMenuItem;

            //メニュー：印刷
            PrintPToolStripMenuItem.Text = Properties.Resources.SubDisp_Set_New_172_PrintPToolStripMenuItem;

            //メニュー：保存後設定画面終了
            EndOfTheSettingScreenEToolStripMenuItem.Text = Properties.Resources.SubDisp_Set_New_173_EndOfTheSettingScreenEToolStripMenuItem;

            //メニュー：ユーザー
            UserUToolStripMenuItem.Text = Properties.Resources.SubDisp_Set_New_174_UserUToolStripMenuItem;

            // -Ver100-
            uploadUToolStripMenuItem.Text = Properties.Resources.Menu_upload;
            // Upload above and the six items from here down read keys with the Menu_ prefix rather
            // than the SubDisp_Set_New_ prefix used elsewhere in this method, so their
            // translations sit under a different naming scheme in the resource file.
            downloadDToolStripMenuItem.Text = Properties.Resources.Menu_download;
            fileLoadLToolStripMenuItem.Text = Properties.Resources.Menu_fileload;
            fileSaveSToolStripMenuItem.Text = Properties.Resources.Menu_filesave;
            modelChangeOToolStripMenuItem.Text = Properties.Resources.Menu_modelchange;
            exportXToolStripMenuItem.Text = Properties.Resources.Menu_export;
            allDataAToolStripMenuItem.Text = Properties.Resources.Menu_alldata;

            //メニュー：パターンからパターン単位設定値転送
            settingValueCopyOnTheScreenCToolStripMenuItem.Text = Properties.Resources.SubDisp_Set_New_229_PatterntoPatternunitSettingValueCopyJToolStripMenuItem;
            
            //タブ名
            tabPage2.Text = Properties.Resources.SubDisp_Set_New_192_tabPage2;
            // The resource numbers follow the order of assignment, not the tab names: tabPage2
            // takes 192, tabPage3 takes 193 and tabPage1 takes 194. When changing a caption, match
            // the control name, not the number.
            tabPage3.Text = Properties.Resources.SubDisp_Set_New_193_tabPage3;
            tabPage1.Text = Properties.Resources.SubDisp_Set_New_194_tabPage1;


            //A1
            AT_cmbA1.Items.Clear();
            // Clearing a ComboBox's items also resets its SelectedIndex to -1, so any selection
            // made before this method runs is lost and must be restored afterwards. A1 gets twenty
            // entries, resources 003 through 022, so valid indexes are 0–19. The ItemsN suffix in
            // each key equals the index it lands on: for example, Items9 is resource 012 at index
            // 9.
            AT_cmbA1.Items.AddRange(new object[] { 
                Properties.Resources.SubDisp_Set_New_003_AT_cmbA1_Items , 
                Properties.Resources.SubDisp_Set_New_004_AT_cmbA1_Items1, 
                Properties.Resources.SubDisp_Set_New_005_AT_cmbA1_Items2,
                Properties.Resources.SubDisp_Set_New_006_AT_cmbA1_Items3,
                Properties.Resources.SubDisp_Set_New_007_AT_cmbA1_Items4,
                Properties.Resources.SubDisp_Set_New_008_AT_cmbA1_Items5,
                Properties.Resources.SubDisp_Set_New_009_AT_cmbA1_Items6,
                Properties.Resources.SubDisp_Set_New_010_AT_cmbA1_Items7,
                Properties.Resources.SubDisp_Set_New_011_AT_cmbA1_Items8,
                Properties.Resources.SubDisp_Set_New_012_AT_cmbA1_Items9,
                Properties.Resources.SubDisp_Set_New_013_AT_cmbA1_Items10,
                Properties.Resources.SubDisp_Set_New_014_AT_cmbA1_Items11,
                Properties.Resources.SubDisp_Set_New_015_AT_cmbA1_Items12,
                Properties.Resources.SubDisp_Set_New_016_AT_cmbA1_Items13,
                Properties.Resources.SubDisp_Set_New_017_AT_cmbA1_Items14,
                Properties.Resources.SubDisp_Set_New_018_AT_cmbA1_Items15,
                Properties.Resources.SubDisp_Set_New_019_AT_cmbA1_Items16,
                Properties.Resources.SubDisp_Set_New_020_AT_cmbA1_Items17,
                Properties.Resources.SubDisp_Set_New_021_AT_cmbA1_Items18,
                Properties.Resources.SubDisp_Set_New_022_AT_cmbA1_Items19});
            // Each combo box is followed by the label that names it. These labels use their own
            // numbered keys, 024 for A1 here and 025 and 026 for A2 and A3 below.
            AT_cmbA1Name.Text = Properties.Resources.SubDisp_Set_New_024_AT_cmbA1Name;


            //A2
            AT_cmbA2.Items.Clear();
            // A2 repeats A1's twenty strings in the same order and appends resource 023 (Items20),
            // giving twenty-one entries with indexes 0–20. Index 20 exists in this list but not in
            // A1's or A3's.
            AT_cmbA2.Items.AddRange(new object[] { 
                Properties.Resources.SubDisp_Set_New_003_AT_cmbA1_Items,
                Properties.Resources.SubDisp_Set_New_004_AT_cmbA1_Items1,
                Properties.Resources.SubDisp_Set_New_005_AT_cmbA1_Items2,
                Properties.Resources.SubDisp_Set_New_006_AT_cmbA1_Items3,
                Properties.Resources.SubDisp_Set_New_007_AT_cmbA1_Items4,
                Properties.Resources.SubDisp_Set_New_008_AT_cmbA1_Items5,
                Properties.Resources.SubDisp_Set_New_009_AT_cmbA1_Items6,
                Properties.Resources.SubDisp_Set_New_010_AT_cmbA1_Items7,
                Properties.Resources.SubDisp_Set_New_011_AT_cmbA1_Items8,
                Properties.Resources.SubDisp_Set_New_012_AT_cmbA1_Items9,
                Properties.Resources.SubDisp_Set_New_013_AT_cmbA1_Items10,
                Properties.Resources.SubDisp_Set_New_014_AT_cmbA1_Items11,
                Properties.Resources.SubDisp_Set_New_015_AT_cmbA1_Items12,
                Properties.Resources.SubDisp_Set_New_016_AT_cmbA1_Items13,
                Properties.Resources.SubDisp_Set_New_017_AT_cmbA1_Items14,
                Properties.Resources.SubDisp_Set_New_018_AT_cmbA1_Items15,
                Properties.Resources.SubDisp_Set_New_019_AT_cmbA1_Items16,
                Properties.Resources.SubDisp_Set_New_020_AT_cmbA1_Items17,
                Properties.Resources.SubDisp_Set_New_021_AT_cmbA1_Items18,
                Properties.Resources.SubDisp_Set_New_022_AT_cmbA1_Items19,
                Properties.Resources.SubDisp_Set_New_023_AT_cmbA1_Items20 });
            AT_cmbA2Name.Text = Properties.Resources.SubDisp_Set_New_025_AT_cmbA2Name;


            //A3
            AT_cmbA3.Items.Clear();
            // A3 carries the same twenty entries as A1, indexes 0–19, and ends at resource 022
            // like A1.
            AT_cmbA3.Items.AddRange(new object[] { 
                Properties.Resources.SubDisp_Set_New_003_AT_cmbA1_Items,
                Properties.Resources.SubDisp_Set_New_004_AT_cmbA1_Items1,
                Properties.Resources.SubDisp_Set_New_005_AT_cmbA1_Items2,
                Properties.Resources.SubDisp_Set_New_006_AT_cmbA1_Items3,
                Properties.Resources.SubDisp_Set_New_007_AT_cmbA1_Items4,
                Properties.Resources.SubDisp_Set_New_008_AT_cmbA1_Items5,
                Properties.Resources.SubDisp_Set_New_009_AT_cmbA1_Items6,
                Properties.Resources.SubDisp_Set_New_010_AT_cmbA1_Items7,
                Properties.Resources.SubDisp_Set_New_011_AT_cmbA1_Items8,
                Properties.Resources.SubDisp_Set_New_012_AT_cmbA1_Items9,
                Properties.Resources.SubDisp_Set_New_013_AT_cmbA1_Items10,
                Properties.Resources.SubDisp_Set_New_014_AT_cmbA1_Items11,
                Properties.Resources.SubDisp_Set_New_015_AT_cmbA1_Items12,
                Properties.Resources.SubDisp_Set_New_016_AT_cmbA1_Items13,
                Properties.Resources.SubDisp_Set_New_017_AT_cmbA1_Items14,
                Properties.Resources.SubDisp_Set_New_018_AT_cmbA1_Items15,
                Properties.Resources.SubDisp_Set_New_019_AT_cmbA1_Items16,
                Properties.Resources.SubDisp_Set_New_020_AT_cmbA1_Items17,
                Properties.Resources.SubDisp_Set_New_021_AT_cmbA1_Items18,
                Properties.Resources.SubDisp_Set_New_022_AT_cmbA1_Items19 });
            AT_cmbA3Name.Text = Properties.Resources.SubDisp_Set_New_026_AT_cmbA3Name;


            //Input
            AT_cmbInput.Items.Clear();
            // The input list is the longest on the form: thirty-six entries from resource 027
            // through 062, indexes 0–35. The key suffix again matches the index; for example,
            // Items12 is resource 039, and 039 − 027 = 12.
            AT_cmbInput.Items.AddRange(new object[] { 
                Properties.Resources.SubDisp_Set_New_027_AT_cmbInput_Items,
                Properties.Resources.SubDisp_Set_New_028_AT_cmbInput_Items1,
                Properties.Resources.SubDisp_Set_New_029_AT_cmbInput_Items2,
                Properties.Resources.SubDisp_Set_New_030_AT_cmbInput_Items3,
                Properties.Resources.SubDisp_Set_New_031_AT_cmbInput_Items4,
                Properties.Resources.SubDisp_Set_New_032_AT_cmbInput_Items5,
                Properties.Resources.SubDisp_Set_New_033_AT_cmbInput_Items6,
                Properties.Resources.SubDisp_Set_New_034_AT_cmbInput_Items7,
                Properties.Resources.SubDisp_Set_New_035_AT_cmbInput_Items8,
                Properties.Resources.SubDisp_Set_New_036_AT_cmbInput_Items9,
                Properties.Resources.SubDisp_Set_New_037_AT_cmbInput_Items10,
                Properties.Resources.SubDisp_Set_New_038_AT_cmbInput_Items11,
                Properties.Resources.SubDisp_Set_New_039_AT_cmbInput_Items12,
                Properties.Resources.SubDisp_Set_New_040_AT_cmbInput_Items13,
                Properties.Resources.SubDisp_Set_New_041_AT_cmbInput_Items14,
                Properties.Resources.SubDisp_Set_New_042_AT_cmbInput_Items15,
                Properties.Resources.SubDisp_Set_New_043_AT_cmbInput_Items16,
                Properties.Resources.SubDisp_Set_New_044_AT_cmbInput_Items17,
                Properties.Resources.SubDisp_Set_New_045_AT_cmbInput_Items18,
                Properties.Resources.SubDisp_Set_New_046_AT_cmbInput_Items19,
                Properties.Resources.SubDisp_Set_New_047_AT_cmbInput_Items20,
                Properties.Resources.SubDisp_Set_New_048_AT_cmbInput_Items21,
                Properties.Resources.SubDisp_Set_New_049_AT_cmbInput_Items22,
                Properties.Resources.SubDisp_Set_New_050_AT_cmbInput_Items23,
                Properties.Resources.SubDisp_Set_New_051_AT_cmbInput_Items24,
                Properties.Resources.SubDisp_Set_New_052_AT_cmbInput_Items25,
                Properties.Resources.SubDisp_Set_New_053_AT_cmbInput_Items26,
                Properties.Resources.SubDisp_Set_New_054_AT_cmbInput_Items27,
                Properties.Resources.SubDisp_Set_New_055_AT_cmbInput_Items28,
                Properties.Resources.SubDisp_Set_New_056_AT_cmbInput_Items29,
                Properties.Resources.SubDisp_Set_New_057_AT_cmbInput_Items30,
                Properties.Resources.SubDisp_Set_New_058_AT_cmbInput_Items31,
                Properties.Resources.SubDisp_Set_New_059_AT_cmbInput_Items32,
                Properties.Resources.SubDisp_Set_New_060_AT_cmbInput_Items33,
                Properties.Resources.SubDisp_Set_New_061_AT_cmbInput_Items34,
                Properties.Resources.SubDisp_Set_New_062_AT_cmbInput_Items35});
            // The input label takes resource 063, the number right after the last list entry. The
            // list-then-label numbering continues this way through the rest of the combo boxes.
            AT_cmbInputName.Text = Properties.Resources.SubDisp_Set_New_063_AT_cmbInputName;


            //Lock
            AT_cmbLOCK.Items.Clear();
            // The lock list has six entries, resources 064–069, at indexes 0–5, and its label
            // follows at 070.
            AT_cmbLOCK.Items.AddRange(new object[] { 
                Properties.Resources.SubDisp_Set_New_064_AT_cmbLOCK_Items,
                Properties.Resources.SubDisp_Set_New_065_AT_cmbLOCK_Items1,
                Properties.Resources.SubDisp_Set_New_066_AT_cmbLOCK_Items2,
                Properties.Resources.SubDisp_Set_New_067_AT_cmbLOCK_Items3,
                Properties.Resources.SubDisp_Set_New_068_AT_cmbLOCK_Items4,
                Properties.Resources.SubDisp_Set_New_069_AT_cmbLOCK_Items5});
            AT_cmbLOCKName.Text = Properties.Resources.SubDisp_Set_New_070_AT_cmbLOCKName;


            //Trans
            AT_cmbTransfer.Items.Clear();
            // The transfer list has three entries, 071–073, at indexes 0–2.
            AT_cmbTransfer.Items.AddRange(new object[] 
                {Properties.Resources.SubDisp_Set_New_071_AT_cmbTransfer_Items,
                Properties.Resources.SubDisp_Set_New_072_AT_cmbTransfer_Items1,
                Properties.Resources.SubDisp_Set_New_073_AT_cmbTransfer_Items2});
            AT_cmbTransferName.Text = Properties.Resources.SubDisp_Set_New_074_AT_cmbTransferName;


            //DP
            AT_DP.Items.Clear();
            // The DP list has four entries, 075–078, at indexes 0–3, and its label takes 079.
            AT_DP.Items.AddRange(new object[] { 
                Properties.Resources.SubDisp_Set_New_075_AT_DP_Items,
                Properties.Resources.SubDisp_Set_New_076_AT_DP_Items1,
                Properties.Resources.SubDisp_Set_New_077_AT_DP_Items2,
                Properties.Resources.SubDisp_Set_New_078_AT_DP_Items3});
            AT_DPName.Text = Properties.Resources.SubDisp_Set_New_079_AT_DPName;


            //Abnormal
            AT_cmbAbnormal.Items.Clear();
            // The abnormal list has two entries, 080 and 081, at indexes 0 and 1.
            AT_cmbAbnormal.Items.AddRange(new object[] 
                { 
                Properties.Resources.SubDisp_Set_New_080_AT_cmbAbnormal_Items,
                Properties.Resources.SubDisp_Set_New_081_AT_cmbAbnormal_Items1});
            AT_cmbAbnormalName.Text = Properties.Resources.SubDisp_Set_New_082_AT_cmbAbnormalName;


            //Seigyo
            AT_cmbSeigyo.Items.Clear();
            // The Seigyo list has three entries, 083–085, at indexes 0–2, and its label takes 086.
            AT_cmbSeigyo.Items.AddRange(new object[] {
                Properties.Resources.SubDisp_Set_New_083_AT_cmbSeigyo_Items,
                Properties.Resources.SubDisp_Set_New_084_AT_cmbSeigyo_Items1,
                Properties.Resources.SubDisp_Set_New_085_AT_cmbSeigyo_Items2});
            AT_cmbSeigyoName.Text = Properties.Resources.SubDisp_Set_New_086_AT_cmbSeigyoName;


            //startdirect
            AT_cmbDirect.Items.Clear();
            // The direct list has two entries, 087 and 088, at indexes 0 and 1.
            AT_cmbDirect.Items.AddRange(new object[] { 
                Properties.Resources.SubDisp_Set_New_087_AT_cmbDirect_Items,
                Properties.Resources.SubDisp_Set_New_088_AT_cmbDirect_Items1});
            AT_cmbDirectName.Text = Properties.Resources.SubDisp_Set_New_089_AT_cmbDirectName;


            //O2Select
            AT_cmbO2Select.Items.Clear();
            // The O2 select list has three entries, 090–092, at indexes 0–2.
            AT_cmbO2Select.Items.AddRange(new object[] {
                Properties.Resources.SubDisp_Set_New_090_AT_cmbO2Select_Items,
                Properties.Resources.SubDisp_Set_New_091_AT_cmbO2Select_Items1,
                Properties.Resources.SubDisp_Set_New_092_AT_cmbO2Select_Items2});
            AT_cmbO2SelectName.Text = Properties.Resources.SubDisp_Set_New_093_AT_cmbO2SelectName;


            //Unlockitem
            AT_cmbUnlockItem.Items.Clear();
            // The unlock-item list has two entries, 094 and 095. Its keys drop the underscore
            // before Items that most other list keys carry, so search for the exact key name when
            // editing.
            AT_cmbUnlockItem.Items.AddRange(new object[] { 
                Properties.Resources.SubDisp_Set_New_094_AT_cmbUnlockItems,
                Properties.Resources.SubDisp_Set_New_095_AT_cmbUnlockItems1});
            AT_cmbUnlockItemName.Text = Properties.Resources.SubDisp_Set_New_096_AT_cmbUnlockItemName;


            //ErrorDisplay
            AT_cmbErrorDis.Items.Clear();
            // The error-display list has two entries, 097 and 098, at indexes 0 and 1.
            AT_cmbErrorDis.Items.AddRange(new object[] 
            { 
                Properties.Resources.SubDisp_Set_New_097_AT_cmbErrorDisItems,
                Properties.Resources.SubDisp_Set_New_098_AT_cmbErrorDisItems1});
            AT_cmbErrorDisName.Text = Properties.Resources.SubDisp_Set_New_099_AT_cmbErrorDisName;


            //PowerOffOperation
            AT_cmbPowerOff.Items.Clear();
            // The power-off list has three entries, 100–102, at indexes 0–2, and its label takes
            // 103.
            AT_cmbPowerOff.Items.AddRange(new object[] 
            { 
                Properties.Resources.SubDisp_Set_New_100_AT_cmbPowerOff_Items,
                Properties.Resources.SubDisp_Set_New_101_AT_cmbPowerOff_Items1,
                Properties.Resources.SubDisp_Set_New_102_AT_cmbPowerOff_Items2});
            AT_cmbPowerOffName.Text = Properties.Resources.SubDisp_Set_New_103_AT_cmbPowerOffName;


            //ReizA1
            AT_cmbReiziA1.Items.Clear();
            // ReiziA1, A2 and A3 all load the same two strings, 104 and 105, so editing either
            // resource changes all three lists at once. Only their name labels, 106, 107 and 108,
            // differ.
            AT_cmbReiziA1.Items.AddRange(new object[] { 
                Properties.Resources.SubDisp_Set_New_104_AT_cmbReiziA1_Items,
                Properties.Resources.SubDisp_Set_New_105_AT_cmbReiziA1_Items1});
            AT_cmbReiziA1Name.Text = Properties.Resources.SubDisp_Set_New_106_AT_cmbReiziA1Name;


            //ReizA2
            AT_cmbReiziA2.Items.Clear();
            // This list reuses the A1 keys 104 and 105, so index 0 and index 1 show the same text
            // as in ReiziA1.
            AT_cmbReiziA2.Items.AddRange(new object[] { 
                Properties.Resources.SubDisp_Set_New_104_AT_cmbReiziA1_Items,
                Properties.Resources.SubDisp_Set_New_105_AT_cmbReiziA1_Items1});
            AT_cmbReiziA2Name.Text = Properties.Resources.SubDisp_Set_New_107_AT_cmbReiziA2Name;


            //ReizA3
            AT_cmbReiziA3.Items.Clear();
            // This list also reuses 104 and 105, which keeps all three Reizi lists index-for-index
            // identical.
            AT_cmbReiziA3.Items.AddRange(new object[] { 
                Properties.Resources.SubDisp_Set_New_104_AT_cmbReiziA1_Items,
                Properties.Resources.SubDisp_Set_New_105_AT_cmbReiziA1_Items1});
            AT_cmbReiziA3Name.Text = Properties.Resources.SubDisp_Set_New_108_AT_cmbReiziA3Name;


            //TTani
            AT_cmbTTani.Items.Clear();
            // The TTani list has two entries, 109 and 110, and its label takes 111.
            AT_cmbTTani.Items.AddRange(new object[] { Properties.Resources.SubDisp_Set_New_109_AT_cmbTTani_Items,
                    Properties.Resources.SubDisp_Set_New_110_AT_cmbTTani_Items1 });
            AT_cmbTTaniName.Text = Properties.Resources.SubDisp_Set_New_111_AT_cmbTTaniName;


            //DI1Item
            AT_cmbDI1Item.Items.Clear();
            // DI1 and DI2 share the six keys 112–117 in the same order, so both lists map indexes
            // 0–5 to the same text. Only their labels, 118 and 119, differ.
            AT_cmbDI1Item.Items.AddRange(new object[] { Properties.Resources.SubDisp_Set_New_112_AT_cmbDIItems,
                Properties.Resources.SubDisp_Set_New_113_AT_cmbDIItems1,
                Properties.Resources.SubDisp_Set_New_114_AT_cmbDIItems2,
                Properties.Resources.SubDisp_Set_New_115_AT_cmbDIItems3,
                Properties.Resources.SubDisp_Set_New_116_AT_cmbDIItems4,
                Properties.Resources.SubDisp_Set_New_117_AT_cmbDIItems5});
            AT_cmbDI1ItemName.Text = Properties.Resources.SubDisp_Set_New_118_AT_cmbDI1ItemName;


            //DI2Item
            AT_cmbDI2Item.Items.Clear();
            // This is the same six-entry list as DI1's. Reordering one of the two without the
            // other would make the same index read differently on the two controls.
            AT_cmbDI2Item.Items.AddRange(new object[] { 
                Properties.Resources.SubDisp_Set_New_112_AT_cmbDIItems,
                Properties.Resources.SubDisp_Set_New_113_AT_cmbDIItems1,
                Properties.Resources.SubDisp_Set_New_114_AT_cmbDIItems2,
                Properties.Resources.SubDisp_Set_New_115_AT_cmbDIItems3,
                Properties.Resources.SubDisp_Set_New_116_AT_cmbDIItems4,
                Properties.Resources.SubDisp_Set_New_117_AT_cmbDIItems5});
            AT_cmbDI2ItemName.Text = Properties.Resources.SubDisp_Set_New_119_AT_cmbDI2ItemName;


            //0SetA1
            AT_0SetA1.Items.Clear();
            // The three 0Set lists share keys 120 and 121, each at indexes 0 and 1. Their labels
            // take 122, 123 and 124 in A1-to-A3 order.
            AT_0SetA1.Items.AddRange(new object[] { 
                Properties.Resources.SubDisp_Set_New_120_AT_0SetItems, 
                Properties.Resources.SubDisp_Set_New_121_AT_0SetItems1 });
            AT_0SetA1Name.Text = Properties.Resources.SubDisp_Set_New_122_AT_0SetA1Name;


            //0SetA2
            AT_0SetA2.Items.Clear();
            // The A2 list reuses the same two shared keys, so it stays index-for-index identical
            // to A1 and A3.
            AT_0SetA2.Items.AddRange(new object[] {
                Properties.Resources.SubDisp_Set_New_120_AT_0SetItems, 
                Properties.Resources.SubDisp_Set_New_121_AT_0SetItems1 });
            AT_0SetA2Name.Text = Properties.Resources.SubDisp_Set_New_123_AT_0SetA2Name;


            //0SetA3
            AT_0SetA3.Items.Clear();
            // The A3 list uses the same two keys written on one line; its contents match the two
            // lists above.
            AT_0SetA3.Items.AddRange(new object[] { Properties.Resources.SubDisp_Set_New_120_AT_0SetItems, Properties.Resources.SubDisp_Set_New_121_AT_0SetItems1 });
            AT_0SetA3Name.Text = Properties.Resources.SubDisp_Set_New_124_AT_0SetA3Name;


            //waitcmb
            //項目用リスト追加

            waitcmbList.Clear();
            // waitcmbList is a plain list rather than a control, but it follows the same
            // clear-then-add rule. After this runs it holds exactly two entries: resource 213 at
            // index 0 and 214 at index 1.
            waitcmbList.Add(Properties.Resources.SubDisp_Set_New_213_AT_WaitItems);
            waitcmbList.Add(Properties.Resources.SubDisp_Set_New_214_AT_WaitItems1);

            // This list is refilled from keys in the report-viewer group rather than this form's
            // group. The WaitNo key goes in first, at index 0, and WaitYes at index 1.
            waitReportList.Clear();
            waitReportList.Add(Properties.Resources.SubDisp_formReportViewer_lbl_WaitNo);
            waitReportList.Add(Properties.Resources.SubDisp_formReportViewer_lbl_WaitYes);

            // The entry keyed PTNnonelink goes in first, at index 0, and PTNlink at index 1, again
            // from the report-viewer keys. The pattern-link combo box further down uses different
            // keys, 208 and 209.
            PatternLinkList.Clear();
            PatternLinkList.Add(Properties.Resources.SubDisp_formReportViewer_lbl_PTNnonelink);
            PatternLinkList.Add(Properties.Resources.SubDisp_formReportViewer_lbl_PTNlink);


            //delaya1 name
            AT_DelayA1Name.Text = Properties.Resources.SubDisp_Set_New_125_AT_DelayA1Name;

            //delaya2 name
            AT_DelayA2Name.Text = Properties.Resources.SubDisp_Set_New_126_AT_DelayA2Name;

            //delaya3 name
            AT_DelayA3Name.Text = Properties.Resources.SubDisp_Set_New_127_AT_DelayA3Name;

            //HYSA1 name
            AT_HYSA1Name.Text = Properties.Resources.SubDisp_Set_New_128_AT_HYSA1Name;

            //HYSA2 name
            AT_HYSA2Name.Text = Properties.Resources.SubDisp_Set_New_129_AT_HYSA2Name;

            //HYSA3 name
            AT_HYSA3Name.Text = Properties.Resources.SubDisp_Set_New_130_AT_HYSA3Name;

            //Hb1 pv name
            AT_Hb1Name.Text = Properties.Resources.SubDisp_Set_New_131_AT_Hb1Name;

            // The Hb2 label takes resource 132, whose key name ends in Hb1Name. It is still a
            // separate entry from 131, so the two labels can carry different text.
            AT_Hb2Name.Text = Properties.Resources.SubDisp_Set_New_132_AT_Hb1Name;


            //LoopSpan 2014.09.11 毎周期温度制御
            AT_LoopSpanName.Text = Properties.Resources.SubDisp_Set_New_133_AT_LoopSpanName;


            //LoopTime 2014.09.11 毎周期温度制御
            AT_LoopTimeName.Text = Properties.Resources.SubDisp_Set_New_134_AT_LoopTimeName;


            //O1CYS
            AT_O1CYSName.Text = Properties.Resources.SubDisp_Set_New_135_AT_O1CYSName;

            //O1HYS
            AT_O1HYSName.Text = Properties.Resources.SubDisp_Set_New_136_AT_O1HYSName;

            //O2CYS
            AT_O2CYSName.Text = Properties.Resources.SubDisp_Set_New_137_AT_O2CYSName;

            //O2HYS
            AT_O2HYSName.Text = Properties.Resources.SubDisp_Set_New_138_AT_O2HYSName;

            //out1 high name
            AT_Out1HighName.Text = Properties.Resources.SubDisp_Set_New_139_AT_Out1HighName;


            //out1 low name
            AT_Out1LowName.Text = Properties.Resources.SubDisp_Set_New_140_AT_Out1LowName;

            //out2 high name
            AT_Out2HighName.Text = Properties.Resources.SubDisp_Set_New_141_AT_Out2HighName;


            //out2 low name
            AT_Out2LowName.Text = Properties.Resources.SubDisp_Set_New_142_AT_Out2LowName;

            // From here to the PVf label, the seven field captions take consecutive resources 143
            // through 149, in the same order as the statements.
            AT_Out1RateOfChangeName.Text = Properties.Resources.SubDisp_Set_New_143_AT_Out1RateOfChangeName;

            AT_OverlapName.Text = Properties.Resources.SubDisp_Set_New_144_AT_OverlapName;

            AT_SCLHName.Text = Properties.Resources.SubDisp_Set_New_145_AT_SCLHName;

            AT_SCLLName.Text = Properties.Resources.SubDisp_Set_New_146_AT_SCLLName;

            AT_SoCoefName.Text = Properties.Resources.SubDisp_Set_New_147_AT_SoCoefName;

            AT_SoName.Text = Properties.Resources.SubDisp_Set_New_148_AT_SoName;

            AT_PVfName.Text = Properties.Resources.SubDisp_Set_New_149_AT_PVfName;

            //Temp.start name
            AT_TempStartName.Text = Properties.Resources.SubDisp_Set_New_150_AT_TempStartName;

            //Pattern.end Time name
            AT_PatternEndTimeName.Text = Properties.Resources.SubDisp_Set_New_151_AT_PatternEndTimeName;

            // The ATb caption takes 152, between the pattern-end-time label (151) and the D.I.S.
            // time label (153).
            AT_lblATbName.Text = Properties.Resources.SubDisp_Set_New_152_AT_lblATbName;

            //D.I.S.Time Name
            AT_DisTimeName.Text = Properties.Resources.SubDisp_Set_New_153_AT_DisTimeName;

            // V3
            AT_ResponseDelayTimeName.Text = Properties.Resources.SubDisp_Set_New_230_AT_ResponseDelayTime;

            // The two transfer-range captions take 154 and 155. The SVTC bias caption two
            // statements later jumps to 211, so the numbering here does not follow on-screen
            // order.
            AT_TransHName.Text = Properties.Resources.SubDisp_Set_New_154_AT_TransHName;

            AT_TransLName.Text = Properties.Resources.SubDisp_Set_New_155_AT_TransLName;

            AT_SVTCbiasName.Text = Properties.Resources.SubDisp_Set_New_211_AT_SVTCbiasName;


            //tsButtons
            btnAlarmDisplay.Text = Properties.Resources.SubDisp_Set_New_156_btnAlarmDisplay;
            // The six toolbar buttons take 156 through 161. The PID block button's key ends in
            // btnPIDDisplay rather than the button's full name.
            btnInputDisplay.Text = Properties.Resources.SubDisp_Set_New_157_btnInputDisplay;
            btnOtherDisplay.Text = Properties.Resources.SubDisp_Set_New_158_btnOtherDisplay;
            btnOUTDisplay.Text = Properties.Resources.SubDisp_Set_New_159_btnOUTDisplay;
            btnPIDBlockDisplay.Text = Properties.Resources.SubDisp_Set_New_160_btnPIDDisplay;
            btnTransDisplay.Text = Properties.Resources.SubDisp_Set_New_161_btnTransDisplay;


            //link
            grbEVT1.Text = Properties.Resources.SubDisp_Set_New_162_grbEVT1;
            // The grbEVT boxes and the PT_grbEVT boxes below use the same keys, 162–164, so one
            // edit to a resource changes both captions.
            grbEVT2.Text = Properties.Resources.SubDisp_Set_New_163_grbEVT2;
            grbEVT3.Text = Properties.Resources.SubDisp_Set_New_164_grbEVT3;
            // PT_grbWait is given resource 228 here and is assigned again, with 207, further down.
            // Only the later assignment remains visible once the method returns.
            PT_grbWait.Text = Properties.Resources.SubDisp_Set_New_228_PT_grbWait;
            PT_grbEVT1.Text = Properties.Resources.SubDisp_Set_New_162_grbEVT1;
            PT_grbEVT2.Text = Properties.Resources.SubDisp_Set_New_163_grbEVT2;
            PT_grbEVT3.Text = Properties.Resources.SubDisp_Set_New_164_grbEVT3;
            // The pattern-tab names take consecutive resources from 215, starting with the wait
            // name and then the three event names (216–218).
            PT_WaitName.Text = Properties.Resources.SubDisp_Set_New_215_PT_WaitName;
            PT_EV1Name.Text = Properties.Resources.SubDisp_Set_New_216_PT_EV1Name;
            PT_EV2Name.Text = Properties.Resources.SubDisp_Set_New_217_PT_EV2Name;
            PT_EV3Name.Text = Properties.Resources.SubDisp_Set_New_218_PT_EV3Name;
            // The three event-high captions take 219, 220 and 221 in EV1-to-EV3 order.
            PT_EV1HighName.Text = Properties.Resources.SubDisp_Set_New_219_PT_EV1HighName;
            PT_EV2HighName.Text = Properties.Resources.SubDisp_Set_New_220_PT_EV2HighName;
            PT_EV3HighName.Text = Properties.Resources.SubDisp_Set_New_221_PT_EV3HighName;
            // The TS off/on pairs alternate: off takes the even numbers 222, 224 and 226, and on
            // takes the odd numbers 223, 225 and 227.
            PT_TS1offName.Text = Properties.Resources.SubDisp_Set_New_222_PT_TS1offName;
            PT_TS1onName.Text = Properties.Resources.SubDisp_Set_New_223_PT_TS1onName;
            PT_TS2offName.Text = Properties.Resources.SubDisp_Set_New_224_PT_TS2offName;
            PT_TS2onName.Text = Properties.Resources.SubDisp_Set_New_225_PT_TS2onName;
            PT_TS3offName.Text = Properties.Resources.SubDisp_Set_New_226_PT_TS3offName;
            PT_TS3onName.Text = Properties.Resources.SubDisp_Set_New_227_PT_TS3onName;


            //group box
            grbInput.Text = Properties.Resources.SubDisp_Set_New_165_grbInput;
            // The six group boxes from grbInput to grbHeater take 165–170. The PID block box takes
            // 181, because the numbers in between go to the menu captions.
            grbLoopAlarm.Text = Properties.Resources.SubDisp_Set_New_166_grbLoopAlarm;
            grbOther1.Text = Properties.Resources.SubDisp_Set_New_167_grbOther1;
            grbOUT.Text = Properties.Resources.SubDisp_Set_New_168_grbOUT;
            grbTrans.Text = Properties.Resources.SubDisp_Set_New_169_grbTrans;
            grbHeater.Text = Properties.Resources.SubDisp_Set_New_170_grbHeater;
            grbPIDBlock.Text = Properties.Resources.SubDisp_Set_New_181_grbPIDBlock;


            //group label
            Label171.Text = Properties.Resources.SubDisp_Set_New_182_Label171;
            // Label171 through Label180 take resources 182 through 191. Each label's number plus
            // eleven gives its resource number; for example, Label175 takes 186.
            Label172.Text = Properties.Resources.SubDisp_Set_New_183_Label172;
            Label173.Text = Properties.Resources.SubDisp_Set_New_184_Label173;
            Label174.Text = Properties.Resources.SubDisp_Set_New_185_Label174;
            Label175.Text = Properties.Resources.SubDisp_Set_New_186_Label175;
            Label176.Text = Properties.Resources.SubDisp_Set_New_187_Label176;
            Label177.Text = Properties.Resources.SubDisp_Set_New_188_Label177;
            Label178.Text = Properties.Resources.SubDisp_Set_New_189_Label178;
            Label179.Text = Properties.Resources.SubDisp_Set_New_190_Label179;
            Label180.Text = Properties.Resources.SubDisp_Set_New_191_Label180;


            //PIDRB.ARW
            BL_PIDARWName.Text = Properties.Resources.SubDisp_Set_New_195_BL_PIDARWName;

            //PIDRB.D
            BL_PIDDName.Text = Properties.Resources.SubDisp_Set_New_196_BL_PIDDName;

            //PIDRB.I
            BL_PIDIName.Text = Properties.Resources.SubDisp_Set_New_197_BL_PIDIName;

            //PIDRB.P
            BL_PIDPName.Text = Properties.Resources.SubDisp_Set_New_198_BL_PIDPName;

            // The Pb caption takes 199, directly after the four PID parameter captions, which run
            // from 195 to 198 in ARW, D, I, P order.
            BL_PIDPbName.Text = Properties.Resources.SubDisp_Set_New_199_BL_PIDPbName;

            // blocklabel takes the separate key 182_2, not 182, so it can differ from Label171's
            // text.
            blocklabel.Text = Properties.Resources.SubDisp_Set_New_182_2_blocklabel;

            // The repeat caption takes 200. The pattern-tab statements that follow use keys ending
            // in LabelN instead of the control names.
            PT_lblRepeatName.Text = Properties.Resources.SubDisp_Set_New_200_PT_lblRepeatName;

            //PT_PName
            PT_lblPatternName.Text = Properties.Resources.SubDisp_Set_New_202_Label2;

            // Label3 takes 203, between the pattern name (202) and the temperature name (204).
            Label3.Text = Properties.Resources.SubDisp_Set_New_203_Label3;

            //PT_PTemp
            PT_TempName.Text = Properties.Resources.SubDisp_Set_New_204_Label37;

            //PT_PTime
            PT_TimeName.Text = Properties.Resources.SubDisp_Set_New_205_Label38;


            //PIDBlock
            PT_PIDBlkName.Text = Properties.Resources.SubDisp_Set_New_206_Label39;


            //WaitEffect
            PT_WaitEffectName.Text = Properties.Resources.SubDisp_Set_New_207_Label40;
            // This statement runs after the one in the link section, so resource 207 is the
            // caption PT_grbWait keeps. Moving either statement changes which text is shown.
            PT_grbWait.Text = Properties.Resources.SubDisp_Set_New_207_Label40;

            //PTLink
            PT_cmbPTL.Items.Clear();
            // The pattern-link list has two entries, 208 at index 0 and 209 at index 1.
            PT_cmbPTL.Items.AddRange(new object[] {
                Properties.Resources.SubDisp_Set_New_208_PT_cmbPTL_Items,
                Properties.Resources.SubDisp_Set_New_209_PT_cmbPTL_Items1});

            //PTN
            PT_cmbPTN.Items.Clear();
            // The pattern-number list has ten entries at indexes 0–9, taken from keys with the
            // SubDisp_File prefix named for P_cmbPtCopy. To find this control's text in the
            // resource file, search under that prefix.
            PT_cmbPTN.Items.AddRange(new object[] {
                Properties.Resources.SubDisp_File_019_P_cmbPtCopy_Items,
                Properties.Resources.SubDisp_File_020_P_cmbPtCopy_Items1,
                Properties.Resources.SubDisp_File_021_P_cmbPtCopy_Items2,
                Properties.Resources.SubDisp_File_022_P_cmbPtCopy_Items3,
                Properties.Resources.SubDisp_File_023_P_cmbPtCopy_Items4,
                Properties.Resources.SubDisp_File_024_P_cmbPtCopy_Items5,
                Properties.Resources.SubDisp_File_025_P_cmbPtCopy_Items6,
                Properties.Resources.SubDisp_File_026_P_cmbPtCopy_Items7,
                Properties.Resources.SubDisp_File_027_P_cmbPtCopy_Items8,
                Properties.Resources.SubDisp_File_028_P_cmbPtCopy_Items9});


            //画面右上　サブディスプレ一設定画面位置
            lblErrDisp.Text = Properties.Resources.tabSingleChannel_004_lblErrDisp;
        }
    }
}
