/*
 * Builds a printable report of the current settings and handles the settings screen's menu
 * commands for transfer, file load and save, model options and CSV export. ReportMake picks one of
 * four value stores (screen, read file, defaults, PCB1 file) according to _task.RDFStat and copies
 * the needed items into _task.DataTemporary. It then fills the report viewer's DataSet1 with five
 * tables: a print header, general items, profile steps, PID blocks and per-pattern items, and
 * shows the viewer. The download and upload handlers first check the connection state and stop
 * regular reading before handing over to the transfer dialog. File load and save go through
 * _loadsaveDlg, which is initialised again on every click. Export asks for a CSV path named from
 * the current time.
 */
using System;
using System.Windows.Forms;

using System.Resources;
using DRANEVO.Properties;

namespace DRANEVO
{
    //メインサブ画面設定値_新(画面「設定値」)
    public partial class formSubDisp_Set_New : Form
	{
		//関数
        #region ReportMake
        private void ReportMake()
        {
            // Every row below follows one pattern: a row is taken from the local _rDataSet and its
            // fields are filled, those field values are added as a new row to the viewer's own
            // DataSet1, and then the local row is added too. Any exception anywhere ends the
            // method in the catch block, so the viewer is then never shown.
            try
            {
                // Dictionary key from Common.GetDicKey(item, index), rebuilt for each value the
                // copy loops move from the selected store into _task.DataTemporary.
                string f_s;
                // Control index 0..142 in the general loop; the pattern loop reuses it as the item
                // number it maps each row to.
                UInt16 i_us;
                // Row selector in the PID loop (0..4) and the pattern loop (0..14).
                UInt16 j_us;

                // Local typed data set used only to create and hold row objects; it is disposed
                // once the viewer has been shown.
                DataSet1 _rDataSet = new DataSet1();
                DataSet1.DataTable1Row _rDataTable1;
                DataSet1.DataTable2Row _rDataTable2;
                DataSet1.DataTable3Row _rDataTable3;
                DataSet1.DataTable4Row _rDataTable4;
                DataSet1.DataTable5Row _rDataTable5;


                // The viewer gets the shared _task; the report reads only the viewer's DataSet1,
                // which the AddDataTableNRow calls fill.
                formReportViewer _reportViewer = new formReportViewer(_task);
                
                // An owned form stays above this form and is minimized and closed along with it.
                _reportViewer.Owner = this;

                // 印刷ヘッダーへテーブルへのデータ作成
                _rDataTable2 = (DataSet1.DataTable2Row)_rDataSet.DataTable2.NewRow();
                // Header row: the first four Msg_txt entries give address, phone, header text and
                // name, and the fixed titles come from resources.
                _rDataTable2.BeginEdit();
                _rDataTable2.Address = _task.Msg_txt[0];
                _rDataTable2.Tel = _task.Msg_txt[1];
                _rDataTable2.Header = _task.Msg_txt[2];
                _rDataTable2.SoName = _task.Msg_txt[3];
                _rDataTable2.Title = Resources.msg152;
                _rDataTable2.Koumoku = Resources.msg153;
                _rDataTable2.SetData = Resources.msg154;
                _rDataTable2.TaniT = Resources.msg155;
                System.Globalization.CultureInfo _cultura = System.Globalization.CultureInfo.CurrentCulture;
                // Long date of today, formatted for the current UI thread culture.
                _rDataTable2.Day = DateTime.Today.ToLongDateString();
                // Arguments follow the typed table's column order, not the order of the
                // assignments above, so SoName goes last after Day.
                _reportViewer.DataSet1.DataTable2.AddDataTable2Row(_rDataTable2.Address, _rDataTable2.Tel, _rDataTable2.Header, _rDataTable2.Title, _rDataTable2.Koumoku, _rDataTable2.SetData, _rDataTable2.TaniT, _rDataTable2.Day, _rDataTable2.SoName);
                _rDataTable2.EndEdit();
                _rDataSet.DataTable2.Rows.Add(_rDataTable2);

                // 印刷一般情報テーブルへのデータ作成
                for (i_us = 0; i_us < 143; i_us++)
                {
                    // Controls that are real labels (not the reserve placeholder and not the
                    // repeat label) take this branch; for every other index the combo box branch
                    // is tried instead.
                    if (lstLables[i_us] != LableReserve && lstLables[i_us] != PT_lblRepeat)
                    {
                        // Only visible items above 30 are listed, and 33..44, 63..67 and 68 are
                        // left out because the pattern and PID tables print them. For example 31,
                        // 32 and 45..62 pass, while 40 and 65 do not.
                        if (_task.Com_Visible[i_us] && i_us > 30 && (i_us < 33 || 44 < i_us) && (i_us < 63 || 67 < i_us) && i_us != 68)
                        {
                            _rDataTable1 = (DataSet1.DataTable1Row)_rDataSet.DataTable1.NewRow();
                            _rDataTable1.BeginEdit();
                            // Caption from the matching name label, value from the label's
                            // displayed text.
                            _rDataTable1.ParaName = lstLablesName[i_us].Text;
                            _rDataTable1.ParaSet = lstLables[i_us].Text;
                            _reportViewer.DataSet1.DataTable1.AddDataTable1Row(_rDataTable1.ParaName, _rDataTable1.ParaSet);
                            _rDataTable1.EndEdit();
                            _rDataSet.DataTable1.Rows.Add(_rDataTable1);
                        }
                    }
                    // 印刷パターンテーブルへのデータ作成
                    else if (lstComboBoxs[i_us] != ComboBoxReserve && lstComboBoxs[i_us] != PT_cmbPTL && _task.Com_Visible[i_us])
                    {
                        // Items 69..78 hold the profile time units, which the profile table prints
                        // in its own row.
                        if (i_us < 69 || 78 < i_us)
                        {
                            _rDataTable1 = (DataSet1.DataTable1Row)_rDataSet.DataTable1.NewRow();
                            _rDataTable1.BeginEdit();

                            // Ordinary combos print their caption and selected text; the PTN combo
                            // instead prints a fixed caption and the pattern number read from item
                            // 119, index 0.
                            if (lstComboBoxs[i_us] != PT_cmbPTN)
                            {
                                _rDataTable1.ParaName = lstLablesName[i_us].Text;
                                _rDataTable1.ParaSet = lstComboBoxs[i_us].Text;
                            }
                            else
                            {
                                _rDataTable1.ParaName = Resources.SubDisp_Set_New_231_RunPatternNo;
                                // The store is chosen from RDFStat by the same four-way rule used
                                // for every value read in this method.
                                switch (_task.RDFStat)
                                {
                                    case ERDFs._ScreenSettingValue:
                                        _rDataTable1.ParaSet = _task.DataScreenSetting[Common.GetDicKey(119, 0)].ToString();
                                        break;
                                    case ERDFs._ReadFile:
                                        _rDataTable1.ParaSet = _task.DataRead[Common.GetDicKey(119, 0)].ToString();
                                        break;
                                    case ERDFs._Default:
                                        _rDataTable1.ParaSet = _task.DataDefaut[Common.GetDicKey(119, 0)].ToString();
                                        break;
                                    case ERDFs._PCB1File:
                                        _rDataTable1.ParaSet = _task.DataRD[Common.GetDicKey(119, 0)].ToString();
                                        break;
                                }
                            }

                            // The value pair goes into the viewer's table, which is what the
                            // report shows.
                            _reportViewer.DataSet1.DataTable1.AddDataTable1Row(_rDataTable1.ParaName, _rDataTable1.ParaSet);
                            _rDataTable1.EndEdit();
                            _rDataSet.DataTable1.Rows.Add(_rDataTable1);
                        }
                    }
                }

                // 印刷プロファイルテーブルへのデータ作成
                for (Int16 i = 0; i < 10; i++)      //PF-No
                {
                    // Heading row for one profile: its caption is the resource label plus the
                    // 1-based number, so i = 0 prints as 1, and Step1..Step10 hold step captions.
                    _rDataTable3 = (DataSet1.DataTable3Row)_rDataSet.DataTable3.NewRow();
                    _rDataTable3.BeginEdit();
                    _rDataTable3.ParaName = Resources.SubDisp_Set_New_202_Label2 + (i + 1);
                    _rDataTable3.Step1 = Resources.SubDisp_formReportViewer_lbl1 + "1";//ステップ1";
                    _rDataTable3.Step2 = Resources.SubDisp_formReportViewer_lbl1 + "2";
                    _rDataTable3.Step3 = Resources.SubDisp_formReportViewer_lbl1 + "3";
                    _rDataTable3.Step4 = Resources.SubDisp_formReportViewer_lbl1 + "4";
                    _rDataTable3.Step5 = Resources.SubDisp_formReportViewer_lbl1 + "5";
                    _rDataTable3.Step6 = Resources.SubDisp_formReportViewer_lbl1 + "6";
                    _rDataTable3.Step7 = Resources.SubDisp_formReportViewer_lbl1 + "7";
                    _rDataTable3.Step8 = Resources.SubDisp_formReportViewer_lbl1 + "8";
                    _rDataTable3.Step9 = Resources.SubDisp_formReportViewer_lbl1 + "9";
                    _rDataTable3.Step10 = Resources.SubDisp_formReportViewer_lbl1 + "10";
                    _reportViewer.DataSet1.DataTable3.AddDataTable3Row(_rDataTable3.ParaName, _rDataTable3.Step1, _rDataTable3.Step2, _rDataTable3.Step3, _rDataTable3.Step4, _rDataTable3.Step5, _rDataTable3.Step6, _rDataTable3.Step7, _rDataTable3.Step8, _rDataTable3.Step9, _rDataTable3.Step10);
                    _rDataTable3.EndEdit();
                    _rDataSet.DataTable3.Rows.Add(_rDataTable3);

                    // Each profile gets four rows under its heading: j = 0, 1 and 2 use the three
                    // values stored per step, and j = 3 the time unit of each step.
                    for (UInt16 j = 0; j < 4; j++)       //PV-SV
                    {
                        _rDataTable3 = (DataSet1.DataTable3Row)_rDataSet.DataTable3.NewRow();
                        _rDataTable3.BeginEdit();
                        switch (j)
                        {
                            case 0:
                                _rDataTable3.ParaName = Resources.SubDisp_formReportViewer_lbl_01;// "ランプ Ｔ：時間";
                                break;
                            case 1:
                                _rDataTable3.ParaName = Resources.SubDisp_formReportViewer_lbl_02;// "ランプ Ｓ：傾き";
                                break;
                            case 2:
                                _rDataTable3.ParaName = Resources.SubDisp_formReportViewer_lbl_03;// "ランプ Ｄ：深さ";
                                break;
                            case 3:
                                _rDataTable3.ParaName = Resources.SubDisp_formReportViewer_lbl_04;// "ランプ Ｐ：パタン";
                                break;
                            default:
                                _rDataTable3.ParaName = Resources.SubDisp_formReportViewer_lbl_01;// "ランプ Ｔ：時間";
                                break;
                        }

                        // Before a row is formatted, all ten step values for this row and profile
                        // are copied from the selected store into DataTemporary under the same
                        // keys.
                        for (Int16 step = 0; step < 10; step++)      //STEP
                        {
                            switch (j)
                            {
                                case 0:
                                    // Steps use three consecutive items each, so for step 4
                                    // (0-based) the items are 13, 14 and 15 for j = 0, 1 and 2.
                                    f_s = Common.GetDicKey((UInt16)(1 + step * 3), (UInt16)i);

                                    break;
                                case 1:
                                    f_s = Common.GetDicKey((UInt16)(2 + step * 3), (UInt16)i);
                                    break;
                                case 2:
                                    f_s = Common.GetDicKey((UInt16)(3 + step * 3), (UInt16)i);
                                    break;
                                case 3:
                                    // Time units use one item per step, 69..78, which are the same
                                    // items the general table skips.
                                    f_s = Common.GetDicKey((UInt16)(69 + step), (UInt16)i);//PF-TimeUnit

                                    break;

                                default:
                                    f_s = Common.GetDicKey((UInt16)(1 + step * 3), (UInt16)i);
                                    break;
                            }

                            // If RDFStat holds none of these four values, DataTemporary is left
                            // unchanged for this key.
                            switch (_task.RDFStat)
                            {
                                case ERDFs._ScreenSettingValue:
                                    _task.DataTemporary[f_s] = _task.DataScreenSetting[f_s];
                                    break;
                                case ERDFs._ReadFile:
                                    _task.DataTemporary[f_s] = _task.DataRead[f_s];
                                    break;
                                case ERDFs._Default:
                                    _task.DataTemporary[f_s] = _task.DataDefaut[f_s];
                                    break;
                                case ERDFs._PCB1File:
                                    _task.DataTemporary[f_s] = _task.DataRD[f_s];
                                    break;
                            }                                
                        }

                        // Step k is printed from item 3*(k-1) + 1 + j with the profile number as
                        // index. For example j = 2 and Step10 give 28 + 2 = 30, which is the key
                        // the copy loop used for step 9 (0-based).
                        if (j < 3)
                        {
                            _rDataTable3.Step1 = _task.MakeText_Report((UInt16)(1 + j), (UInt16)i, 0);
                            _rDataTable3.Step2 = _task.MakeText_Report((UInt16)(4 + j), (UInt16)i, 0);
                            _rDataTable3.Step3 = _task.MakeText_Report((UInt16)(7 + j), (UInt16)i, 0);
                            _rDataTable3.Step4 = _task.MakeText_Report((UInt16)(10 + j), (UInt16)i, 0);
                            _rDataTable3.Step5 = _task.MakeText_Report((UInt16)(13 + j), (UInt16)i, 0);
                            _rDataTable3.Step6 = _task.MakeText_Report((UInt16)(16 + j), (UInt16)i, 0);
                            _rDataTable3.Step7 = _task.MakeText_Report((UInt16)(19 + j), (UInt16)i, 0);
                            _rDataTable3.Step8 = _task.MakeText_Report((UInt16)(22 + j), (UInt16)i, 0);
                            _rDataTable3.Step9 = _task.MakeText_Report((UInt16)(25 + j), (UInt16)i, 0);
                            _rDataTable3.Step10 = _task.MakeText_Report((UInt16)(28 + j), (UInt16)i, 0);                            
                        }
                        else
                        {
                            // Time units are not formatted; the value just copied into
                            // DataTemporary for items 69..78 is looked up in waitReportList, so
                            // the copy loop must run first.
                            _rDataTable3.Step1 = waitReportList[_task.DataTemporary[Common.GetDicKey(69, (UInt16)i)]];
                            _rDataTable3.Step2 = waitReportList[_task.DataTemporary[Common.GetDicKey(70, (UInt16)i)]];
                            _rDataTable3.Step3 = waitReportList[_task.DataTemporary[Common.GetDicKey(71, (UInt16)i)]];
                            _rDataTable3.Step4 = waitReportList[_task.DataTemporary[Common.GetDicKey(72, (UInt16)i)]];
                            _rDataTable3.Step5 = waitReportList[_task.DataTemporary[Common.GetDicKey(73, (UInt16)i)]];
                            _rDataTable3.Step6 = waitReportList[_task.DataTemporary[Common.GetDicKey(74, (UInt16)i)]];
                            _rDataTable3.Step7 = waitReportList[_task.DataTemporary[Common.GetDicKey(75, (UInt16)i)]];
                            _rDataTable3.Step8 = waitReportList[_task.DataTemporary[Common.GetDicKey(76, (UInt16)i)]];
                            _rDataTable3.Step9 = waitReportList[_task.DataTemporary[Common.GetDicKey(77, (UInt16)i)]];
                            _rDataTable3.Step10 = waitReportList[_task.DataTemporary[Common.GetDicKey(78, (UInt16)i)]];
                        }

                        // Each profile adds five rows in all to the viewer's table: the heading
                        // row and four value rows.
                        _reportViewer.DataSet1.DataTable3.AddDataTable3Row(_rDataTable3.ParaName, _rDataTable3.Step1, _rDataTable3.Step2, _rDataTable3.Step3, _rDataTable3.Step4, _rDataTable3.Step5, _rDataTable3.Step6, _rDataTable3.Step7, _rDataTable3.Step8, _rDataTable3.Step9, _rDataTable3.Step10);
                        _rDataTable3.EndEdit();
                        _rDataSet.DataTable3.Rows.Add(_rDataTable3);
                    }
                }
                // 印刷PIDテーブルへのデータ作成
                _rDataTable4 = (DataSet1.DataTable4Row)_rDataSet.DataTable4.NewRow();
                _rDataTable4.BeginEdit();
                // Heading row of the PID table, with the block captions numbered 1..10.
                _rDataTable4.ParaName = Resources.SubDisp_formReportViewer_lbl_Block;// "ブロックNo";
                _rDataTable4.Block1 = Resources.SubDisp_formReportViewer_lbl_BLK + "1";// "ＢＬＫ-1";
                _rDataTable4.Block2 = Resources.SubDisp_formReportViewer_lbl_BLK + "2";
                _rDataTable4.Block3 = Resources.SubDisp_formReportViewer_lbl_BLK + "3";
                _rDataTable4.Block4 = Resources.SubDisp_formReportViewer_lbl_BLK + "4";
                _rDataTable4.Block5 = Resources.SubDisp_formReportViewer_lbl_BLK + "5";
                _rDataTable4.Block6 = Resources.SubDisp_formReportViewer_lbl_BLK + "6";
                _rDataTable4.Block7 = Resources.SubDisp_formReportViewer_lbl_BLK + "7";
                _rDataTable4.Block8 = Resources.SubDisp_formReportViewer_lbl_BLK + "8";
                _rDataTable4.Block9 = Resources.SubDisp_formReportViewer_lbl_BLK + "9";
                _rDataTable4.Block10 = Resources.SubDisp_formReportViewer_lbl_BLK + "10";
                _reportViewer.DataSet1.DataTable4.AddDataTable4Row(_rDataTable4.ParaName, _rDataTable4.Block1, _rDataTable4.Block2, _rDataTable4.Block3, _rDataTable4.Block4, _rDataTable4.Block5, _rDataTable4.Block6, _rDataTable4.Block7, _rDataTable4.Block8, _rDataTable4.Block9, _rDataTable4.Block10);
                _rDataTable4.EndEdit();
                _rDataSet.DataTable4.Rows.Add(_rDataTable4);

                // Rows 0..4 stand for items 63..67, captioned P, I, D, ARW and Pb, and a row
                // appears only if its item is visible.
                for (j_us = 0; j_us <= 4; j_us++)       //BLOCK value
                {
                    if (_task.Com_Visible[63 + j_us])
                    {
                        _rDataTable4 = (DataSet1.DataTable4Row)_rDataSet.DataTable4.NewRow();
                        _rDataTable4.BeginEdit();
                        switch (j_us)
                        {
                            case 0:
                                _rDataTable4.ParaName = Resources.SubDisp_formReportViewer_lbl_P;
                                break;
                            case 1:
                                _rDataTable4.ParaName = Resources.SubDisp_formReportViewer_lbl_I;
                                break;
                            case 2:
                                _rDataTable4.ParaName = Resources.SubDisp_formReportViewer_lbl_D;
                                break;
                            case 3:
                                _rDataTable4.ParaName = Resources.SubDisp_formReportViewer_lbl_ARW;
                                break;
                            case 4:
                                _rDataTable4.ParaName = Resources.SubDisp_formReportViewer_lbl_Pb;
                                break;
                            default:
                                _rDataTable4.ParaName = Resources.SubDisp_formReportViewer_lbl_P;
                                break;
                        }

                        for (Int16 i = 0; i < 10; i++)      //BLOCK NO
                        {
                            // Items 63..67 are indexed by block number 0..9, so a PID item's ten
                            // blocks are copied before its row is formatted.
                            f_s = Common.GetDicKey((UInt16)(63 + j_us), (UInt16)i);

                            switch (_task.RDFStat)
                            {
                                case ERDFs._ScreenSettingValue:
                                    _task.DataTemporary[f_s] = _task.DataScreenSetting[f_s];
                                    break;
                                case ERDFs._ReadFile:
                                    _task.DataTemporary[f_s] = _task.DataRead[f_s];
                                    break;
                                case ERDFs._Default:
                                    _task.DataTemporary[f_s] = _task.DataDefaut[f_s];
                                    break;
                                case ERDFs._PCB1File:
                                    _task.DataTemporary[f_s] = _task.DataRD[f_s];
                                    break;
                            }
                        }

                        // Block n (1-based) is formatted from the current item at index n-1.
                        _rDataTable4.Block1 = _task.MakeText_Report((UInt16)(63 + j_us), 0, 0);
                        _rDataTable4.Block2 = _task.MakeText_Report((UInt16)(63 + j_us), 1, 0);
                        _rDataTable4.Block3 = _task.MakeText_Report((UInt16)(63 + j_us), 2, 0);
                        _rDataTable4.Block4 = _task.MakeText_Report((UInt16)(63 + j_us), 3, 0);
                        _rDataTable4.Block5 = _task.MakeText_Report((UInt16)(63 + j_us), 4, 0);
                        _rDataTable4.Block6 = _task.MakeText_Report((UInt16)(63 + j_us), 5, 0);
                        _rDataTable4.Block7 = _task.MakeText_Report((UInt16)(63 + j_us), 6, 0);
                        _rDataTable4.Block8 = _task.MakeText_Report((UInt16)(63 + j_us), 7, 0);
                        _rDataTable4.Block9 = _task.MakeText_Report((UInt16)(63 + j_us), 8, 0);
                        _rDataTable4.Block10 = _task.MakeText_Report((UInt16)(63 + j_us), 9, 0);
                        _reportViewer.DataSet1.DataTable4.AddDataTable4Row(_rDataTable4.ParaName, _rDataTable4.Block1, _rDataTable4.Block2, _rDataTable4.Block3, _rDataTable4.Block4, _rDataTable4.Block5, _rDataTable4.Block6, _rDataTable4.Block7, _rDataTable4.Block8, _rDataTable4.Block9, _rDataTable4.Block10);
                        _rDataTable4.EndEdit();
                        _rDataSet.DataTable4.Rows.Add(_rDataTable4);
                    }
                }

                // 印刷アラームテーブルへのデータ作成
                _rDataTable5 = (DataSet1.DataTable5Row)_rDataSet.DataTable5.NewRow();
                _rDataTable5.BeginEdit();
                // Heading row of the pattern table, with the pattern captions numbered 1..10.
                _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_Pattern;
                _rDataTable5.Pattern1 = Resources.SubDisp_formReportViewer_lbl_PTN + "1";
                _rDataTable5.Pattern2 = Resources.SubDisp_formReportViewer_lbl_PTN + "2";
                _rDataTable5.Pattern3 = Resources.SubDisp_formReportViewer_lbl_PTN + "3";
                _rDataTable5.Pattern4 = Resources.SubDisp_formReportViewer_lbl_PTN + "4";
                _rDataTable5.Pattern5 = Resources.SubDisp_formReportViewer_lbl_PTN + "5";
                _rDataTable5.Pattern6 = Resources.SubDisp_formReportViewer_lbl_PTN + "6";
                _rDataTable5.Pattern7 = Resources.SubDisp_formReportViewer_lbl_PTN + "7";
                _rDataTable5.Pattern8 = Resources.SubDisp_formReportViewer_lbl_PTN + "8";
                _rDataTable5.Pattern9 = Resources.SubDisp_formReportViewer_lbl_PTN + "9";
                _rDataTable5.Pattern10 = Resources.SubDisp_formReportViewer_lbl_PTN + "10";
                _reportViewer.DataSet1.DataTable5.AddDataTable5Row(_rDataTable5.ParaName, _rDataTable5.Pattern1, _rDataTable5.Pattern2, _rDataTable5.Pattern3, _rDataTable5.Pattern4, _rDataTable5.Pattern5, _rDataTable5.Pattern6, _rDataTable5.Pattern7, _rDataTable5.Pattern8, _rDataTable5.Pattern9, _rDataTable5.Pattern10);
                _rDataTable5.EndEdit();
                _rDataSet.DataTable5.Rows.Add(_rDataTable5);

                // Fifteen candidate rows, one per pattern item, printed in the order of the
                // mapping below.
                for (j_us = 0; j_us <= 14; j_us++)       //Pattern1 value
                {
                        // Row order maps to item numbers: 0 gives 31, 1 gives 32, 2 gives 68, and
                        // 3..14 give 33..44. So the wait value (68) is printed third, after repeat
                        // and pattern link.
                        switch (j_us)
                        {
                            case 0:
                                i_us = 31;
                                break;
                            case 1:
                                i_us = 32;
                                break;
                            case 2:
                                i_us = 68;
                                break;
                            case 3:
                                i_us = 33;
                                break;
                            case 4:
                                i_us = 34;
                                break;
                            case 5:
                                i_us = 35;
                                break;
                            case 6:
                                i_us = 36;
                                break;
                            case 7:
                                i_us = 37;
                                break;
                            case 8:
                                i_us = 38;
                                break;
                            case 9:
                                i_us = 39;
                                break;
                            case 10:
                                i_us = 40;
                                break;
                            case 11:
                                i_us = 41;
                                break;
                            case 12:
                                i_us = 42;
                                break;
                            case 13:
                                i_us = 43;
                                break;
                            case 14:
                                i_us = 44;
                                break;
                            default:
                                i_us = 31;
                                break;
                        }

                        // Items hidden for the current model add no row.
                        if (_task.Com_Visible[i_us])
                        {
                            _rDataTable5 = (DataSet1.DataTable5Row)_rDataSet.DataTable5.NewRow();
                            _rDataTable5.BeginEdit();
                            // Captions follow the same row order as the item mapping: repeat,
                            // pattern link, wait value, then name, high, off and on labels for
                            // three numbered groups.
                            switch (j_us)
                            {
                                case 0:
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_Repeat;
                                    break;
                                case 1:
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_PTNLink;
                                    break;
                                case 2:
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_WaitValue;
                                    break;
                                case 3:                      
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_EV1Name;
                                    break;
                                case 4:
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_EV1HighName;
                                    break;
                                case 5:
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_TS1offName;
                                    break;
                                case 6:
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_TS1onName;
                                    break;
                                case 7:
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_EV2Name;
                                    break;
                                case 8:
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_EV2HighName;
                                    break;
                                case 9:
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_TS2offName;
                                    break;
                                case 10:
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_TS2onName;
                                    break;
                                case 11:
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_EV3Name;
                                    break;
                                case 12:
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_EV3HighName;
                                    break;
                                case 13:
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_TS3offName;
                                    break;
                                case 14:
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_TS3onName;
                                    break;
                                default:
                                    _rDataTable5.ParaName = Resources.SubDisp_formReportViewer_lbl_PT_Repeat;
                                    break;
                            }

                            for (Int16 i = 0; i < 10; i++)      //BLOCK NO
                            {
                                // This switch picks the same item number as the mapping above for
                                // each row, so the two must be changed together.
                                switch (j_us)
                                {
                                    case 0:
                                        f_s = Common.GetDicKey(31, (UInt16)i);
                                        break;
                                    case 1:
                                        f_s = Common.GetDicKey(32, (UInt16)i);
                                        break;
                                    case 2:
                                        f_s = Common.GetDicKey(68, (UInt16)i);
                                        break;
                                    case 3:
                                        f_s = Common.GetDicKey(33, (UInt16)i);
                                        break;
                                    case 4:
                                        f_s = Common.GetDicKey(34, (UInt16)i);
                                        break;
                                    case 5:
                                        f_s = Common.GetDicKey(35, (UInt16)i);
                                        break;
                                    case 6:
                                        f_s = Common.GetDicKey(36, (UInt16)i);
                                        break;
                                    case 7:
                                        f_s = Common.GetDicKey(37, (UInt16)i);
                                        break;
                                    case 8:
                                        f_s = Common.GetDicKey(38, (UInt16)i);
                                        break;
                                    case 9:
                                        f_s = Common.GetDicKey(39, (UInt16)i);
                                        break;
                                    case 10:
                                        f_s = Common.GetDicKey(40, (UInt16)i);
                                        break;
                                    case 11:
                                        f_s = Common.GetDicKey(41, (UInt16)i);
                                        break;
                                    case 12:
                                        f_s = Common.GetDicKey(42, (UInt16)i);
                                        break;
                                    case 13:
                                        f_s = Common.GetDicKey(43, (UInt16)i);
                                        break;
                                    case 14:
                                        f_s = Common.GetDicKey(44, (UInt16)i);
                                        break;
                                    default:
                                        f_s = Common.GetDicKey(31, (UInt16)i);
                                        break;
                                }

                                // The ten patterns of the item are copied from the selected store
                                // before the row is formatted.
                                switch (_task.RDFStat)
                                {
                                    case ERDFs._ScreenSettingValue:
                                        _task.DataTemporary[f_s] = _task.DataScreenSetting[f_s];
                                        break;
                                    case ERDFs._ReadFile:
                                        _task.DataTemporary[f_s] = _task.DataRead[f_s];
                                        break;
                                    case ERDFs._Default:
                                        _task.DataTemporary[f_s] = _task.DataDefaut[f_s];
                                        break;
                                    case ERDFs._PCB1File:
                                        _task.DataTemporary[f_s] = _task.DataRD[f_s];
                                        break;
                                }
                            }

                            //パターンリンクの図示
                            if (i_us == 32)
                            {
                                // Pattern link values are not formatted; each pattern's value in
                                // DataTemporary is looked up in PatternLinkList.
                                _rDataTable5.Pattern1 = PatternLinkList[_task.DataTemporary[Common.GetDicKey(32, 0)]];
                                _rDataTable5.Pattern2 = PatternLinkList[_task.DataTemporary[Common.GetDicKey(32, 1)]];
                                _rDataTable5.Pattern3 = PatternLinkList[_task.DataTemporary[Common.GetDicKey(32, 2)]];
                                _rDataTable5.Pattern4 = PatternLinkList[_task.DataTemporary[Common.GetDicKey(32, 3)]];
                                _rDataTable5.Pattern5 = PatternLinkList[_task.DataTemporary[Common.GetDicKey(32, 4)]];
                                _rDataTable5.Pattern6 = PatternLinkList[_task.DataTemporary[Common.GetDicKey(32, 5)]];
                                _rDataTable5.Pattern7 = PatternLinkList[_task.DataTemporary[Common.GetDicKey(32, 6)]];
                                _rDataTable5.Pattern8 = PatternLinkList[_task.DataTemporary[Common.GetDicKey(32, 7)]];
                                _rDataTable5.Pattern9 = PatternLinkList[_task.DataTemporary[Common.GetDicKey(32, 8)]];
                                _rDataTable5.Pattern10 = PatternLinkList[_task.DataTemporary[Common.GetDicKey(32, 9)]];
                            }
                            else
                            {
                                // Every other item is formatted per pattern, with the pattern
                                // number 0..9 as index.
                                _rDataTable5.Pattern1 = _task.MakeText_Report(i_us, 0, 0);
                                _rDataTable5.Pattern2 = _task.MakeText_Report(i_us, 1, 0);
                                _rDataTable5.Pattern3 = _task.MakeText_Report(i_us, 2, 0);
                                _rDataTable5.Pattern4 = _task.MakeText_Report(i_us, 3, 0);
                                _rDataTable5.Pattern5 = _task.MakeText_Report(i_us, 4, 0);
                                _rDataTable5.Pattern6 = _task.MakeText_Report(i_us, 5, 0);
                                _rDataTable5.Pattern7 = _task.MakeText_Report(i_us, 6, 0);
                                _rDataTable5.Pattern8 = _task.MakeText_Report(i_us, 7, 0);
                                _rDataTable5.Pattern9 = _task.MakeText_Report(i_us, 8, 0);
                                _rDataTable5.Pattern10 = _task.MakeText_Report(i_us, 9, 0);
                            }

                            _reportViewer.DataSet1.DataTable5.AddDataTable5Row(_rDataTable5.ParaName, _rDataTable5.Pattern1, _rDataTable5.Pattern2, _rDataTable5.Pattern3, _rDataTable5.Pattern4, _rDataTable5.Pattern5, _rDataTable5.Pattern6, _rDataTable5.Pattern7, _rDataTable5.Pattern8, _rDataTable5.Pattern9, _rDataTable5.Pattern10);
                            _rDataTable5.EndEdit();
                            _rDataSet.DataTable5.Rows.Add(_rDataTable5);
                        }

                }

                // Non-modal: this method returns while the viewer stays open, showing the rows
                // already placed in its own DataSet1.
                _reportViewer.Show();

                // Only the local set is disposed; the viewer keeps its own DataSet1.
                _rDataSet.Dispose();
            }
            catch (Exception ex)
            {
                // The exception text is only stored in a local, so a failure while building the
                // report shows no message.
                String message = ex.Message;
            }
        }
        #endregion

