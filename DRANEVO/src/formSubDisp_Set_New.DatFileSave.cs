/*
 * Exports the operating data setup as comma-separated text lines. The file holds a version line,
 * then a "caption,value" line for each visible setting control, then a step table for each
 * pattern, a block table for items 63–67 and a pattern table for items 31–44 and 68. Each table
 * cell is first copied into _task.DataTemporary from the store that _task.RDFStat selects. It is
 * then formatted by _task.MakeText_Report or looked up in waitReportList or PatternLinkList. All
 * lines are written to disk in a single call, and the file is then marked read-only. A menu
 * handler opens formSubDisp_File modally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace DRANEVO
{
    /// <summary>
    /// 
    /// PATTERN - Operating Data Setup
    /// 
    /// </summary>
    public partial class formSubDisp_Set_New : Form
    {

        /// <summary>
        /// ファイル保存処理
        /// </summary>
        /// <param name="szFileName">ファイル名</param>
        private void DatFileSaveProc(string szFileName)
        {
            // The whole export runs inside one try, so any failure while the lines are built or
            // written ends in the single error box below.
            try
            {
                // fileWrite collects every output line in order; nothing reaches the disk until
                // the very end.
                List<int> sign = new List<int>();
                List<string> fileWrite = new List<string>();

                StringBuilder x = new StringBuilder();
                x.Clear();
                // The first line always holds _task.MonitorVer alone, with no caption.
                x.Append(_task.MonitorVer);
                fileWrite.Add(x.ToString());
                x.Clear();

                sign.Clear();
                string rawKey;
                // This pass walks indexes 0–142, and the same index is used in lstLables,
                // lstLablesName, lstComboBoxs and _task.Com_Visible.
                for (int uiLoop = 0; uiLoop < 143; uiLoop++)
                {
                    // The label branch is taken whenever the label at this index is neither
                    // LableReserve nor PT_lblRepeat. The combo box is checked only when the label
                    // is one of those two.
                    if (lstLables[uiLoop] != LableReserve && lstLables[uiLoop] != PT_lblRepeat)
                    {
                        if (_task.Com_Visible[uiLoop] == true)
                        {
                            // The label pass keeps only 31, 32, 45–62 and 69–142. Items 1–30,
                            // 33–44 and 63–68 are written as tables further down. For example,
                            // index 40 fails (uiLoop < 33 || uiLoop > 44) and is skipped, while
                            // index 50 passes every test.
                            if (uiLoop > 30 && (uiLoop < 33 || uiLoop > 44) && (uiLoop < 63 || uiLoop > 67) && uiLoop != 68)
                            {
                                x.Clear();
                                x.Append(lstLablesName[uiLoop].Text + "," + lstLables[uiLoop].Text);//ラベル名前追加
                                fileWrite.Add(x.ToString());
                            }

                        }
                    }
                    else if (lstComboBoxs[uiLoop] != ComboBoxReserve && (lstComboBoxs[uiLoop] != PT_cmbPTL))
                    {
                        if (_task.Com_Visible[uiLoop] == true)
                        {
                            // Combo indexes 69–78 are left out here because the fourth row of each
                            // step table writes those items.
                            if (uiLoop < 69 || (uiLoop > 78))
                            {
                                x.Clear();
                                // Every combo box except PT_cmbPTN writes its caption and its
                                // displayed text.
                                if (lstComboBoxs[uiLoop] != PT_cmbPTN)
                                {
                                    x.Append(lstLablesName[uiLoop].Text + ",");
                                    x.Append(lstComboBoxs[uiLoop].Text);
                                }
                                else
                                {
                                    // PT_cmbPTN writes a fixed caption and the value of item 119,
                                    // column 0, taken from the store named by RDFStat. The four
                                    // tests compare one value, so at most one of them appends.
                                    if (_task.RDFStat == ERDFs._ScreenSettingValue)
                                    {
                                        x.Append(DRANEVO.Properties.Resources.SubDisp_Set_New_231_RunPatternNo + ",");
                                        x.Append(_task.DataScreenSetting[Common.GetDicKey(119, 0)].ToString());
                                    }
                                    if (_task.RDFStat == ERDFs._ReadFile)
                                    {
                                        x.Append(DRANEVO.Properties.Resources.SubDisp_Set_New_231_RunPatternNo + ",");
                                        x.Append(_task.DataRead[Common.GetDicKey(119, 0)].ToString());
                                    }
                                    if (_task.RDFStat == ERDFs._Default)
                                    {
                                        x.Append(DRANEVO.Properties.Resources.SubDisp_Set_New_231_RunPatternNo + ",");
                                        x.Append(_task.DataDefaut[Common.GetDicKey(119, 0)].ToString());
                                    }
                                    if (_task.RDFStat == ERDFs._PCB1File)
                                    {
                                        x.Append(DRANEVO.Properties.Resources.SubDisp_Set_New_231_RunPatternNo + ",");
                                        x.Append(_task.DataRD[Common.GetDicKey(119, 0)].ToString());
                                    }
                                }
                                // The line is added even when it is empty, which happens when
                                // PT_cmbPTN is hit and RDFStat matches none of the four stores.
                                fileWrite.Add(x.ToString());
                            }
                        }
                    }
                }

                short sLoop;
                short pLoop;


                short blockLoop;
                ushort rangeLoop;
                short wLoop;
                string lines = "";
                // Writes five lines for each of the 10 patterns: a header line, then four rows of
                // 10 step values each.
                for (sLoop = 0; sLoop < 10; sLoop++)
                {
                    // For example, for the first pattern the header is Label2 followed by 1, then
                    // ",Step1" through ",Step10", using the uctPTNGuide_015_lblStep text.
                    lines = DRANEVO.Properties.Resources.SubDisp_Set_New_202_Label2 + (sLoop + 1);
                    for (blockLoop = 0; blockLoop < 10; blockLoop++)
                    {
                        lines = lines + "," + DRANEVO.Properties.Resources.uctPTNGuide_015_lblStep + (blockLoop + 1);
                    }
                    x.Clear();
                    x.Append(lines);
                    fileWrite.Add(x.ToString());

                    // Rows 0–2 hold the items numbered rowIndex + 1 + step × 3, and row 3 holds
                    // items 69–78.
                    for (rangeLoop = 0; rangeLoop < 4; rangeLoop++)
                    {
                        lines = "";
                        switch (rangeLoop)
                        {
                            case 0:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_01;
                                break;
                            case 1:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_02;
                                break;
                            case 2:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_03;
                                break;
                            case 3:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_04;
                                break;
                            default:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_01;
                                break;
                        }
                        for (blockLoop = 0; blockLoop < 10; blockLoop++)
                        {
                            switch (rangeLoop)
                            {
                                case 0:
                                    // For example, in row 2 at step 4 (blockLoop 4) the item is 3
                                    // + 4 × 3 = 15, and the second key argument is the pattern
                                    // index.
                                    rawKey = Common.GetDicKey((ushort)(1 + blockLoop * 3), sLoop);
                                    break;
                                case 1:
                                    rawKey = Common.GetDicKey((ushort)(2 + blockLoop * 3), sLoop);
                                    break;
                                case 2:
                                    rawKey = Common.GetDicKey((ushort)(3 + blockLoop * 3), sLoop);
                                    break;
                                case 3:
                                    rawKey = Common.GetDicKey((ushort)(69 + blockLoop), sLoop);
                                    break;
                                default:
                                    rawKey = Common.GetDicKey((ushort)(1 + blockLoop * 3), sLoop);
                                    break;
                            }
                            // Copies the cell from the store that RDFStat names into
                            // DataTemporary. If RDFStat matches none of the four stores,
                            // DataTemporary keeps whatever value it held before.
                            if (_task.RDFStat == ERDFs._ScreenSettingValue)
                            {
                                _task.DataTemporary[rawKey] = _task.DataScreenSetting[rawKey];
                            }
                            if (_task.RDFStat == ERDFs._ReadFile)
                            {
                                _task.DataTemporary[rawKey] = _task.DataRead[rawKey];
                            }
                            if (_task.RDFStat == ERDFs._Default)
                            {
                                _task.DataTemporary[rawKey] = _task.DataDefaut[rawKey];
                            }
                            if (_task.RDFStat == ERDFs._PCB1File)
                            {
                                _task.DataTemporary[rawKey] = _task.DataRD[rawKey];
                            }
                        }
                        // The item numbers passed here are the ones just copied. For row 1 they
                        // are 2, 5, 8 … 29, one for each step, and the last argument is always 0.
                        if (rangeLoop < 3)
                        {
                            lines = lines + "," + _task.MakeText_Report((ushort)(1 + rangeLoop), sLoop, 0);
                            lines = lines + "," + _task.MakeText_Report((ushort)(4 + rangeLoop), sLoop, 0);
                            lines = lines + "," + _task.MakeText_Report((ushort)(7 + rangeLoop), sLoop, 0);
                            lines = lines + "," + _task.MakeText_Report((ushort)(10 + rangeLoop), sLoop, 0);
                            lines = lines + "," + _task.MakeText_Report((ushort)(13 + rangeLoop), sLoop, 0);
                            lines = lines + "," + _task.MakeText_Report((ushort)(16 + rangeLoop), sLoop, 0);
                            lines = lines + "," + _task.MakeText_Report((ushort)(19 + rangeLoop), sLoop, 0);
                            lines = lines + "," + _task.MakeText_Report((ushort)(22 + rangeLoop), sLoop, 0);
                            lines = lines + "," + _task.MakeText_Report((ushort)(25 + rangeLoop), sLoop, 0);
                            lines = lines + "," + _task.MakeText_Report((ushort)(28 + rangeLoop), sLoop, 0);
                        }
                        else
                        {
                            // The wait row reads DataTemporary at items 69–78 directly, casts each
                            // value to int and uses it as an index into waitReportList. The copy
                            // loop above must therefore run first. A value outside the list throws
                            // and skips the write.
                            lines = lines + "," + waitReportList[(int)_task.DataTemporary[Common.GetDicKey(69, sLoop)]];
                            lines = lines + "," + waitReportList[(int)_task.DataTemporary[Common.GetDicKey(70, sLoop)]];
                            lines = lines + "," + waitReportList[(int)_task.DataTemporary[Common.GetDicKey(71, sLoop)]];
                            lines = lines + "," + waitReportList[(int)_task.DataTemporary[Common.GetDicKey(72, sLoop)]];
                            lines = lines + "," + waitReportList[(int)_task.DataTemporary[Common.GetDicKey(73, sLoop)]];
                            lines = lines + "," + waitReportList[(int)_task.DataTemporary[Common.GetDicKey(74, sLoop)]];
                            lines = lines + "," + waitReportList[(int)_task.DataTemporary[Common.GetDicKey(75, sLoop)]];
                            lines = lines + "," + waitReportList[(int)_task.DataTemporary[Common.GetDicKey(76, sLoop)]];
                            lines = lines + "," + waitReportList[(int)_task.DataTemporary[Common.GetDicKey(77, sLoop)]];
                            lines = lines + "," + waitReportList[(int)_task.DataTemporary[Common.GetDicKey(78, sLoop)]];
                        }
                        // Each row is appended right after it is built, so the rows follow the
                        // order of the pattern and row loops.
                        x.Clear();
                        x.Append(lines);
                        fileWrite.Add(x.ToString());
                    }
                }

                lines = "";
                // The block table header is lbl_Block followed by the BLK text with the numbers 1
                // through 10.
                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_Block;
                for (pLoop = 0; pLoop < 10; pLoop++)
                {
                    lines = lines + "," + DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_BLK + (pLoop + 1).ToString();
                }
                x.Clear();
                x.Append(lines);
                fileWrite.Add(x.ToString());


                lines = "";
                // Items 63–67 each form one row. A row is written only when Com_Visible at that
                // item is true, so this table has between zero and five rows.
                for (wLoop = 0; wLoop <= 4; wLoop++)
                {
                    if (_task.Com_Visible[(int)(wLoop + 63)] == true)
                    {
                        lines = "";
                        switch (wLoop)
                        {
                            case 0:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_P;
                                break;
                            case 1:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_I;
                                break;
                            case 2:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_D;
                                break;
                            case 3:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_ARW;
                                break;
                            case 4:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_Pb;
                                break;
                            default:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_P;
                                break;
                        }
                        for (blockLoop = 0; blockLoop < 10; blockLoop++)
                        {
                            // In this table the second key argument is the block index (the
                            // column), not the pattern index used in the step tables.
                            rawKey = Common.GetDicKey((ushort)(63 + wLoop), blockLoop);
                            if (_task.RDFStat == ERDFs._ScreenSettingValue)
                            {
                                _task.DataTemporary[rawKey] = _task.DataScreenSetting[rawKey];
                            }
                            if (_task.RDFStat == ERDFs._ReadFile)
                            {
                                _task.DataTemporary[rawKey] = _task.DataRead[rawKey];
                            }
                            if (_task.RDFStat == ERDFs._Default)
                            {
                                _task.DataTemporary[rawKey] = _task.DataDefaut[rawKey];
                            }
                            if (_task.RDFStat == ERDFs._PCB1File)
                            {
                                _task.DataTemporary[rawKey] = _task.DataRD[rawKey];
                            }
                        }
                        // The second argument steps through columns 0–9 and matches the keys
                        // copied just above.
                        lines = lines + "," + _task.MakeText_Report((ushort)(63 + wLoop), 0, 0);
                        lines = lines + "," + _task.MakeText_Report((ushort)(63 + wLoop), 1, 0);
                        lines = lines + "," + _task.MakeText_Report((ushort)(63 + wLoop), 2, 0);
                        lines = lines + "," + _task.MakeText_Report((ushort)(63 + wLoop), 3, 0);
                        lines = lines + "," + _task.MakeText_Report((ushort)(63 + wLoop), 4, 0);
                        lines = lines + "," + _task.MakeText_Report((ushort)(63 + wLoop), 5, 0);
                        lines = lines + "," + _task.MakeText_Report((ushort)(63 + wLoop), 6, 0);
                        lines = lines + "," + _task.MakeText_Report((ushort)(63 + wLoop), 7, 0);
                        lines = lines + "," + _task.MakeText_Report((ushort)(63 + wLoop), 8, 0);
                        lines = lines + "," + _task.MakeText_Report((ushort)(63 + wLoop), 9, 0);
                        x.Clear();
                        x.Append(lines);
                        fileWrite.Add(x.ToString());

                    }
                }

                lines = "";
                // The pattern table header is lbl_Pattern followed by the PTN text with the
                // numbers 1 through 10.
                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_Pattern;
                for (pLoop = 0; pLoop < 10; pLoop++)
                {
                    lines = lines + "," + DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PTN + (pLoop + 1).ToString();
                }
                x.Clear();
                x.Append(lines);
                fileWrite.Add(x.ToString());

                //PATTERN項目の項目番号値
                for (wLoop = 0; wLoop <= 14; wLoop++)
                {
                    // Maps the row number to an item: 0→31, 1→32, 2→68, then 3–14→33–44, so item
                    // 68 comes third in the output. For example, wLoop 5 gives item 35.
                    switch (wLoop)
                    {
                        case 0:
                            rangeLoop = 31;
                            break;
                        case 1:
                            rangeLoop = 32;
                            break;
                        case 2:
                            rangeLoop = 68;
                            break;
                        case 3:
                            rangeLoop = 33;
                            break;
                        case 4:
                            rangeLoop = 34;
                            break;
                        case 5:
                            rangeLoop = 35;
                            break;
                        case 6:
                            rangeLoop = 36;
                            break;
                        case 7:
                            rangeLoop = 37;
                            break;
                        case 8:
                            rangeLoop = 38;
                            break;
                        case 9:
                            rangeLoop = 39;
                            break;
                        case 10:
                            rangeLoop = 40;
                            break;
                        case 11:
                            rangeLoop = 41;
                            break;
                        case 12:
                            rangeLoop = 42;
                            break;
                        case 13:
                            rangeLoop = 43;
                            break;
                        case 14:
                            rangeLoop = 44;
                            break;
                        default:
                            rangeLoop = 31;
                            break;
                    }
                    // Visibility is checked against the mapped item number, not against wLoop. A
                    // hidden item drops its whole row.
                    if (_task.Com_Visible[(int)(rangeLoop)] == true)
                    {
                        lines = "";
                        // The row caption is chosen by wLoop, so the caption order follows the
                        // item mapping above. The two switches must stay in step.
                        switch (wLoop)
                        {
                            case 0:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_Repeat;
                                break;
                            case 1:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_PTNLink;
                                break;
                            case 2:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_WaitValue;
                                break;
                            case 3:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_EV1Name;
                                break;
                            case 4:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_EV1HighName;
                                break;
                            case 5:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_TS1offName;
                                break;
                            case 6:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_TS1onName;
                                break;
                            case 7:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_EV2Name;
                                break;
                            case 8:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_EV2HighName;
                                break;
                            case 9:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_TS2offName;
                                break;
                            case 10:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_TS2onName;
                                break;
                            case 11:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_EV3Name;
                                break;
                            case 12:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_EV3HighName;
                                break;
                            case 13:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_TS3offName;
                                break;
                            case 14:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_TS3onName;
                                break;
                            default:
                                lines = DRANEVO.Properties.Resources.SubDisp_formReportViewer_lbl_PT_Repeat;
                                break;
                        }

                        for (blockLoop = 0; blockLoop < 10; blockLoop++)
                        {
                            // This switch repeats the mapping to item numbers with the column
                            // index as the second argument. It must be changed together with the
                            // first switch.
                            switch (wLoop)
                            {
                                case 0:
                                    rawKey = Common.GetDicKey(31, blockLoop);
                                    break;
                                case 1:
                                    rawKey = Common.GetDicKey(32, blockLoop);
                                    break;
                                case 2:
                                    rawKey = Common.GetDicKey(68, blockLoop);
                                    break;
                                case 3:
                                    rawKey = Common.GetDicKey(33, blockLoop);
                                    break;
                                case 4:
                                    rawKey = Common.GetDicKey(34, blockLoop);
                                    break;
                                case 5:
                                    rawKey = Common.GetDicKey(35, blockLoop);
                                    break;
                                case 6:
                                    rawKey = Common.GetDicKey(36, blockLoop);
                                    break;
                                case 7:
                                    rawKey = Common.GetDicKey(37, blockLoop);
                                    break;
                                case 8:
                                    rawKey = Common.GetDicKey(38, blockLoop);
                                    break;
                                case 9:
                                    rawKey = Common.GetDicKey(39, blockLoop);
                                    break;
                                case 10:
                                    rawKey = Common.GetDicKey(40, blockLoop);
                                    break;
                                case 11:
                                    rawKey = Common.GetDicKey(41, blockLoop);
                                    break;
                                case 12:
                                    rawKey = Common.GetDicKey(42, blockLoop);
                                    break;
                                case 13:
                                    rawKey = Common.GetDicKey(43, blockLoop);
                                    break;
                                case 14:
                                    rawKey = Common.GetDicKey(44, blockLoop);
                                    break;
                                default:
                                    rawKey = Common.GetDicKey(31, blockLoop);
                                    break;
                            }
                            if (_task.RDFStat == ERDFs._ScreenSettingValue)
                            {
                                _task.DataTemporary[rawKey] = _task.DataScreenSetting[rawKey];
                            }
                            if (_task.RDFStat == ERDFs._ReadFile)
                            {
                                _task.DataTemporary[rawKey] = _task.DataRead[rawKey];
                            }
                            if (_task.RDFStat == ERDFs._Default)
                            {
                                _task.DataTemporary[rawKey] = _task.DataDefaut[rawKey];
                            }
                            if (_task.RDFStat == ERDFs._PCB1File)
                            {
                                _task.DataTemporary[rawKey] = _task.DataRD[rawKey];
                            }
                        }
                        // Item 32 is not formatted. Its stored value is cast to int and used as an
                        // index into PatternLinkList for each of the 10 columns. An out-of-range
                        // value throws, and the file is not written.
                        if (rangeLoop == 32)
                        {
                            lines = lines + "," + PatternLinkList[(int)_task.DataTemporary[Common.GetDicKey(32, 0)]];
                            lines = lines + "," + PatternLinkList[(int)_task.DataTemporary[Common.GetDicKey(32, 1)]];
                            lines = lines + "," + PatternLinkList[(int)_task.DataTemporary[Common.GetDicKey(32, 2)]];
                            lines = lines + "," + PatternLinkList[(int)_task.DataTemporary[Common.GetDicKey(32, 3)]];
                            lines = lines + "," + PatternLinkList[(int)_task.DataTemporary[Common.GetDicKey(32, 4)]];
                            lines = lines + "," + PatternLinkList[(int)_task.DataTemporary[Common.GetDicKey(32, 5)]];
                            lines = lines + "," + PatternLinkList[(int)_task.DataTemporary[Common.GetDicKey(32, 6)]];
                            lines = lines + "," + PatternLinkList[(int)_task.DataTemporary[Common.GetDicKey(32, 7)]];
                            lines = lines + "," + PatternLinkList[(int)_task.DataTemporary[Common.GetDicKey(32, 8)]];
                            lines = lines + "," + PatternLinkList[(int)_task.DataTemporary[Common.GetDicKey(32, 9)]];
                        }
                        else
                        {
                            // Every other pattern item is formatted by MakeText_Report with the
                            // item number and column 0–9.
                            lines = lines + "," + _task.MakeText_Report(rangeLoop, 0, 0);
                            lines = lines + "," + _task.MakeText_Report(rangeLoop, 1, 0);
                            lines = lines + "," + _task.MakeText_Report(rangeLoop, 2, 0);
                            lines = lines + "," + _task.MakeText_Report(rangeLoop, 3, 0);
                            lines = lines + "," + _task.MakeText_Report(rangeLoop, 4, 0);
                            lines = lines + "," + _task.MakeText_Report(rangeLoop, 5, 0);
                            lines = lines + "," + _task.MakeText_Report(rangeLoop, 6, 0);
                            lines = lines + "," + _task.MakeText_Report(rangeLoop, 7, 0);
                            lines = lines + "," + _task.MakeText_Report(rangeLoop, 8, 0);
                            lines = lines + "," + _task.MakeText_Report(rangeLoop, 9, 0);
                        }
                        x.Clear();
                        x.Append(lines);
                        fileWrite.Add(x.ToString());
                    }
                }
                // Encoding.UTF8 writes a byte-order mark before the text. If the target already
                // exists with the read-only attribute, this call throws and the error box is
                // shown.
                File.WriteAllLines(szFileName, fileWrite.ToArray(), Encoding.UTF8);
                // SetAttributes replaces the file's attributes, leaving ReadOnly as the only one
                // set.
                File.SetAttributes(szFileName, FileAttributes.ReadOnly);
            }
            catch (Exception ex)
            {
                /// ファイルの保存に失敗しました。
                string strTmp = ex.Message;
                // This is the only report of failure. The message gives no detail of the
                // exception, and a file that was already written stays as it is.
                MessageBox.Show(DRANEVO.Properties.Resources.msg055, DRANEVO.Properties.Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 設定値の画面コピー「C」
        /// </summary>
        private void
        settingValueCopyOnTheScreenCToolStripMenuItem_Click_1(
              object sender
         ,    EventArgs e
        )
        {
            // The dialog gets the same _task object, which both forms share. ShowDialog with this
            // as owner blocks until the dialog closes, and its result is not used.
            formSubDisp_File frm = new formSubDisp_File(_task);
            frm.ShowDialog(this);
        }
    }
}
