/*
 * Builds and refreshes a settings screen that shows loop-pattern, PID-block and parameter values
 * for a selected device. The constructor creates a hidden wait overlay and the dialogs, and
 * records baseline sizes for each grid. LoadProc then runs a first RefreshScreen and starts the
 * refresh timer. Each RefreshScreen updates the error and status indicators. When an update has
 * been requested, it loads the data source named by RDFStat into DataRD, fills labels, combo
 * boxes, grids and the pattern graph from it, and then restores the earlier DataRD unless the
 * source is live communication. Values are looked up by keys from Common.GetDicKey, built from an
 * item number and a sub-index that is often the pattern number minus one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace DRANEVO
{
    public partial class formSubDisp_Set_New : Form
    {
        //----------------------------------------------------
        private float[] lstDataGridViewsWidth = new float[7];
        /// <summary>
        /// Per-grid values indexed like lstDataGridViews, with seven slots each for grid indices 0
        /// to 6; the width array holds the first column's width and the height array the first
        /// row's height, both captured in the constructor.
        /// </summary>
        private float[] lstDataGridViewsHeight = new float[7];
        private float[] lstDataGridViewsFontSize = new float[7];


        /// <summary>
        /// Whole-grid height, width and cell font size taken at construction, stored before any
        /// Resize handler is attached so they keep the pre-resize layout.
        /// </summary>
        private float[] lstDataGridViewsOldHeight = new float[7];
        private float[] lstDataGridViewsOldWidth = new float[7];
        private float[] lstDataGridViewsOldFontSize = new float[7];
        //-----------------------------------------------------
        List<string> waitcmbList = new List<string>();
        List<string> waitReportList = new List<string>();
        List<string> PatternLinkList = new List<string>();

        public formSubDisp_Set_New(TaskMgr taskMgr)
        {
            InitializeComponent();
            InitLang_formSubDisp_Set_New();

            _task = taskMgr;
            _loadsaveDlg = new formSubDisp_LoadSave(_task, false);
            _loadsave95Dlg = new formSubDisp_LoadSave(_task, true);
            _trsDlg = new formSubDisp_TRS(_task);

            // Full-window overlay that starts hidden; it carries the wait message label and is
            // raised to the front below, so when shown it covers the rest of the form.
            _pnlIdle = new Panel();
            _pnlIdle.Size = new Size(1008, 702);
            _pnlIdle.AutoSize = true;
            _pnlIdle.Anchor = AnchorStyles.None;
            _pnlIdle.Location = new Point(0, 28);
            _pnlIdle.Dock = DockStyle.Fill;
            _pnlIdle.Visible = false;
            this.Controls.Add(_pnlIdle);

            _lblWait = new Label();
            _lblWait.AutoSize = true;
            _lblWait.Location = new Point(350, 250);
            _lblWait.Dock = DockStyle.None;
            _lblWait.TextAlign = ContentAlignment.MiddleCenter;
            _lblWait.Font = new Font(this.Font.Name, 20);
            _lblWait.Enabled = false;
            _lblWait.Text = Properties.Resources.msg057;
            _lblWait.Visible = true;
            _pnlIdle.Controls.Add(_lblWait);
            // Controls added later sit lower in the z-order, so moving the overlay to index 0 is
            // what puts it above the controls created by InitializeComponent.
            Controls.SetChildIndex(_pnlIdle, 0);


            _uctGraph.Name = "uct";
            _uctGraph.TabIndex = 0;
            _uctGraph.Font = new Font("MS UI Gothic", 9.0f);
            _uctGraph.pSmooth = SmoothingMode.AntiAlias;
            RegistEventHandler();
            SaveSizes();
            // Each grid needs at least one column and one row, because column 0 and row 0 are read
            // for the baseline; the cell font is forced to 9.75 pt first, so the stored old font
            // size is the same for every grid.
            for (int i = 0; i < lstDataGridViews.Count; i++)
            {
                lstDataGridViewsWidth[i] = (float)lstDataGridViews[i].Columns[0].Width;
                lstDataGridViewsHeight[i] = (float)lstDataGridViews[i].Rows[0].Height;
                lstDataGridViewsOldWidth[i] = (float)lstDataGridViews[i].Width;
                lstDataGridViewsOldHeight[i] = (float)lstDataGridViews[i].Height;
                lstDataGridViews[i].Font = new Font(lstDataGridViews[i].Font.Name, 9.75f, FontStyle.Regular);
                lstDataGridViews[i].DefaultCellStyle.Font = lstDataGridViews[i].Font;
                lstDataGridViewsOldFontSize[i] = (float)lstDataGridViews[i].DefaultCellStyle.Font.Size;
                // Resize handlers are attached only after that grid's baselines are filled in.
                lstDataGridViews[i].Resize += new EventHandler(lstDataGridViews_Resize);
            }
            this.Resize += new EventHandler(formSubDisp_Set_New_Resize);
            //----
            _task.Msg_txt[0] = Properties.Resources.msg156;
            _task.Msg_txt[1] = Properties.Resources.msg157;
            _task.Msg_txt[2] = Properties.Resources.msg158;
            _task.Msg_txt[3] = Properties.Resources.msg151;
        }

        /// <summary>
        /// Feeds the pattern graph with scale limits from items 87 and 88 and eleven points: the
        /// display lower value from item 112, then the ten start values of the current pattern.
        /// </summary>
        private void GraphParameterSet()
        {
            // Every element is overwritten below by the item 112 read and the loop, so only the
            // length of eleven matters.
            float[] fTemp = { 0, 100, 300, 300, 200, 200, -100, -100, (float)0.0, (float)0.0, (float)0.0 };

            string memNo1 = Common.GetDicKey((ushort)87, (ushort)0);   //グラフ上限値
            string memNo2 = Common.GetDicKey((ushort)88, (ushort)0);   //グラフ下限値
            System.Single MinPoint = _task.DataRD[memNo1];  //グラフ上限値
            System.Single MaxPoint = _task.DataRD[memNo2];  //グラフ下限値

            // Whichever stored limit is larger becomes UpScale, so reversed limits still give a
            // valid range; equal values take the else branch and both scales end up the same.
            if ((MinPoint > MaxPoint))
            {
                _uctGraph.UpScale = MinPoint;
                _uctGraph.DnScale = MaxPoint;
            }
            else
            {
                _uctGraph.UpScale = MaxPoint;
                _uctGraph.DnScale = MinPoint;
            }
            string memNo3;
            int m = _task.SetPatternNo;
            ushort memNo4;   //第１ﾊﾟﾀｰﾝの開始値
            memNo3 = Common.GetDicKey((ushort)112, (ushort)0);   //[PiD-01] 表示下限値
            fTemp[0] = _task.DataRD[memNo3];
            for (ushort n = 1; n <= 10; n++)
            {
                // Start values sit every third item: n=1 reads item 1, n=2 item 4, n=10 item 28,
                // all with sub-index m-1 for pattern m.
                memNo4 = (ushort)(1 + (n - 1) * 3);
                memNo3 = Common.GetDicKey((ushort)(memNo4), (ushort)(m - 1));
                fTemp[n] = _task.DataRD[memNo3];
            }

            // Axes are recalculated from the new scales before the points are painted.
            _uctGraph.ZikuReCal();
            _uctGraph.PaintImage(fTemp, 0, false, false);

        }

        /// <summary>
        /// Pol実行
        /// </summary>
        public void LoadProc()
        {
            // The sub screen adopts the device chosen on the main screen, and pending read and
            // write error flags are cleared before the first refresh.
            _task.OCK.SubSelectEqNo = _task.OCK.MainSelectEqNo;
            _task.ReadError = false;
            _task.WriteError = false;            
            RefreshScreen();
            // The timer is started only after the first refresh has already run directly.
            tmRefresh.Start();
        }

        #region スクリーン反映
        /// <summary>
        /// スクリーンのデータを反映
        /// </summary>
        private void RefreshScreen()
        {
            try
            {
                // Indicators are updated on every call, even with no update pending; ErrorShow can
                // set SubDispUpdateReq itself, and that request is handled within this same call.
                ErrorShow();
                StatusShow();

                // While the form is disabled the request flag stays set, so the update is deferred
                // rather than lost.
                if (_task.SubDispUpdateReq && Enabled)
                {
                    _task.SubDispUpdateReq = false;
                    // Snapshot of the current DataRD, used below to restore it once the display
                    // has been filled from another source.
                    _task.DictionaryCopy(_task.DataRD, _task.DataTemporary1, _task.GetItemList(EListType._AllRD, EPrType._NON));
                    // _PCB1File has no case here, so DataRD keeps the values read from the device.
                    switch (_task.RDFStat)
                    {
                        case ERDFs._CopyData:
                            _task.DictionaryCopy(_task.DataCopy, _task.DataRD, _task.GetItemList(EListType._AllRD, EPrType._NON));
                            break;
                        case ERDFs._ReadFile:
                            _task.DictionaryCopy(_task.DataRead, _task.DataRD, _task.GetItemList(EListType._AllRD, EPrType._NON));
                            break;
                        case ERDFs._ScreenSettingValue:
                            _task.DictionaryCopy(_task.DataScreenSetting, _task.DataRD, _task.GetItemList(EListType._AllRD, EPrType._NON));
                            break;
                        case ERDFs._NoneFile:
                            _task.DictionaryCopy(_task.DataDefaut, _task.DataRD, _task.GetItemList(EListType._AllRD, EPrType._NON));
                            break;
                    }
                    // A1 and A2 flags are taken from the data being displayed before ParaCheck and
                    // the display methods run.
                    _task.A1Flag.IntData = _task.DataRD[Common.GetDicKey((ushort)140, (ushort)0)];          //[A1 イベント継続時間単位]
                    _task.A2Flag.IntData = _task.DataRD[Common.GetDicKey((ushort)141, (ushort)0)];          //[A2 イベント継続時間単位]
                    _task.ParaCheck();
                    BlockShow();

                    MoziShow();   //表示文字列更新
                    UnitShow();  //単位更新
                    // Outside live communication the displayed source is only borrowed: DataRD is
                    // restored from the snapshot, and the A1 and A2 flags are reloaded afterward
                    // to match the restored data.
                    if (_task.RDFStat != ERDFs._PCB1File)
                    {
                        _task.DictionaryCopy(_task.DataTemporary1, _task.DataRD, _task.GetItemList(EListType._AllRD, EPrType._NON));
                    }
                    _task.A1Flag.IntData = _task.DataRD[Common.GetDicKey((ushort)140, (ushort)0)];          //[A1 イベント継続時間単位]
                    _task.A2Flag.IntData = _task.DataRD[Common.GetDicKey((ushort)141, (ushort)0)];          //[A2 イベント継続時間単位]
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the rest of the refresh and is shown with the method name as
                // the caption.
                string ErrMsg = ex.Message;
                MessageBox.Show(ErrMsg, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// エラー状態の表示
        /// </summary>
        private void ErrorShow()
        {
            // In communication mode the error label is debounced. It appears only after five
            // consecutive calls in which item 125 is empty or the port is closed while ReadStat is
            // set. For example, four failing calls raise errorNo to 4 and the fifth shows the
            // label and resets the counter, while any passing call in between hides it and resets
            // to 0.
            if (_task.RDFStat == ERDFs._PCB1File)
            {
                if (_task.ReadError)
                {
                    _task.ReadError = false;
                }
                if (_task.WriteError)
                {
                    _task.WriteError = false;
                }
                //----
                string memNo = Common.GetDicKey((ushort)125, (ushort)0);   //[SD01]ｴﾗｰ番号
                if (_task.DataEmpty[memNo] || (!_task.ComPortOpen))
                {
                    // With ReadStat false the failure is not counted, and control falls through to
                    // hide the label.
                    if (_task.ReadStat)
                    {
                        errorNo = errorNo + 1;
                        if (errorNo == 5)
                        {
                            // A redraw is requested only when the label goes from hidden to shown
                            // while the link is idle.
                            if ((!lblErrDisp.Visible) && _task.OnlineStat == EOnlineStat.Idle)
                                _task.SubDispUpdateReq = true;
                            lblErrDisp.Visible = true;
                            errorNo = 0;
                            return;
                        }
                        return;
                    }
                }

                // Likewise, a redraw is requested only when a visible label is being hidden while
                // the link is idle.
                if ((lblErrDisp.Visible) && _task.OnlineStat == EOnlineStat.Idle)
                    _task.SubDispUpdateReq = true;
                lblErrDisp.Visible = false;
                errorNo = 0;
            }
            else
            {
                // Outside communication the label is always hidden; a redraw is requested if it
                // had been showing.
                if (lblErrDisp.Visible)
                    _task.SubDispUpdateReq = true;
                lblErrDisp.Visible = false;
                errorNo = 0;
            }
        }

        /// <summary>
        /// 単位表示
        /// </summary>
        private void UnitShow()
        {
            // Every item from 1 to 142 that has a name gets its caption rebuilt as name plus
            // bracketed unit, so a name "Time" with unit "s" becomes "Time [s]" and an empty unit
            // leaves the bare name; lstLablesName must have a label at each such index.
            for (ushort i = 1; i < 143; i++)
            {
                if (lstStringName[i] != null)
                {
                    //■文言更新
                    string strtmp = lstStringName[i];
                    string sUnit = _task.MakeUnit((ushort)i);
                    if (!string.IsNullOrEmpty(sUnit))
                    {
                        strtmp = String.Format("{0} [{1}]", strtmp, sUnit);
                    }
                    lstLablesName[i].Text = strtmp;
                }
            }
            // The chart unit is taken from item 1, the same item number BlockShow uses for the
            // first step's start value.
            lblChartUnit.Text = _task.MakeUnit(1);   //グラフ単位更新
        }

        /// <summary>
        /// ステータス表示
        /// </summary>
        private void StatusShow()
        {
            int iSelectNo = _task.OCK.SubSelectEqNo;
            try
            {
                // _CopyData and _ScreenSettingValue share the yellow background; an RDFStat value
                // without a case leaves the label unchanged.
                switch (_task.RDFStat)
                {
                    case ERDFs._PCB1File:
                        lblReadStatus.Text = Properties.Resources.msg036;     //"通信中"
                        lblReadStatus.BackColor = Color.FromArgb(200, 255, 255);
                        break;
                    case ERDFs._ReadFile:
                        lblReadStatus.Text = Properties.Resources.msg035;     //"ﾌｧｲﾙ"
                        lblReadStatus.BackColor = Color.White;
                        break;
                    case ERDFs._NoneFile:
                        lblReadStatus.Text = Properties.Resources.msg038;     //"ﾃﾞﾌｫﾙﾄ値"
                        lblReadStatus.BackColor = Color.LightSkyBlue;
                        break;
                    case ERDFs._CopyData:
                        // The copy text names the source device for the device number selected on
                        // this screen.
                        lblReadStatus.Text = string.Format(Properties.Resources.msg117, _task.SourceEqName[iSelectNo]);  //"<-ｺﾋﾟｰ"
                        lblReadStatus.BackColor = Color.Yellow;
                        break;
                    case ERDFs._ScreenSettingValue:
                        lblReadStatus.Text = Properties.Resources.msg153;
                        lblReadStatus.BackColor = Color.Yellow;
                        break;
                }

                // Download and upload are offered only when not communicating with the device.
                if (_task.RDFStat != ERDFs._PCB1File)
                {
                    downloadDToolStripMenuItem.Enabled = true;
                    uploadUToolStripMenuItem.Enabled = true;
                }
                else
                {
                    downloadDToolStripMenuItem.Enabled = false;
                    uploadUToolStripMenuItem.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
                MessageBox.Show(ErrMsg, MethodBase.GetCurrentMethod().Name + " [formSubDisp_Set]");
            }
        }
        /// <summary>
        ///ブロック表示
        /// </summary>
        private void BlockShow()
        {
            int iSelectNo = _task.OCK.SubSelectEqNo;
            // ループパターン グラフ
            int m = _task.SetPatternNo;

            iSelectNo = Math.Max(1, iSelectNo);

            // The pattern combo and repeat label are set here and skipped in the generic loop
            // below, so they show pattern m rather than sub-index 0; item 32's stored value is
            // used directly as the combo index.
            PT_cmbPTL.SelectedIndex = (int)_task.DataRD[Common.GetDicKey((ushort)32, (ushort)(m - 1))];
            PT_lblRepeat.Text = _task.MakeText((ushort)31, (ushort)(m - 1), (ushort)0);   

            PT_lblgrpMax.Text = _task.MakeText((ushort)87, (ushort)0, (ushort)0);    //破線表示上値[RR87]
            PT_lblgrpMin.Text = _task.MakeText((ushort)88, (ushort)0, (ushort)0);      //破線表示上値[RR88]

            // GraphParameterSet reads the same DataRD, so within RefreshScreen the graph shows the
            // source being displayed.
            GraphParameterSet();

            // ループパターン
            for (short j = 0; j < 10; j++)
            {
                // Column j holds pattern step j: rows 0 to 2 read items 1+3j, 2+3j and 3+3j (for
                // j=2, items 7, 8 and 9), all with sub-index m-1.
                gridViewPT1[j, 0].Value = _task.MakeText((ushort)(1 + (j) * 3), (ushort)(m - 1), (ushort)0);    //[PiD-**]第1ﾊﾟﾀｰﾝの開始値
                gridViewPT1[j, 1].Value = _task.MakeText((ushort)(2 + (j) * 3), (ushort)(m - 1), (ushort)0);    //[PiD-**]第1ﾊﾟﾀｰﾝの回用時間
                gridViewPT1[j, 2].Value = _task.MakeText((ushort)(3 + (j) * 3), (ushort)(m - 1), (ushort)0);    //[PiD-**]第1ﾊﾟﾀｰﾝの経過時間単位

                // The waiting-device cell shows the waitcmbList entry at the position given by
                // item 69+j's stored value, so that value must lie within the list.
                string symbol = waitcmbList[(int)_task.DataRD[Common.GetDicKey((ushort)(69 + j), (ushort)(m - 1))]];  //[PiD-**]第1ﾊﾟﾀｰﾝの待機装置
                gridViewPT1[j, 3].Value = symbol;
            }
            // ループパターン PID
            for (short j = 0; j < 10; j++)
            {
                // PID rows use the fixed items 63 to 67 with the row number j as sub-index,
                // independent of the current pattern.
                gridViewPIDBlock[j, 0].Value = _task.MakeText((ushort)(63), (ushort)(j), (ushort)0);   //[P**-**] **PID終了パターン
                gridViewPIDBlock[j, 1].Value = _task.MakeText((ushort)(64), (ushort)(j), (ushort)0);   //[P**-**] **PIDジャンプ数: 下限値
                gridViewPIDBlock[j, 2].Value = _task.MakeText((ushort)(65), (ushort)(j), (ushort)0);   //[P**-**] **PIDジャンプ数: 上限値
                gridViewPIDBlock[j, 3].Value = _task.MakeText((ushort)(66), (ushort)(j), (ushort)0);   //[P**-**] **PIDジャンプ量: 下限値
                gridViewPIDBlock[j, 4].Value = _task.MakeText((ushort)(67), (ushort)(j), (ushort)0);   //[P**-**] **PIDジャンプ量: 上限値
            }
            // Generic pass over items 0 to 142, skipping the reserve placeholder controls and the
            // pattern controls already set above.
            for (UInt16 i = 0; i < 143; i++)
            {
                if ((lstLables[i] != LableReserve) && (lstLables[i] != PT_lblRepeat))
                {
                    switch (i)
                    {
                        case ((ushort)47):    //47   [RR47]AT最大ｻｲｸﾙ数
                        case ((ushort)53):    //53   [RR53]MR自動ﾘｾｯﾄ出力ﾊﾟﾙｽ幅
                            // For items 47 and 53 a stored zero is shown as the text "0.5" instead
                            // of the formatted value.
                            if (_task.DataRD[Common.GetDicKey(i, (UInt16)0)] == 0)
                            {
                                lstLables[i].Text = "0.5";
                            }
                            else
                            {
                                lstLables[i].Text = _task.MakeText(i, (UInt16)0, (UInt16)0);
                            }
                            break;
                        // These items are listed separately but formatted the same way as the
                        // default case, with sub-index 0.
                        case ((ushort)45):        //45   [RR45]ATヒステリシス設定
                        case ((ushort)46):        //46   [RR46]AT 平均区間
                        case ((ushort)48):        //48   [RR48]AT開始ステップ時間
                        case ((ushort)49):        //49   [AT_OfstR - RRK049]
                        case ((ushort)50):        //50   [AT_PvjdR - RRK050]
                        case ((ushort)51):        //51   [AT_FilR - RRK051]
                        case ((ushort)52):        //52   [AT_LoopR - RRK052]
                            lstLables[i].Text = _task.MakeText(i, (UInt16)0, (UInt16)0);
                            break;
                        // Test-pattern items 33 to 44 and item 68 are per pattern, so they read
                        // sub-index m-1.
                        case ((ushort)33):    //33   [RR33]ﾃｽﾄﾊﾟﾀｰﾝ スタート値
                        case ((ushort)34):    //34   [RR34]ﾃｽﾄﾊﾟﾀｰﾝ ｽﾃｯﾌﾟ値
                        case ((ushort)35):    //35   [RR35]ﾃｽﾄﾊﾟﾀｰﾝ 出力ﾊﾟﾀｰﾝ
                        case ((ushort)36):    //36   [RR36]ﾃｽﾄﾊﾟﾀｰﾝ 出力時間
                        case ((ushort)37):    //37   [RR37]ﾃｽﾄﾊﾟﾀｰﾝ 出力時間単位
                        case ((ushort)38):    //38   [RR38]ﾃｽﾄﾊﾟﾀｰﾝ P制御量
                        case ((ushort)39):    //39   [RR39]ﾃｽﾄﾊﾟﾀｰﾝ ｱﾅﾛｸﾞ出力変換
                        case ((ushort)40):    //40   [RR40]ﾃｽﾄﾊﾟﾀｰﾝ PV変化
                        case ((ushort)41):    //41   [RR41]ﾃｽﾄﾊﾟﾀｰﾝ SPﾊﾟﾀｰﾝ
                        case ((ushort)42):    //42   [RR42]ﾃｽﾄﾊﾟﾀｰﾝ SP位置
                        case ((ushort)43):    //43   [RR43]ﾃｽﾄﾊﾟﾀｰﾝ SP変化量(299-300-301)
                        case ((ushort)44):    //44   [RR44]ﾃｽﾄﾊﾟﾀｰﾝ ｲﾍﾞﾝﾄ0～9 出力
                        case ((ushort)68):        //68   PID定数開始パターン
                            lstLables[i].Text = _task.MakeText(i, (UInt16)(m - 1), (UInt16)0); 
                            break;
                        default:
                            lstLables[i].Text = _task.MakeText(i, (UInt16)0, (UInt16)0);
                            break;
                    }
                }
                if ((lstComboBoxs[i] != ComboBoxReserve) && (lstComboBoxs[i] != PT_cmbPTL))
                {
                    // Combo 119 shows the current pattern itself, at index m-1, rather than a
                    // stored value.
                    if (i == 119)
                    {
                        lstComboBoxs[i].SelectedIndex = m-1;
                    }
                    else
                    {
                        // Other combo indices come straight from the stored value, which must fall
                        // within that combo's item range.
                        lstComboBoxs[i].SelectedIndex = (int)_task.DataRD[Common.GetDicKey((ushort)i, (ushort)0)];
                    }
                }
            }
        }

        #endregion

    }
}