        #region 各種処理
        /// <summary>
        /// Starts a download only while ConnectChk reports 2 (the code's note says communicating);
        /// 1 (not connected) shows msg160, and any other value shows msg043.
        /// </summary>
        private void downloadDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            switch(_task.Sendcomm.ConnectChk())
            {
                case 1://未接続
                    MessageBox.Show(Resources.msg160, Resources.msg000, MessageBoxButtons.OK);
                    break;
                case 2://通信中
                    // Regular reading is stopped before the transfer dialog takes over the
                    // connection.
                    _task.ThreadRegularReadingEnd();
                    _trsDlg.download();
                    break;
                default:
                    MessageBox.Show(Resources.msg043, Resources.msg000, MessageBoxButtons.OK);
                    break;
            }
        }

        /// <summary>
        /// Same connection check as download, but the upload starts only if the transfer dialog is
        /// not already visible; otherwise the click has no effect.
        /// </summary>
        private void uploadUToolStripMenuItem_Click(object sender, EventArgs e)
        {
            switch (_task.Sendcomm.ConnectChk())
            {
                case 1://未接続
                    MessageBox.Show(Resources.msg160, Resources.msg000, MessageBoxButtons.OK);
                    break;
                case 2://通信中
                    if (!_trsDlg.Visible)
                    {
                        // Regular reading is stopped only when an upload is actually started.
                        _task.ThreadRegularReadingEnd();
                        _trsDlg.upload(true);
                    }
                    break;
                default:
                    MessageBox.Show(Resources.msg043, Resources.msg000, MessageBoxButtons.OK);
                    break;
            }
        }

