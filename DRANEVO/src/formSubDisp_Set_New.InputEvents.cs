/*
 * Builds the settings screen's input wiring and handles clicks on the editable value labels.
 * RegistEventHandler lays out the two read-only grids, fills fixed-size lists that map each EMLBL
 * item index to its value label, combo box, caption label and caption text, hooks mouse, key and
 * click handlers, and loads the section-button images. Label_Click then turns a clicked label's
 * list position back into its item index. It backs up the working data, opens formSettingDisp for
 * that item, and either restores the backup on Cancel or raises the update request. tmRefresh_Tick
 * keeps the pattern tab and menu enabled in step with _task and refreshes the screen on every
 * tick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace DRANEVO
{
    public partial class formSubDisp_Set_New : Form
    {

        /// <summary>
        /// Must run before any handler in this file fires, since Label_Click, the hover handlers
        /// and the button handlers all rely on the lists it builds. Each list position equals an
        /// EMLBL value, so Label_Click can recover an item from a control by its index.
        /// </summary>
        private void RegistEventHandler()
        {
            //**********設定畫面****************
            // PT
            gridViewPT1.Columns.Clear();
            // These three locals are reused by both grid-building loops; each pass replaces them
            // with a fresh column, cell template or row.
            DataGridViewColumn Column;
            DataGridViewCell cell;
            DataGridViewRow rowN;

            // Ten unsortable text columns painted in the system Control colours, including when
            // selected, so a selected cell looks the same as an unselected one.
            for (short i = 0; i < 10; i++)
            {
                Column = new DataGridViewColumn();
                cell = new DataGridViewTextBoxCell();
                Column.HeaderText = "No.";
                Column.Name = "column" + i;
                Column.SortMode = DataGridViewColumnSortMode.NotSortable;
                Column.DefaultCellStyle.BackColor = SystemColors.Control;
                Column.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                Column.DefaultCellStyle.ForeColor = SystemColors.ControlText;
                Column.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                Column.Visible = true;
                Column.Width = 88;
                // Setting the grid width inside the loop gives the same result on every pass: 88 ×
                // 10 = 880 pixels, exactly ten columns wide.
                gridViewPT1.Width = Column.Width * 10;

                Column.CellTemplate = cell;
                gridViewPT1.Columns.Add(Column);
            }

            // Four rows of 27 pixels; the fixed height set after the loop is 4 × 27 = 108, so all
            // rows fit with no spare space.
            for (short i = 0; i < 4; i++)
            {
                rowN = new DataGridViewRow();

                gridViewPT1.Rows.Add(rowN);
                gridViewPT1.Rows[i].Height = 27;
            }

            gridViewPT1.Height = 108;


            // PID
            gridViewPIDBlock.Columns.Clear();

            // Same column setup as the PT grid, but 55 pixels wide, so this grid is 55 × 10 = 550
            // pixels wide.
            for (short i = 0; i < 10; i++)
            {
                Column = new DataGridViewColumn();
                cell = new DataGridViewTextBoxCell();
                Column.HeaderText = "No.";
                Column.Name = "column" + i;
                Column.SortMode = DataGridViewColumnSortMode.NotSortable;
                Column.DefaultCellStyle.BackColor = SystemColors.Control;
                Column.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                Column.DefaultCellStyle.ForeColor = SystemColors.ControlText;
                Column.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                Column.Visible = true;
                Column.Width = 55;
                gridViewPIDBlock.Width = Column.Width * 10;

                Column.CellTemplate = cell;
                gridViewPIDBlock.Columns.Add(Column);
            }

            // The bound is inclusive, so this adds five rows (0 to 4). At 25 pixels each that is 5
            // × 25 = 125, the height set below.
            for (int i = 0; i <= 4; i++)
            {
                rowN = new DataGridViewRow();

                gridViewPIDBlock.Rows.Add(rowN);
                gridViewPIDBlock.Rows[i].Height = 25;
            }

            gridViewPIDBlock.Height = 125;

            // Collects both grids so they share one set of handlers and the same font reset.
            lstDataGridViews = new List<DataGridView>();
            lstDataGridViews.Clear();
            lstDataGridViews.Add(gridViewPT1);
            lstDataGridViews.Add(gridViewPIDBlock);


            foreach (DataGridView DataGridViews in lstDataGridViews.ToList())
            {
                // A single click on a cell in either grid goes to gridViewPT1_CellDoubleClick,
                // because the handler is attached to CellClick despite its name.
                DataGridViews.CellClick += new DataGridViewCellEventHandler(this.gridViewPT1_CellDoubleClick);
                DataGridViews.CellMouseMove += new DataGridViewCellMouseEventHandler(lstDataGridViews_MouseMove);
                DataGridViews.CellMouseLeave += new DataGridViewCellEventHandler(lstDataGridViews_MouseLeave);

                // The three key handlers mark every key event handled, so any later grid handling
                // that checks the Handled flag skips the key.
                DataGridViews.KeyDown += (o, s) => lstDataGridViews_KeyDown(o, s);
                DataGridViews.KeyUp += (o, s) => lstDataGridViews_KeyUp(o, s);
                DataGridViews.KeyPress += (o, s) => lstDataGridViews_KeyPress(o, s);

                // Gives each grid a Regular copy of its current font as the base style that the
                // hover handlers compare against.
                Font font = new Font(DataGridViews.Font.Name, DataGridViews.Font.Size, FontStyle.Regular);
                DataGridViews.Font = font;
            }

            //**********設定畫面****************
            lstComboBoxs = new List<ComboBox>();
            // A single reserve ComboBox and a single reserve Label pad every slot first. Any index
            // not assigned below keeps pointing at these shared objects, so the lists never hold
            // null.
            ComboBoxReserve = new ComboBox();
            lstComboBoxs.Clear();
            lstLables = new List<Label>();
            LableReserve = new Label();
            lstLables.Clear();

            // 143 slots, so every EMLBL value used as an index below must be under 143, or the
            // list indexer throws ArgumentOutOfRangeException.
            for (int i = 0; i < 143; i++)
            {
                lstComboBoxs.Add(ComboBoxReserve);
                lstLables.Add(LableReserve);
            }

            //---   PT選項
            lstLables[(short)EMLBL._PT_ProgramName] = PT_lblRepeat;  //31
            // From here, each control is stored at the index of the item it edits. Label_Click
            // relies on that position, so moving a control to another index changes which item its
            // click edits.
            lstComboBoxs[(short)EMLBL._PT_ProgramNumber] = PT_cmbPTL; //32
            lstLables[(int)EMLBL._PT_Wait] = PT_Wait; //68
            lstComboBoxs[(int)EMLBL._PT_ProgramNameNumber] = PT_cmbPTN; //119

            lstLables[(int)EMLBL._PT_LevelValue1] = PT_EV1; //33
            lstLables[(int)EMLBL._PT_LevelValue1High] = PT_EV1High; //34
            lstLables[(int)EMLBL._PT_TimeStart1Off] = PT_TS1off; //35
            lstLables[(int)EMLBL._PT_TimeStart1On] = PT_TS1on; //36
            lstLables[(int)EMLBL._PT_LevelValue2] = PT_EV2; //37
            lstLables[(int)EMLBL._PT_LevelValue2High] = PT_EV2High; //38
            lstLables[(int)EMLBL._PT_TimeStart2Off] = PT_TS2off; //39
            lstLables[(int)EMLBL._PT_TimeStart2On] = PT_TS2on; //40
            lstLables[(int)EMLBL._PT_LevelValue3] = PT_EV3; //41
            lstLables[(int)EMLBL._PT_LevelValue3High] = PT_EV3High; //42
            lstLables[(int)EMLBL._PT_TimeStart3Off] = PT_TS3off; //43
            lstLables[(int)EMLBL._PT_TimeStart3On] = PT_TS3on; //44

            //---   ALARM選項
            lstComboBoxs[(int)EMLBL._AT_Alarm1Mode] = AT_cmbA1; //90
            // Alarm mode, action value and mask use combo boxes, while hysteresis and delay time
            // use labels. Only the labels open the setting dialog through Label_Click.
            lstComboBoxs[(int)EMLBL._AT_Alarm2Mode] = AT_cmbA2; //95
            lstComboBoxs[(int)EMLBL._AT_Alarm3Mode] = AT_cmbA3; //100

            lstComboBoxs[(int)EMLBL._AT_Alarm1ActValue] = AT_0SetA1; //91
            lstComboBoxs[(int)EMLBL._AT_Alarm2ActValue] = AT_0SetA2; //96
            lstComboBoxs[(int)EMLBL._AT_Alarm3ActValue] = AT_0SetA3; //101

            lstLables[(int)EMLBL._AT_Alarm1Hysteresis] = AT_HYSA1; //92
            lstLables[(int)EMLBL._AT_Alarm2Hysteresis] = AT_HYSA2; //97
            lstLables[(int)EMLBL._AT_Alarm3Hysteresis] = AT_HYSA3; //102

            lstLables[(int)EMLBL._AT_Alarm1DelayTime] = AT_DelayA1; //93
            lstLables[(int)EMLBL._AT_Alarm2DelayTime] = AT_DelayA2; //98
            lstLables[(int)EMLBL._AT_Alarm3DelayTime] = AT_DelayA3; //103

            lstComboBoxs[(int)EMLBL._AT_Alarm1Mask] = AT_cmbReiziA1; //94
            lstComboBoxs[(int)EMLBL._AT_Alarm2Mask] = AT_cmbReiziA2; //99
            lstComboBoxs[(int)EMLBL._AT_Alarm3Mask] = AT_cmbReiziA3; //104

            //---   環路控制
            lstLables[(int)EMLBL._AT_LoopBreakAlarm1Time] = AT_Hb1; //59
            // Loop-break settings are labels only, so each of them opens the numeric or time
            // dialog when clicked.
            lstLables[(int)EMLBL._AT_LoopBreakAlarm2Time] = AT_Hb2; //60
            lstLables[(int)EMLBL._AT_LoopBreakTimeSetting] = AT_LoopTime; //61
            lstLables[(int)EMLBL._AT_LoopBreakPV] = AT_LoopSpan; //62

            //---   INPUT選項
            lstComboBoxs[(int)EMLBL._AT_InputSelect] = AT_cmbInput; //86
            // The input group mixes both kinds: input select and digital filter are combo boxes,
            // and the scale, coefficient, bias and PV filter values are labels.
            lstLables[(int)EMLBL._AT_InputScaleHigh] = AT_SCLH; //87
            lstLables[(int)EMLBL._AT_InputScaleLow] = AT_SCLL; //88
            lstComboBoxs[(int)EMLBL._AT_InputDigitalFilter] = AT_DP; //89
            lstLables[(int)EMLBL._AT_m] = AT_SoCoef; //81
            lstLables[(int)EMLBL._AT_InputBias] = AT_So; //82
            lstLables[(int)EMLBL._AT_PVfilter] = AT_PVf; //83

            //OUT選項
            lstLables[(int)EMLBL._AT_Out1CycleTime] = AT_O1CYS; //47
            // Output 2 select and output operation are combo boxes. Every other output value in
            // this group is a label.
            lstLables[(int)EMLBL._AT_Out1Hys] = AT_O1HYS; //48
            lstLables[(int)EMLBL._AT_Out1CurrentOutputHighLimit] = AT_Out1High; //49
            lstLables[(int)EMLBL._AT_Out1CurrentOutputLowLimit] = AT_Out1Low; //50
            lstLables[(int)EMLBL._AT_Out1RateOfChange] = AT_Out1RateOfChange; //51
            lstLables[(int)EMLBL._AT_Out2CycleTime] = AT_O2CYS; //53
            lstComboBoxs[(int)EMLBL._AT_Out2Select] = AT_cmbO2Select; //52
            lstLables[(int)EMLBL._AT_Out2Hys] = AT_O2HYS; //54
            lstLables[(int)EMLBL._AT_Out2CurrentOutputHighLimit] = AT_Out2High; //55
            lstLables[(int)EMLBL._AT_Out2CurrentOutputLowLimit] = AT_Out2Low; //56
            lstLables[(int)EMLBL._AT_OutOverlap] = AT_Overlap; //57
            lstComboBoxs[(int)EMLBL._AT_OutOperation] = AT_cmbDirect; //58

            //TRANSMISSION選項
            lstComboBoxs[(int)EMLBL._AT_TransSelect] = AT_cmbTransfer; //107
            // Transmission select is a combo box, and its high and low limits are labels.
            lstLables[(int)EMLBL._AT_TransHigh] = AT_TransH; //108
            lstLables[(int)EMLBL._AT_TransLow] = AT_TransL; //109

            //OTHER選項
            lstComboBoxs[(int)EMLBL._AT_LockSetting] = AT_cmbLOCK; //79
            // In the remaining group, lock, DI modes, pattern cycle, power-off memory, resolution,
            // PV/SV display and abnormal handling are combo boxes. The time and bias values are
            // labels.
            lstComboBoxs[(int)EMLBL._AT_LockMode] = AT_cmbUnlockItem; //80
            lstLables[(int)EMLBL._AT_ResponseDelayTotal] = AT_ResponseDelayTime; //84
            lstLables[(int)EMLBL._AT_SVTCbiasV] = AT_SVTCbias; //85
            lstComboBoxs[(int)EMLBL._AT_DI1Mode] = AT_cmbDI1Item; //105
            lstComboBoxs[(int)EMLBL._AT_DI2Mode] = AT_cmbDI2Item; //106
            lstLables[(int)EMLBL._AT_PatternMinutes] = AT_TempStart; //112
            lstComboBoxs[(int)EMLBL._AT_PatternCycleMode] = AT_cmbSeigyo; //113
            lstComboBoxs[(int)EMLBL._AT_PowerOffMemory] = AT_cmbPowerOff; //111
            lstComboBoxs[(int)EMLBL._AT_Resolution] = AT_cmbTTani; //110
            lstLables[(int)EMLBL._AT_PatterntimeMinutes] = AT_PatternEndTime; //114
            lstLables[(int)EMLBL._AT_DigitalDisplayTime] = AT_DisTime; //117
            lstComboBoxs[(int)EMLBL._AT_PV_SVDisplay] = AT_cmbErrorDis; //118
            lstLables[(int)EMLBL._AT_VTCtime] = AT_lblATb; //115 
            lstComboBoxs[(int)EMLBL._AT_Abnormals] = AT_cmbAbnormal; //116


            // Handlers are attached to every slot, so the shared reserve combo box gets one
            // subscription for each slot left unassigned.
            foreach (ComboBox ComboBox in lstComboBoxs.ToList())
            {
                // A change of selection is routed to cmbBox_TextChanged, and KeyDown and KeyUp
                // share one handler.
                ComboBox.SelectedIndexChanged += new EventHandler(this.cmbBox_TextChanged);
                ComboBox.KeyDown += new KeyEventHandler(this.cmbBox_KeyDownUp);
                ComboBox.KeyUp += new KeyEventHandler(this.cmbBox_KeyDownUp);
                ComboBox.KeyPress += new KeyPressEventHandler(this.cmbBox_KeyPress);
            }

            foreach (Label Lable in lstLables.ToList())
            {
                // A click opens the setting dialog through Label_Click, and moving over or leaving
                // a label toggles its bold font.
                Lable.Click += new EventHandler(Label_Click);
                Lable.MouseMove += new MouseEventHandler(lstLables_MouseMove);
                Lable.MouseLeave += new EventHandler(lstLables_MouseLeave);
            }

            // ToolTip名稱
            lstStringName = new List<string>();
            // Parallel to lstLables: position i holds the display name for item i, and indexes
            // that are never assigned stay null.
            lstStringName.Clear();

            for (int i = 0; i < 143; i++)
            {
                lstStringName.Add(null);
            }

            // Each entry copies the caption's Text at this moment. A later change to a caption
            // label does not update the stored string.
            lstStringName[(int)EMLBL._PT_Wait] = PT_WaitName.Text;
            lstStringName[(int)EMLBL._AT_Alarm1Mode] = AT_cmbA1Name.Text;
            lstStringName[(int)EMLBL._AT_Alarm2Mode] = AT_cmbA2Name.Text;
            lstStringName[(int)EMLBL._AT_Alarm3Mode] = AT_cmbA3Name.Text;
            lstStringName[(int)EMLBL._AT_Alarm1ActValue] = AT_0SetA1Name.Text;
            lstStringName[(int)EMLBL._AT_Alarm2ActValue] = AT_0SetA2Name.Text;
            lstStringName[(int)EMLBL._AT_Alarm3ActValue] = AT_0SetA3Name.Text;
            lstStringName[(int)EMLBL._AT_Alarm1Hysteresis] = AT_HYSA1Name.Text;
            lstStringName[(int)EMLBL._AT_Alarm2Hysteresis] = AT_HYSA2Name.Text;
            lstStringName[(int)EMLBL._AT_Alarm3Hysteresis] = AT_HYSA3Name.Text;

            lstStringName[(int)EMLBL._PT_LevelValue1] = PT_EV1Name.Text;
            lstStringName[(int)EMLBL._PT_LevelValue1High] = PT_EV1HighName.Text;
            lstStringName[(int)EMLBL._PT_TimeStart1Off] = PT_TS1offName.Text;
            lstStringName[(int)EMLBL._PT_TimeStart1On] = PT_TS1onName.Text;
            lstStringName[(int)EMLBL._PT_LevelValue2] = PT_EV2Name.Text;
            lstStringName[(int)EMLBL._PT_LevelValue2High] = PT_EV2HighName.Text;
            lstStringName[(int)EMLBL._PT_TimeStart2Off] = PT_TS2offName.Text;
            lstStringName[(int)EMLBL._PT_TimeStart2On] = PT_TS2onName.Text;
            lstStringName[(int)EMLBL._PT_LevelValue3] = PT_EV3Name.Text;
            lstStringName[(int)EMLBL._PT_LevelValue3High] = PT_EV3HighName.Text;
            lstStringName[(int)EMLBL._PT_TimeStart3Off] = PT_TS3offName.Text;
            lstStringName[(int)EMLBL._PT_TimeStart3On] = PT_TS3onName.Text;

            lstStringName[(int)EMLBL._AT_Alarm1DelayTime] = AT_DelayA1Name.Text;
            lstStringName[(int)EMLBL._AT_Alarm2DelayTime] = AT_DelayA2Name.Text;
            lstStringName[(int)EMLBL._AT_Alarm3DelayTime] = AT_DelayA3Name.Text;
            lstStringName[(int)EMLBL._AT_Alarm1Mask] = AT_cmbReiziA1Name.Text;
            lstStringName[(int)EMLBL._AT_Alarm2Mask] = AT_cmbReiziA2Name.Text;
            lstStringName[(int)EMLBL._AT_Alarm3Mask] = AT_cmbReiziA3Name.Text;

            lstStringName[(int)EMLBL._AT_LoopBreakAlarm1Time] = AT_Hb1Name.Text;
            lstStringName[(int)EMLBL._AT_LoopBreakAlarm2Time] = AT_Hb2Name.Text;
            lstStringName[(int)EMLBL._AT_LoopBreakTimeSetting] = AT_LoopTimeName.Text;
            lstStringName[(int)EMLBL._AT_LoopBreakPV] = AT_LoopSpanName.Text;

            lstStringName[(int)EMLBL._AT_InputSelect] = AT_cmbInputName.Text;
            lstStringName[(int)EMLBL._AT_InputScaleHigh] = AT_SCLHName.Text;
            lstStringName[(int)EMLBL._AT_InputScaleLow] = AT_SCLLName.Text;
            lstStringName[(int)EMLBL._AT_InputDigitalFilter] = AT_DPName.Text;
            lstStringName[(int)EMLBL._AT_m] = AT_SoCoefName.Text;
            lstStringName[(int)EMLBL._AT_InputBias] = AT_SoName.Text;
            lstStringName[(int)EMLBL._AT_PVfilter] = AT_PVfName.Text;

            lstStringName[(int)EMLBL._AT_Out1CycleTime] = AT_O1CYSName.Text;
            lstStringName[(int)EMLBL._AT_Out1Hys] = AT_O1HYSName.Text;
            lstStringName[(int)EMLBL._AT_Out1CurrentOutputHighLimit] = AT_Out1HighName.Text;
            lstStringName[(int)EMLBL._AT_Out1CurrentOutputLowLimit] = AT_Out1LowName.Text;
            lstStringName[(int)EMLBL._AT_Out2CycleTime] = AT_O2CYSName.Text;
            lstStringName[(int)EMLBL._AT_Out2Select] = AT_cmbO2SelectName.Text;
            lstStringName[(int)EMLBL._AT_Out2Hys] = AT_O2HYSName.Text;
            lstStringName[(int)EMLBL._AT_Out2CurrentOutputHighLimit] = AT_Out2HighName.Text;
            lstStringName[(int)EMLBL._AT_Out2CurrentOutputLowLimit] = AT_Out2LowName.Text;
            lstStringName[(int)EMLBL._AT_Out1RateOfChange] = AT_Out1RateOfChangeName.Text;
            lstStringName[(int)EMLBL._AT_OutOverlap] = AT_OverlapName.Text;
            lstStringName[(int)EMLBL._AT_OutOperation] = AT_cmbDirectName.Text;

            lstStringName[(int)EMLBL._AT_TransSelect] = AT_cmbTransferName.Text;
            lstStringName[(int)EMLBL._AT_TransHigh] = AT_TransHName.Text;
            lstStringName[(int)EMLBL._AT_TransLow] = AT_TransLName.Text;

            lstStringName[(int)EMLBL._AT_LockSetting] = AT_cmbLOCKName.Text;
            lstStringName[(int)EMLBL._AT_LockMode] = AT_cmbUnlockItemName.Text;
            lstStringName[(int)EMLBL._AT_ResponseDelayTotal] = AT_ResponseDelayTimeName.Text;
            lstStringName[(int)EMLBL._AT_SVTCbiasV] = AT_SVTCbiasName.Text;
            lstStringName[(int)EMLBL._AT_DI1Mode] = AT_cmbDI1ItemName.Text;
            lstStringName[(int)EMLBL._AT_DI2Mode] = AT_cmbDI2ItemName.Text;
            lstStringName[(int)EMLBL._AT_PatternMinutes] = AT_TempStartName.Text;
            lstStringName[(int)EMLBL._AT_PatternCycleMode] = AT_cmbSeigyoName.Text;
            lstStringName[(int)EMLBL._AT_PowerOffMemory] = AT_cmbPowerOffName.Text;
            lstStringName[(int)EMLBL._AT_Resolution] = AT_cmbTTaniName.Text;
            lstStringName[(int)EMLBL._AT_PatterntimeMinutes] = AT_PatternEndTimeName.Text;
            lstStringName[(int)EMLBL._AT_PV_SVDisplay] = AT_cmbErrorDisName.Text;            
            lstStringName[(int)EMLBL._AT_VTCtime] = AT_lblATbName.Text;
            lstStringName[(int)EMLBL._AT_Abnormals] = AT_cmbAbnormalName.Text;
            lstStringName[(int)EMLBL._AT_DigitalDisplayTime] = AT_DisTimeName.Text;

            // The BL_ PID entries get names and caption labels here but no lstLables entry, so
            // they cannot be opened through Label_Click.
            lstStringName[(int)EMLBL._BL_PIDPName] = BL_PIDPName.Text;
            lstStringName[(int)EMLBL._BL_PIDIName] = BL_PIDIName.Text;
            lstStringName[(int)EMLBL._BL_PIDDName] = BL_PIDDName.Text;
            lstStringName[(int)EMLBL._BL_PIDARWName] = BL_PIDARWName.Text;
            lstStringName[(int)EMLBL._BL_PIDPbName] = BL_PIDPbName.Text;


            // L名稱
            lstLablesName = new List<Label>();
            // Maps each item index to its caption Label object rather than to its text, so code
            // reading it sees the caption as it is at that time. Unassigned slots point at the
            // shared reserve label.
            lstLablesName.Clear();

            for (int i = 0; i < 143; i++)
            {
                lstLablesName.Add(LableReserve);
            }


            // The combo box stored at this index in lstComboBoxs is paired here with the
            // pattern-name caption label.
            lstLablesName[(int)EMLBL._PT_ProgramNameNumber] = PT_lblPatternName;
            lstLablesName[(int)EMLBL._PT_Wait] = PT_WaitName;
            lstLablesName[(int)EMLBL._AT_Alarm1Mode] = AT_cmbA1Name;
            lstLablesName[(int)EMLBL._AT_Alarm2Mode] = AT_cmbA2Name;
            lstLablesName[(int)EMLBL._AT_Alarm3Mode] = AT_cmbA3Name;
            lstLablesName[(int)EMLBL._AT_Alarm1ActValue] = AT_0SetA1Name;
            lstLablesName[(int)EMLBL._AT_Alarm2ActValue] = AT_0SetA2Name;
            lstLablesName[(int)EMLBL._AT_Alarm3ActValue] = AT_0SetA3Name;
            lstLablesName[(int)EMLBL._AT_Alarm1Hysteresis] = AT_HYSA1Name;
            lstLablesName[(int)EMLBL._AT_Alarm2Hysteresis] = AT_HYSA2Name;
            lstLablesName[(int)EMLBL._AT_Alarm3Hysteresis] = AT_HYSA3Name;
            lstLablesName[(int)EMLBL._AT_Alarm1DelayTime] = AT_DelayA1Name;
            lstLablesName[(int)EMLBL._AT_Alarm2DelayTime] = AT_DelayA2Name;
            lstLablesName[(int)EMLBL._AT_Alarm3DelayTime] = AT_DelayA3Name;
            lstLablesName[(int)EMLBL._AT_Alarm1Mask] = AT_cmbReiziA1Name;
            lstLablesName[(int)EMLBL._AT_Alarm2Mask] = AT_cmbReiziA2Name;
            lstLablesName[(int)EMLBL._AT_Alarm3Mask] = AT_cmbReiziA3Name;

            lstLablesName[(int)EMLBL._PT_LevelValue1] = PT_EV1Name;
            lstLablesName[(int)EMLBL._PT_LevelValue1High] = PT_EV1HighName;
            lstLablesName[(int)EMLBL._PT_TimeStart1Off] = PT_TS1offName;
            lstLablesName[(int)EMLBL._PT_TimeStart1On] = PT_TS1onName;
            lstLablesName[(int)EMLBL._PT_LevelValue2] = PT_EV2Name;
            lstLablesName[(int)EMLBL._PT_LevelValue2High] = PT_EV2HighName;
            lstLablesName[(int)EMLBL._PT_TimeStart2Off] = PT_TS2offName;
            lstLablesName[(int)EMLBL._PT_TimeStart2On] = PT_TS2onName;
            lstLablesName[(int)EMLBL._PT_LevelValue3] = PT_EV3Name;
            lstLablesName[(int)EMLBL._PT_LevelValue3High] = PT_EV3HighName;
            lstLablesName[(int)EMLBL._PT_TimeStart3Off] = PT_TS3offName;
            lstLablesName[(int)EMLBL._PT_TimeStart3On] = PT_TS3onName;

            lstLablesName[(int)EMLBL._AT_LoopBreakAlarm1Time] = AT_Hb1Name;
            lstLablesName[(int)EMLBL._AT_LoopBreakAlarm2Time] = AT_Hb2Name;
            lstLablesName[(int)EMLBL._AT_LoopBreakTimeSetting] = AT_LoopTimeName;
            lstLablesName[(int)EMLBL._AT_LoopBreakPV] = AT_LoopSpanName;

            lstLablesName[(int)EMLBL._AT_m] = AT_SoCoefName;
            lstLablesName[(int)EMLBL._AT_InputBias] = AT_SoName;
            lstLablesName[(int)EMLBL._AT_PVfilter] = AT_PVfName;
            lstLablesName[(int)EMLBL._AT_InputSelect] = AT_cmbInputName;
            lstLablesName[(int)EMLBL._AT_InputScaleHigh] = AT_SCLHName;
            lstLablesName[(int)EMLBL._AT_InputScaleLow] = AT_SCLLName;
            lstLablesName[(int)EMLBL._AT_InputDigitalFilter] = AT_DPName;

            lstLablesName[(int)EMLBL._AT_Out1CycleTime] = AT_O1CYSName;
            lstLablesName[(int)EMLBL._AT_Out1Hys] = AT_O1HYSName;
            lstLablesName[(int)EMLBL._AT_Out1CurrentOutputHighLimit] = AT_Out1HighName;
            lstLablesName[(int)EMLBL._AT_Out1CurrentOutputLowLimit] = AT_Out1LowName;
            lstLablesName[(int)EMLBL._AT_Out1RateOfChange] = AT_Out1RateOfChangeName;
            lstLablesName[(int)EMLBL._AT_Out2Select] = AT_cmbO2SelectName;
            lstLablesName[(int)EMLBL._AT_Out2CycleTime] = AT_O2CYSName;
            lstLablesName[(int)EMLBL._AT_Out2Hys] = AT_O2HYSName;
            lstLablesName[(int)EMLBL._AT_Out2CurrentOutputHighLimit] = AT_Out2HighName;
            lstLablesName[(int)EMLBL._AT_Out2CurrentOutputLowLimit] = AT_Out2LowName;
            lstLablesName[(int)EMLBL._AT_OutOverlap] = AT_OverlapName;
            lstLablesName[(int)EMLBL._AT_OutOperation] = AT_cmbDirectName;

            lstLablesName[(int)EMLBL._AT_TransSelect] = AT_cmbTransferName;
            lstLablesName[(int)EMLBL._AT_TransHigh] = AT_TransHName;
            lstLablesName[(int)EMLBL._AT_TransLow] = AT_TransLName;

            lstLablesName[(int)EMLBL._AT_LockSetting] = AT_cmbLOCKName;
            lstLablesName[(int)EMLBL._AT_LockMode] = AT_cmbUnlockItemName;
            lstLablesName[(int)EMLBL._AT_ResponseDelayTotal] = AT_ResponseDelayTimeName;
            lstLablesName[(int)EMLBL._AT_SVTCbiasV] = AT_SVTCbiasName;
            lstLablesName[(int)EMLBL._AT_PatternMinutes] = AT_TempStartName;
            lstLablesName[(int)EMLBL._AT_PatternCycleMode] = AT_cmbSeigyoName;
            lstLablesName[(int)EMLBL._AT_PowerOffMemory] = AT_cmbPowerOffName;
            lstLablesName[(int)EMLBL._AT_Resolution] = AT_cmbTTaniName;
            lstLablesName[(int)EMLBL._AT_PatterntimeMinutes] = AT_PatternEndTimeName;
            lstLablesName[(int)EMLBL._AT_DigitalDisplayTime] = AT_DisTimeName;
            lstLablesName[(int)EMLBL._AT_PV_SVDisplay] = AT_cmbErrorDisName;
            lstLablesName[(int)EMLBL._AT_DI1Mode] = AT_cmbDI1ItemName;
            lstLablesName[(int)EMLBL._AT_DI2Mode] = AT_cmbDI2ItemName;
            lstLablesName[(int)EMLBL._AT_VTCtime] = AT_lblATbName;
            lstLablesName[(int)EMLBL._AT_Abnormals] = AT_cmbAbnormalName;
            
            lstLablesName[(int)EMLBL._BL_PIDPName] = BL_PIDPName;
            lstLablesName[(int)EMLBL._BL_PIDIName] = BL_PIDIName;
            lstLablesName[(int)EMLBL._BL_PIDDName] = BL_PIDDName;
            lstLablesName[(int)EMLBL._BL_PIDARWName] = BL_PIDARWName;
            lstLablesName[(int)EMLBL._BL_PIDPbName] = BL_PIDPbName;

            
            // The order of these five buttons must match the order of the image lists below, since
            // button i takes image i.
            lstDisplay1Buttons = new List<Button>();
            lstDisplay1Buttons.Clear();
            lstDisplay1Buttons.Add(btnAlarmDisplay);
            lstDisplay1Buttons.Add(btnInputDisplay);
            lstDisplay1Buttons.Add(btnOUTDisplay);
            lstDisplay1Buttons.Add(btnTransDisplay);
            lstDisplay1Buttons.Add(btnOtherDisplay);

            lstDisplay2Buttons = new List<Button>();
            lstDisplay2Buttons.Clear();
            // The second button group has a single member, the PID block button, with one image in
            // each matching list.
            lstDisplay2Buttons.Add(btnPIDBlockDisplay);


            // Hover (Move) images for group 1 are loaded from the Image folder under the
            // application's startup path. A missing or unreadable file makes the Bitmap
            // constructor throw, and the rest of this setup is skipped.
            lstDisplay1MoveImage = new List<Image>();
            string imageFile = Path.Combine(Application.StartupPath, @"Image", "AlarmGIF.gif");
            lstDisplay1MoveImage.Add(new Bitmap(imageFile));
            imageFile = Path.Combine(Application.StartupPath, @"Image", "InputGIF.gif");
            lstDisplay1MoveImage.Add(new Bitmap(imageFile));
            imageFile = Path.Combine(Application.StartupPath, @"Image", "outputGIF.gif");
            lstDisplay1MoveImage.Add(new Bitmap(imageFile));
            imageFile = Path.Combine(Application.StartupPath, @"Image", "transmissionGIF.gif");
            lstDisplay1MoveImage.Add(new Bitmap(imageFile));
            imageFile = Path.Combine(Application.StartupPath, @"Image", "OtherGIF.gif");
            lstDisplay1MoveImage.Add(new Bitmap(imageFile));

            // Images shown when the pointer is not over a button, in the same Alarm, Input,
            // Output, Transmission, Other order as lstDisplay1Buttons.
            lstDisplay1LeaveImage = new List<Image>();
            imageFile = Path.Combine(Application.StartupPath, @"Image", "AlarmPNG.png");
            lstDisplay1LeaveImage.Add(new Bitmap(imageFile));
            imageFile = Path.Combine(Application.StartupPath, @"Image", "InputPNG.png");
            lstDisplay1LeaveImage.Add(new Bitmap(imageFile));
            imageFile = Path.Combine(Application.StartupPath, @"Image", "outputPNG.png");
            lstDisplay1LeaveImage.Add(new Bitmap(imageFile));
            imageFile = Path.Combine(Application.StartupPath, @"Image", "transmissionPNG.png");
            lstDisplay1LeaveImage.Add(new Bitmap(imageFile));
            imageFile = Path.Combine(Application.StartupPath, @"Image", "OtherPNG.png");
            lstDisplay1LeaveImage.Add(new Bitmap(imageFile));


            // The single hover image for the PID button.
            lstDisplay2MoveImage = new List<Image>();
            imageFile = Path.Combine(Application.StartupPath, @"Image", "pidGIF.gif");
            lstDisplay2MoveImage.Add(new Bitmap(imageFile));

            // The single resting image for the PID button, shown from the start.
            lstDisplay2LeaveImage = new List<Image>();
            imageFile = Path.Combine(Application.StartupPath, @"Image", "pidPNG.png");
            lstDisplay2LeaveImage.Add(new Bitmap(imageFile));

            foreach (Button Buttons in lstDisplay1Buttons.ToList())
            {
                // Each group-1 button shares the same click and hover handlers, which can use the
                // button's list index to pick its image and panel.
                Buttons.Click += new EventHandler(lstDisplay1Buttons_Click);
                Buttons.MouseMove += new MouseEventHandler(lstDisplay1Buttons_MouseMove);
                Buttons.MouseLeave += new EventHandler(lstDisplay1Buttons_MouseLeave);
                Buttons.TextImageRelation = TextImageRelation.ImageBeforeText;
            }

            // Starts every button with its resting image. This indexes the image list by button
            // position, so the two lists need at least equal length.
            for (int i = 0; i < lstDisplay1Buttons.Count; i++)
            {
                lstDisplay1Buttons[i].Image = lstDisplay1LeaveImage[i];
            }

            foreach (Button Buttons in lstDisplay2Buttons.ToList())
            {
                Buttons.Click += new EventHandler(lstDisplay2Buttons_Click);
                Buttons.MouseMove += new MouseEventHandler(lstDisplay2Buttons_MouseMove);
                Buttons.MouseLeave += new EventHandler(lstDisplay2Buttons_MouseLeave);
                Buttons.TextImageRelation = TextImageRelation.ImageBeforeText;
            }

            for (int i = 0; i < lstDisplay2Buttons.Count; i++)
            {
                lstDisplay2Buttons[i].Image = lstDisplay2LeaveImage[i];
            }

            // Index 0 selects the Alarm button. It gets the light cyan highlight and all other
            // buttons get a transparent background.
            DisplayFlag1 = 0;

            for (int i = 0; i < lstDisplay1Buttons.Count; i++)
            {
                lstDisplay1Buttons[i].BackColor = Color.Transparent;
            }

            lstDisplay1Buttons[DisplayFlag1].BackColor = Color.FromArgb(200, 255, 255);


            // Only the Alarm settings panel starts visible, matching DisplayFlag1 = 0 above.
            grbAlarmSet.Visible = true;
            grbInputSet.Visible = false;
            grbOutSet.Visible = false;
            grbTransSet.Visible = false;
            grbOtherSet.Visible = false;

            // The same highlight scheme for group 2, where index 0 is the only button, the PID
            // block button.
            DisplayFlag2 = 0;
            for (int i = 0; i < lstDisplay2Buttons.Count; i++)
            {
                lstDisplay2Buttons[i].BackColor = Color.Transparent;
            }

            lstDisplay2Buttons[DisplayFlag2].BackColor = Color.FromArgb(200, 255, 255);


            // The PID block panel is shown from the start because it is the only panel in its
            // group.
            grbPIDBlockSet.Visible = true;

        }

        /// <summary>
        /// On every timer tick, the pattern tab and the menu strip follow _task.SubDispEnable, and
        /// then the whole screen is redrawn.
        /// </summary>
        private void tmRefresh_Tick(object sender, EventArgs e)
        {
            tabPattern.Enabled = _task.SubDispEnable;

            MenuStrip1.Enabled = _task.SubDispEnable;
            RefreshScreen();
        }
        /// <summary>
        /// Switches the hovered label to a bold copy of its font, creating a new Font on each
        /// MouseMove event. lstLables_MouseLeave reverses this.
        /// </summary>
        private void lstLables_MouseMove(object sender, MouseEventArgs e)
        {
            Label testSender = sender as Label;
            if (testSender == null) return;

            int nlblIndex = lstLables.IndexOf(testSender);

            Font font = new Font(testSender.Font.Name, testSender.Font.Size, FontStyle.Bold);
            testSender.Font = font;
        }
        /// <summary>
        /// Puts the label's font back to Regular when the pointer leaves, undoing
        /// lstLables_MouseMove.
        /// </summary>
        private void lstLables_MouseLeave(object sender, EventArgs e)
        {
            Label testSender = sender as Label;
            if (testSender == null) return;

            int nlblIndex = lstLables.IndexOf(testSender);

            Font font = new Font(testSender.Font.Name, testSender.Font.Size, FontStyle.Regular);
            testSender.Font = font;
        }
        /// <summary>
        /// Header cells report -1 for the row or column index, so they are skipped. Otherwise the
        /// hovered cell gets a bold per-cell font based on the grid's default cell font.
        /// </summary>
        private void lstDataGridViews_MouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView testSender = sender as DataGridView;
            if (testSender == null) return;
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            Font font = new Font(testSender.DefaultCellStyle.Font.Name, testSender.DefaultCellStyle.Font.Size, FontStyle.Bold);
            testSender[e.ColumnIndex, e.RowIndex].Style.Font = font;
        }
        /// <summary>
        /// Resets the cell the pointer just left to a Regular per-cell font. Header cells are
        /// skipped by the same negative-index check used on mouse move.
        /// </summary>
        private void lstDataGridViews_MouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView testSender = sender as DataGridView;
            if (testSender == null) return;

            int nIndex = lstDataGridViews.IndexOf(testSender);
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            Font font = new Font(testSender.DefaultCellStyle.Font.Name, testSender.DefaultCellStyle.Font.Size, FontStyle.Regular);
            testSender[e.ColumnIndex, e.RowIndex].Style.Font = font;
        }
        /// <summary>
        /// The three key handlers attached to both grids; each marks its event handled and does
        /// nothing else.
        /// </summary>
        private void lstDataGridViews_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }
        private void lstDataGridViews_KeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }
        private void lstDataGridViews_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }
        /// <summary>
        /// Opens formSettingDisp to edit the item behind the clicked label. The working data in
        /// _task.DataRD is refreshed before the dialog opens and rolled back if the user cancels.
        /// </summary>
        private void Label_Click(object sender, EventArgs e)
        {
            string key = string.Empty;
            ushort nCom;
            // An equipment number of zero or below is replaced by 1, so the prohibition check and
            // the dialog always get a positive number.
            int eqno = _task.OCK.SubSelectEqNo;
            int nSetPatternNo = _task.SetPatternNo;

            if (eqno <= 0)
                eqno = 1;

            // When the current data source is _PCB1File and ATProhibition reports true for this
            // equipment, the click is ignored and nothing is copied.
            if (_task.RDFStat == ERDFs._PCB1File && _task.ATProhibition(eqno, false))
            {
                return;
            }


            Label testSende = sender as Label;
            if (testSende == null) return;

            // The label's position in lstLables is the EMLBL item code. For example, a label
            // stored at index (int)EMLBL._AT_Alarm1DelayTime produces that value as nCom.
            nCom = (ushort)lstLables.IndexOf(testSende);

            // The check flag stays true while the dialog is open and is cleared on both exit paths
            // below.
            _task.SubDispUpdateReqCheck = true;
            // Takes a backup of all RD items into DataTemporary; the same call with the arguments
            // swapped restores them on Cancel.
            _task.DictionaryCopy(_task.DataRD, _task.DataTemporary, _task.GetItemList(EListType._AllRD));

            ERDFs eRDF = _task.RDFStat;
            // Reloads DataRD from the dictionary for the current data source. For _PCB1File, or
            // any source not listed, DataRD keeps its existing contents.
            if (eRDF == ERDFs._CopyData)
                _task.DictionaryCopy(_task.DataCopy, _task.DataRD, _task.GetItemList(EListType._AllRD));
            else if (eRDF == ERDFs._ReadFile)
                _task.DictionaryCopy(_task.DataRead, _task.DataRD, _task.GetItemList(EListType._AllRD));
            else if (eRDF == ERDFs._ScreenSettingValue)
                _task.DictionaryCopy(_task.DataScreenSetting, _task.DataRD, _task.GetItemList(EListType._AllRD));
            else if (eRDF == ERDFs._NoneFile)
                _task.DictionaryCopy(_task.DataDefaut, _task.DataRD, _task.GetItemList(EListType._AllRD));

            // Runs after the reload, so the dialog opens on parameters that have already been
            // checked.
            _task.ParaCheck();


            formSettingDisp frm = new formSettingDisp(_task);


            // Only the six pattern time-start items and the digital display time open the dialog
            // in TIME mode; every other item uses VALUE mode.
            if (nCom == (int)EMLBL._PT_TimeStart1On || nCom == (int)EMLBL._PT_TimeStart1Off
                || nCom == (int)EMLBL._PT_TimeStart2On || nCom == (int)EMLBL._PT_TimeStart2Off
                || nCom == (int)EMLBL._PT_TimeStart3On || nCom == (int)EMLBL._PT_TimeStart3Off
                || nCom == (int)EMLBL._AT_DigitalDisplayTime)
            {
                frm.DispMode = formSettingDisp.EDispMode.TIME;
            }
            else
            {
                frm.DispMode = formSettingDisp.EDispMode.VALUE;
            }

            frm.EqNo = eqno;
            frm.nCom = nCom;


            // Pattern items are stored once per pattern, so their key uses the zero-based pattern
            // number. For example, SetPatternNo 3 gives key GetDicKey(nCom, 2) and hundredsDigit
            // 2. All other items use pattern slot 0.
            switch (nCom)
            {
                // PT
                case (int)EMLBL._PT_ProgramName:
                case (int)EMLBL._PT_LevelValue1:
                case (int)EMLBL._PT_LevelValue1High:
                case (int)EMLBL._PT_TimeStart1On:
                case (int)EMLBL._PT_TimeStart1Off:
                case (int)EMLBL._PT_LevelValue2:
                case (int)EMLBL._PT_LevelValue2High:
                case (int)EMLBL._PT_TimeStart2On:
                case (int)EMLBL._PT_TimeStart2Off:
                case (int)EMLBL._PT_LevelValue3:
                case (int)EMLBL._PT_LevelValue3High:
                case (int)EMLBL._PT_TimeStart3On:
                case (int)EMLBL._PT_TimeStart3Off:
                case (int)EMLBL._PT_Wait:
                    key = Common.GetDicKey(nCom, nSetPatternNo - 1);
                    frm.hundredsDigit = (ushort)(nSetPatternNo - 1);
                    break;
                // AT
                default:
                    key = Common.GetDicKey(nCom, 0);
                    frm.hundredsDigit = 0;
                    break;
            }

            // The tens digit is always 0 for items opened from a label.
            frm.tensDigit = 0;

            // The dialog starts from the value just reloaded into DataRD, not from the value shown
            // on the label.
            frm.CurrentValue = _task.DataRD[key];



            // Modal with this form as owner, so the rest of this method runs only after the dialog
            // closes.
            DialogResult nReturn = frm.ShowDialog(this);

            // Cancel copies the backup back into DataRD, checks the parameters again and clears
            // the check flag without raising an update request.
            if (nReturn == DialogResult.Cancel)
            {
                //要回復舊數值
                _task.DictionaryCopy(_task.DataTemporary, _task.DataRD, _task.GetItemList(EListType._AllRD));

                _task.ParaCheck();
                _task.SubDispUpdateReqCheck = false;
                return;

            }

            // Any result other than Cancel keeps the edited DataRD and sets SubDispUpdateReq, so
            // the change is picked up as a pending update.
            _task.SubDispUpdateReqCheck = false;
            _task.SubDispUpdateReq = true;
        }

    }
}