        /// <summary>
        /// LoadProc, which the code's note calls initial processing, runs before every load, so
        /// each load starts from a freshly initialised dialog.
        /// </summary>
        private void fileLoadLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _loadsaveDlg.LoadProc();	//初期処理
            _loadsaveDlg.fileload();	//読込み
        }

        /// <summary>
        /// Save runs the same LoadProc step first, then saves.
        /// </summary>
        private void fileSaveSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _loadsaveDlg.LoadProc();	//初期処理
            _loadsaveDlg.filesave();	//保存
        }

        /// <summary>
        /// Opens the option dialog modally with this form as owner; Cancel leaves everything as it
        /// was.
        /// </summary>
        private void modelChangeOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formOptionSet _optiondlg = new formOptionSet(_task);
            DialogResult _result = _optiondlg.ShowDialog(this);
            if (_result == DialogResult.Cancel) return;

            // Any result other than Cancel only raises SubDispUpdateReq; this handler does not
            // redraw the screen itself.
            _task.SubDispUpdateReq = true;
        }
        
        /// <summary>
        /// Asks for a CSV path and, after OK, passes the chosen full path to DatFileSaveProc; with
        /// any other result nothing is written.
        /// </summary>
        private void exportXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog _saveFileDialog = new SaveFileDialog();

            // ファイルダイアログを表示する際の初期値を指定する
            _saveFileDialog.InitialDirectory = _task.csvdataDir;

            // ファイルフィルタを設定する
            _saveFileDialog.Filter = "*.csv(csv file)|*.csv";

            // ダイアログボックスに表示される種類を
            // 指定する
            _saveFileDialog.DefaultExt = "csv";

            // The default name is year, month, day, hour, minute and second joined by underscores,
            // each without zero padding, so a single-digit month or minute adds only one digit to
            // the name.
            _saveFileDialog.FileName = string.Format("{0}_{1}_{2}_{3}_{4}_{5}.csv",
                 DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

            // ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
            _saveFileDialog.RestoreDirectory = true;

            //ダイアログを表示する
            DialogResult _result = _saveFileDialog.ShowDialog();
            //OKボタン（「開く」や「保存」ボタン）がクリックされたとき
            if (_result == DialogResult.OK)
            {
                // FileName holds the full path chosen in the dialog, not just the default name set
                // above.
                DatFileSaveProc(_saveFileDialog.FileName);
            }
        }
        #endregion
    }
}
