/*
 * Fills and sizes the per-channel grid of the Graph control, sets up the chart time, chart and
 * cursor settings panels, and appends measurement rows to daily CSV log files. Every part reads
 * the shared MyGraphSystemInfor.MySystemParamater, and several steps write corrected values back
 * into it, such as a device, channel, sample time or chart mode that the lists could not show.
 * Logging runs in a fixed order: WriteLogData picks the day's file path and whether it already
 * exists, LoggingProc writes the two header rows only for a new file, and LogWriteData then
 * appends one data row while updating running minimum, maximum and average figures.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace GarlaVo
{
    public partial class Graph : UserControl
    {
        /// <summary>
        /// Sets each column's width in pixels by one of three schemes chosen by DgvWitdhDispMode.
        /// Mode 1 splits the space evenly among the visible columns and then widens some of them.
        /// Mode 2 uses stored per-mille shares of the control width. Any other value uses a fixed
        /// weight table. Any exception is written to the console, and the widths set before it stay
        /// as they are.
        /// </summary>
        private void ResizeGgvColumns()
        {
            try {
            double m_dbl1;
            int e_width;

            // Usable width starts as the grid width less the row header; the vertical scroll bar
            // width is taken off below.
            e_width = DataGridView1.Width - DataGridView1.RowHeadersWidth;
            // The bar width is subtracted at most once. It is subtracted only when the grid owns a
            // VScrollBar child and its ScrollBars setting allows vertical scrolling; whether the
            // bar is currently visible is not checked.
            foreach (VScrollBar vsb in DataGridView1.Controls.OfType<VScrollBar>())
            {
                ScrollBars sbar = DataGridView1.ScrollBars;
                if ((sbar == ScrollBars.Vertical) || (sbar == ScrollBars.Both))
                {
                    e_width -= SystemInformation.VerticalScrollBarWidth;
                    break;
                }
            }

            switch (DgvWitdhDispMode)
            {
                case (1):
                    {
                        int visbleColmnCount = 0;
                        for (int i = 0; i < DataGridView1.Columns.Count; i++)
                        {
                            if (DataGridView1.Columns[i].Visible)
                            {
                                visbleColmnCount++;
                            }
                        }

                        // Every column, visible or hidden, gets the equal share; e.g. 1100 px with
                        // 11 visible columns gives 100 px each.
                        for (int i = 0; i < DataGridView1.Columns.Count; i++)
                        {
                            DataGridView1.Columns[i].Width = e_width / visbleColmnCount;
                        }

                        // Further adjustments depend on the column count. AVERAGE_VALUE grows by
                        // 1.35 when there are more than 10 columns, so 100 px becomes 135. The
                        // device, channel list and channel text columns double once the grid has
                        // enough columns to hold them. After these steps the total can exceed the
                        // usable width.
                        if (DataGridView1.Columns.Count > 10)
                        {
                            m_dbl1 = 1.35;
                            m_dbl1 = m_dbl1 * DataGridView1.Columns[DGV_INDEX.AVERAGE_VALUE].Width;
                            DataGridView1.Columns[DGV_INDEX.AVERAGE_VALUE].Width = (int)m_dbl1;
                        }

                        if (DataGridView1.Columns.Count > 2)
                        {
                            DataGridView1.Columns[DGV_INDEX.DEVICE_LIST].Width = DataGridView1.Columns[DGV_INDEX.DEVICE_LIST].Width * 2;
                        }
                        if (DataGridView1.Columns.Count > 3)
                        {
                            DataGridView1.Columns[DGV_INDEX.CHANEL_LIST].Width = DataGridView1.Columns[DGV_INDEX.CHANEL_LIST].Width * 2;
                        }
                        if (DataGridView1.Columns.Count > 4)
                        {
                            DataGridView1.Columns[DGV_INDEX.CHANEL_TEXTBOX].Width = DataGridView1.Columns[DGV_INDEX.CHANEL_TEXTBOX].Width * 2;
                        }

                        break;
                    }
                case (2):
                    {
                        // DgvColomnsWidth holds widths in thousandths of the control width, not
                        // the grid width; e.g. 150 with an 800 px control gives 150*800/1000 = 120
                        // px. A zero or negative entry falls back to 120 thousandths.
                        for (int i = 0; i < DataGridView1.Columns.Count; i++)
                        {
                            if (DgvColomnsWidth[i] > 0)
                            {
                                DataGridView1.Columns[i].Width = (DgvColomnsWidth[i] * this.Size.Width) / 1000;
                            }
                            else
                            {
                                DataGridView1.Columns[i].Width = (120 * this.Size.Width) / 1000;
                            }
                        }
                        break;
                    }
                default:
                    {
                        int maxColmnCnt = 0;
                        // These are relative weights by column index. Only visible columns add to
                        // the total, so the visible ones share the whole usable width. Hidden
                        // columns also receive their weighted width, which does not show.
                        int[] dgvColmnsWidth = 
                            {8,6,18,12,12,12,12,10,12,12,15,10,8};
                        for (int i = 0; i < DataGridView1.Columns.Count; i++)
                        {
                            if (DataGridView1.Columns[i].Visible)
                            {
                                maxColmnCnt += dgvColmnsWidth[i];
                            }
                        }

                        // Multiplying before dividing keeps integer precision. With all 13 columns
                        // visible the weights sum to 147, so with 1000 px the weight-18 column
                        // gets 1000*18/147 = 122 px. A zero total leaves the widths unchanged.
                        if (maxColmnCnt > 0)
                        {
                            for (int i = 0; i < DataGridView1.Columns.Count; i++)
                            {
                                DataGridView1.Columns[i].Width =
                                     e_width * dgvColmnsWidth[i] / maxColmnCnt;
                            }
                        }
                        break;
                    }
            }

            // Both scroll bars are allowed after sizing, so the horizontal bar can reach columns
            // that the widening steps pushed past the visible area. Because this sets Both, later
            // calls subtract the vertical bar width whenever the grid owns a VScrollBar child.
            DataGridView1.ScrollBars = ScrollBars.Both;

            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Refreshes one grid row per entry in GraphChanelInforList, with row i taken from entry i.
        /// A failing row does not stop the loop. The result is false if any row failed, and true
        /// for an empty list.
        /// </summary>
        public bool UpdateDataToDgv()
        {
            bool ret = true;

            for (int i = 0; i < MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count; i++)
            {
                GraphChanelInfor graphChanelInfor = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[i];
                if (UpdateDataToDgv(graphChanelInfor, i) == false)
                {
                    ret = false;
                }
            }

            return ret;
        }
        /// <summary>
        /// Fills grid row chanelIndex from one channel setting: the display check, color swatch,
        /// device and channel choices, limits and unit, while blanking the live value columns. When
        /// the saved device or channel can't be shown, the first list entry is chosen and written
        /// back into graphChanelInfor. Returns false when the index is beyond the channel list or
        /// when any step throws, which includes a row missing from the grid or a cell of another
        /// type.
        /// </summary>
        private bool UpdateDataToDgv(GraphChanelInfor graphChanelInfor, int chanelIndex)
        {
            int chIndex = chanelIndex;
            bool ret = true;

            if (chIndex < MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count)
            { 
                try
                {
                    // This is read with the saved DeviceSelected and read again if the combo below
                    // changes it, so the channel list further down comes from the device that is
                    // shown.
                    DeviceInfor deviceInfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected];

                    // The casts assume the DISPLAY and COLOR columns hold check box and text box
                    // cells, and the list columns hold combo box cells; any other cell type throws
                    // into the catch below.
                    DataGridViewCheckBoxCell chkbox = (DataGridViewCheckBoxCell)DataGridView1[DGV_INDEX.DISPLAY, chIndex];
                    chkbox.Value = graphChanelInfor.DisplayEnable;

                    DataGridViewTextBoxCell txtbox = (DataGridViewTextBoxCell)DataGridView1[DGV_INDEX.COLOR, chIndex];
                    txtbox.Style.BackColor = graphChanelInfor.GetRBGColor();
                    // Setting the selection color to the same value keeps the swatch showing the
                    // channel color while the cell is selected.
                    txtbox.Style.SelectionBackColor = txtbox.Style.BackColor;

                    DataGridViewComboBoxCell comboDevice = (DataGridViewComboBoxCell)DataGridView1[DGV_INDEX.DEVICE_LIST, chIndex];
                    // Value is cleared before Items so the cell never holds a value that is
                    // missing from its new list.
                    comboDevice.Value = null;
                    comboDevice.Items.Clear();
                    comboDevice.FlatStyle = FlatStyle.System;
                    foreach (DeviceInfor dInfor in MyGraphSystemInfor.MySystemParamater.DeviceInforList)
                    {
                        // The list is capped at DeviceConnect entries. Invisible devices are
                        // skipped and do not count toward the cap, so a later visible device can
                        // still take their place.
                        if (comboDevice.Items.Count >= MyGraphSystemInfor.MySystemParamater.DeviceConnect)
                        {
                            break;
                        }

                        if(dInfor.Visible == false)
                        {
                            continue;
                        }
                        comboDevice.Items.Add(dInfor.MyDeviceNameInfor);					
                    }
                    // Items are DeviceNameInfor objects; the cell shows their Name and uses their
                    // Self member as the value.
                    comboDevice.DisplayMember = "Name";
                    comboDevice.ValueMember = "Self";
                    comboDevice.Sorted = false;

                    // IndexOf matches by the object's Equals, so the saved device is kept only if
                    // its name object is among the listed items. Otherwise the first listed device
                    // is chosen, its Index is stored as DeviceSelected, and deviceInfor is re-read
                    // so the channel list follows it. An empty list keeps the old selection and
                    // leaves the cell blank.
                    if (comboDevice.Items.IndexOf(MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected].MyDeviceNameInfor) >= 0)
                    {

                        comboDevice.Value = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected].MyDeviceNameInfor;
                    }
                    else if(comboDevice.Items.Count > 0)
                    {
                        DeviceInfor.DeviceNameInfor deviceSelected = comboDevice.Items[0] as DeviceInfor.DeviceNameInfor;
                        comboDevice.Value = deviceSelected;
                        graphChanelInfor.DeviceSelected = deviceSelected.Index;
                        deviceInfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected];
                    }

                    
                    // The channel combo is rebuilt from the chosen device's display names,
                    // clearing Value before Items as for the device combo.
                    DataGridViewComboBoxCell comboGroup = (DataGridViewComboBoxCell)DataGridView1[DGV_INDEX.CHANEL_LIST, chIndex];
                    comboGroup.Value = null;
                    comboGroup.Items.Clear();
                    foreach(string chName in deviceInfor.ChanelNameDispList())
                    {
                        comboGroup.Items.Add(chName);
                    }

                    if (comboGroup.Items.Count > 0)
                    {
                        // The saved channel is looked up by position in ChanelInforList and then
                        // matched by name against the display list. An out-of-range ChanelSelected
                        // gives null and goes to the fallback.
                        List<string> chNameList = deviceInfor.ChanelNameList();
                        string chName = ((graphChanelInfor.ChanelSelected >= 0) && (graphChanelInfor.ChanelSelected < deviceInfor.ChanelInforList.Count))
                            ? deviceInfor.ChanelInforList[graphChanelInfor.ChanelSelected].ChanelName : null;
                        if ((chName != null) && (comboGroup.Items.IndexOf(chName) >= 0))
                        { 
                            comboGroup.Value = chName;
                        }
                        else
                        {
                            // The fallback picks the first display name and stores its position in
                            // ChanelNameList as ChanelSelected. That position is -1 when the
                            // display name is not in that list, and then the limit and unit block
                            // below is skipped.
                            comboGroup.Value = comboGroup.Items[0];
                            chName = comboGroup.Value as string;
                            graphChanelInfor.ChanelSelected = chNameList.IndexOf(chName);

                        }
                    }

                    if (DisplayChannelTextbox)
                    {
                        // The text column copies the combo's current value, so this step must come
                        // after the combo is settled.
                        DataGridView1[DGV_INDEX.CHANEL_TEXTBOX, chIndex].Value = DataGridView1[DGV_INDEX.CHANEL_LIST, chIndex].Value;
                    }

                    // Limits are formatted by the channel's MakeText. The value, minimum, maximum
                    // and average cells are blanked so no figure from an earlier channel stays in
                    // the row.
                    if ((graphChanelInfor.ChanelSelected >= 0)
                        && (graphChanelInfor.ChanelSelected < deviceInfor.ChanelInforList.Count))
                    {
                        ChanelInfor chanelInfor = deviceInfor.ChanelInforList[graphChanelInfor.ChanelSelected];
                        DataGridView1[DGV_INDEX.LOW_LIMIT, chIndex].Value = chanelInfor.MakeText(graphChanelInfor.LowAxis);
                        DataGridView1[DGV_INDEX.HIGH_LIMIT, chIndex].Value = chanelInfor.MakeText(graphChanelInfor.HighAxis);
                        DataGridView1[DGV_INDEX.VALUE, chIndex].Value = "";
                        DataGridView1[DGV_INDEX.MIN_VALUE, chIndex].Value = "";
                        DataGridView1[DGV_INDEX.MAX_VALUE, chIndex].Value = "";
                        DataGridView1[DGV_INDEX.AVERAGE_VALUE, chIndex].Value = "";
                        DataGridView1[DGV_INDEX.UNIT, chIndex].Value = chanelInfor.Unit;
                    }

                }

                catch
                {
                    // Any exception marks this row as failed. The message box with the row index
                    // appears only in DebugMode, so in normal use the failure shows only as the
                    // false result.
                    ret = false;
                    if (DebugMode)
                    {
                        MessageBox.Show("UpdateDataToDgvエラー発生しました。Index = " + chIndex.ToString());
                    }
                }
           }
            else
            {
                // For an index beyond the channel list, nothing is touched and the row counts as
                // failed.
                ret = false;
            }

            return ret;
        }

        #region InitializeUIas*(...) ユーザーインターフェイスの初期化
        /// <summary>
        /// Chart時間設定タブのユーザーインターフェイス初期化
        /// </summary>
        private void InitializeUIasChartTimeSettings()
        {
            // chartInfor is changed in place here: a sample time, chart mode or stored time that
            // the controls cannot show is corrected in the shared settings.
            ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;

            // [Chart時間設定]
            // （「GroupBox」Chart時間設定）
            groupBoxChartTimeSetting.Text = global::GarlaVo.Properties.Resources.uiTxtGroupBoxChartTimeSetting;
            buttonChartTimeSettings.Text = global::GarlaVo.Properties.Resources.uiTxtButtonChartTimeSetting;

            // （「Label」測定モード）
            labelChartMode.Text = global::GarlaVo.Properties.Resources.uiTxtLabelChartMode;

            // （「GroupBox」測定モード 時間を指定して表示）
            groupBoxChartTimeSettingsHours.Text = global::GarlaVo.Properties.Resources.uiTxtGroupBoxChartTimeSettingOfHours;

            // （「Label」測定モード 時間を指定して表示 日付）
            labelChartTimeSettingDay.Text = global::GarlaVo.Properties.Resources.uiTxtLableChartTimeSettingDay;

            // （「Label」測定モード 時間を指定して表示　時間帯（指定した時間で何時間連続させる？））
            labelChartTimeSettingHoursUnit.Text = global::GarlaVo.Properties.Resources.uiTxtlabelChartTimeSettingHoursUnit;
            labelChartTimeSettingHours.Text = global::GarlaVo.Properties.Resources.uiTxtLabelHours;

            // （「GroupBox」測定モード 時間（日付）を指定して表示）
            groupBoxChartTimeSettingsDay.Text = global::GarlaVo.Properties.Resources.uiTxtGroupBoxChartTimeSettingOfDay;

            // （「Label」測定モード 時間（日付）を指定して表示 始期）
            labelChartTimeSettingStartDay.Text = global::GarlaVo.Properties.Resources.uiTxtLableChartTimeSettingStartDay;

            // （「Label」測定モード 時間（日付）を指定して表示 終期）
            labelChartTimeSettingEndDay.Text = global::GarlaVo.Properties.Resources.uiTxtLableChartTimeSettingEndDay;

            // （「Lebel」サンプル 基本単位の指定）
            labelSamplingTime.Text = global::GarlaVo.Properties.Resources.uiTxtLabelSample;

            // （「Lebel」サンプル 分・秒）
            labelSamplingTimeUnit.Text =
                chartInfor.SampleMode == ChartInfor.sampleMode.Second ?
                global::GarlaVo.Properties.Resources.uiTxtLabelSampleAsSecond :
                global::GarlaVo.Properties.Resources.uiTxtLabelSampleAsMinute;

            // （「Label」チャート時間 時間）
            labelChartTimeUnit.Text = global::GarlaVo.Properties.Resources.uiTxtLabelHours;

            // （「Label」測定モード 時間を指定して表示　到達）
            uiTxtLabelChartTimeSettingTo.Text = global::GarlaVo.Properties.Resources.uiTxtLabelChartTimeSettingTo;

            // （「Label」チャート時間 チャート時間）
            labelChartTime.Text = global::GarlaVo.Properties.Resources.uiTxtLabelChartTime;

            // [Chart時間設定 - サンプル単位の指定] / 「ComboBox」サンプルタイム
            comboBoxSamplingTime.SelectedIndex = -1;
            // The combo's selection is cleared before its items are replaced. It is then refilled
            // with every whole number from SampleTimeMin to SampleTimeMax inclusive.
            comboBoxSamplingTime.SelectedItem = null;
            comboBoxSamplingTime.Items.Clear();
            for (int i = chartInfor.SampleTimeMin; i <= chartInfor.SampleTimeMax; i++)
            {
                comboBoxSamplingTime.Items.Add(i);
            }

            // Contains compares boxed integers by value, so a stored SampleTime inside the range
            // is reselected. Otherwise the first item, SampleTimeMin, is selected and saved.
            if (comboBoxSamplingTime.Items.Contains(chartInfor.SampleTime))
            {
                comboBoxSamplingTime.SelectedItem = chartInfor.SampleTime;
            }
            else
            {
                comboBoxSamplingTime.SelectedIndex = 0;
                chartInfor.SampleTime = Convert.ToInt32(comboBoxSamplingTime.SelectedItem);
            }

            //[Chart時間設定 - 測定モードの選択]
            int chartModeInfor = chartInfor.ChartMode;

            comboBoxChartMode.Items.Clear();

            //* 自動表示
            if (DisableAutoMode)
            {
                // chartModeInfor is the stored mode turned into a combo index. Each disabled mode
                // that comes before the stored one moves the index down by one, because that
                // mode's item is not added to the list.
                if (chartModeInfor > 0) chartModeInfor--;

                // A stored mode whose item is disabled moves on to the next mode: auto goes to
                // hours, hours to date, and date wraps to auto. Example: with only auto disabled
                // and ChartMode 2, the index drops to 1 and the list [hours, date] selects date.
                // With ChartMode 0 the mode becomes 1 and index 0 selects hours.
                if (chartInfor.ChartMode == 0)
                {
                    chartInfor.ChartMode++;
                }
            }
            else
            {
                comboBoxChartMode.Items.Add(global::GarlaVo.Properties.Resources.uiListChartModeItem);
            }

            //* 時間を指定して表示
            if (DisableHoursMode)
            {
                if (chartModeInfor >= 1) chartModeInfor--;

                if (chartInfor.ChartMode == 1)
                {
                    chartInfor.ChartMode++;
                }
            }
            else
            {
                comboBoxChartMode.Items.Add(global::GarlaVo.Properties.Resources.uiListChartModeItem1);
            }

            //* 時間と日付を指定して表示
            if (DisableDateMode)
            {
                if (chartModeInfor >= 2) chartModeInfor--;

                if (chartInfor.ChartMode == 2)
                {
                    chartInfor.ChartMode = 0;
                }
            }
            else
            {
                comboBoxChartMode.Items.Add(global::GarlaVo.Properties.Resources.uiListChartModeItem2);
            }

            // An index past the end of the reduced list falls back to the first item and resets
            // ChartMode to 0.
            if (chartModeInfor < comboBoxChartMode.Items.Count)
            {
                comboBoxChartMode.SelectedIndex = chartModeInfor;
            }
            else
            {
                comboBoxChartMode.SelectedIndex = 0;
                chartInfor.ChartMode = 0;
            }

            // Panel visibility follows ChartMode. Mode 0 shows the auto period combo and chart
            // time labels. Mode 2 shows the start and end date group. Any other value shows the
            // day and hours group.
            if (chartInfor.ChartMode == 0)
            {
                //Autoモード
                groupBoxChartTimeSettingsDay.Visible = false;
                groupBoxChartTimeSettingsHours.Visible = false;
                cbxAutoModeOfHours.Visible = true;
                labelChartTime.Visible = true;
                labelChartTimeUnit.Visible = true;
            }

            else if (chartInfor.ChartMode == 2)
            {
                //Day Modeのチャート時間以外
                //測定データを取得する全期間 
                groupBoxChartTimeSettingsDay.Visible = true;
                groupBoxChartTimeSettingsHours.Visible = false;
                cbxAutoModeOfHours.Visible = false;
                labelChartTime.Visible = false;
                labelChartTimeUnit.Visible = false;
            }

            //Hours Mode
                //Chart時間は何時間分を表示するか指定
            else
            {
                groupBoxChartTimeSettingsDay.Visible = false;
                groupBoxChartTimeSettingsHours.Visible = true;
                cbxAutoModeOfHours.Visible = false;
                labelChartTime.Visible = false;
                labelChartTimeUnit.Visible = false;
            }

            // DateTimePicker.Value throws when given a date outside MinDate to MaxDate. Each
            // stored tick count is therefore clamped to its picker's range first, and the clamped
            // value is saved back into chartInfor.
            if (chartInfor.SelectedDay < DateTimePickerHoursModeOfDay.MinDate.Ticks)
            {
                chartInfor.SelectedDay = DateTimePickerHoursModeOfDay.MinDate.Ticks;
            }
            if (chartInfor.SelectedDay > DateTimePickerHoursModeOfDay.MaxDate.Ticks)
            {
                chartInfor.SelectedDay = DateTimePickerHoursModeOfDay.MaxDate.Ticks;
            }
            DateTimePickerHoursModeOfDay.Value = new DateTime(chartInfor.SelectedDay);

            // Index 1 of StartTimes and EndTimes feeds the hours-mode pickers and index 2 the
            // day-mode pickers, matching the ChartMode numbers.
            if (chartInfor.StartTimes[1] < DateTimePickerHoursModeOfStart.MinDate.Ticks)
            {
                chartInfor.StartTimes[1] = DateTimePickerHoursModeOfStart.MinDate.Ticks;
            }
            if (chartInfor.StartTimes[1] > DateTimePickerHoursModeOfStart.MaxDate.Ticks)
            {
                chartInfor.StartTimes[1] = DateTimePickerHoursModeOfStart.MaxDate.Ticks;
            }
            DateTime tmpTime = new DateTime(chartInfor.StartTimes[1]);
            DateTimePickerHoursModeOfStart.Value = tmpTime;
            if (chartInfor.EndTimes[1] < DateTimePickerHoursModeOfEnd.MinDate.Ticks)
            {
                chartInfor.EndTimes[1] = DateTimePickerHoursModeOfEnd.MinDate.Ticks;
            }
            if (chartInfor.EndTimes[1] > DateTimePickerHoursModeOfEnd.MaxDate.Ticks)
            {
                chartInfor.EndTimes[1] = DateTimePickerHoursModeOfEnd.MaxDate.Ticks;
            }
            DateTimePickerHoursModeOfEnd.Value = new DateTime(chartInfor.EndTimes[1]);


            if (chartInfor.StartTimes[2] < DateTimePickerDayModeStart.MinDate.Ticks)
            {
                chartInfor.StartTimes[2] = DateTimePickerDayModeStart.MinDate.Ticks;
            }
            if (chartInfor.StartTimes[2] > DateTimePickerDayModeStart.MaxDate.Ticks)
            {
                chartInfor.StartTimes[2] = DateTimePickerDayModeStart.MaxDate.Ticks;
            }
            DateTimePickerDayModeStart.Value = new DateTime(chartInfor.StartTimes[2]);
            if (chartInfor.EndTimes[2] < DateTimePickerDayModeEnd.MinDate.Ticks)
            {
                chartInfor.EndTimes[2] = DateTimePickerDayModeEnd.MinDate.Ticks;
            }
            if (chartInfor.EndTimes[2] > DateTimePickerDayModeEnd.MaxDate.Ticks)
            {
                chartInfor.EndTimes[2] = DateTimePickerDayModeEnd.MaxDate.Ticks;
            }
            DateTimePickerDayModeEnd.Value = new DateTime(chartInfor.EndTimes[2]);

            // [自動表示機能の設定]
            // 自動更新時間の設定 最小値 1時間 時刻は0時00分00秒最小単位分
            DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            // AutoModeAsPeriod is in 100 ns ticks, and 10*1000*1000*60*60 = 36,000,000,000 ticks
            // is one hour; the 10L keeps the product in long range. A 3 hour period gives 3 - 1 =
            // index 2, so combo item n stands for n + 1 hours, and any part of an hour is dropped.
            int m = (int)(chartInfor.AutoModeAsPeriod / (10L *1000 *1000 *60 *60) ) - 1;
            cbxAutoModeOfHours.SelectedIndex = m;
            // The same period added to today's midnight makes the picker show it as a time of day;
            // e.g. 3 hours shows 03:00:00.
            dt = dt.AddTicks(chartInfor.AutoModeAsPeriod);
            DateTimePickerAutoModeOfHours.Value = dt;
            ResetAutoTime();

            // [閉じるボタン]
            // ボタンの文字列切り替え
            buttonChartTimeSettingClose.Text = global::GarlaVo.Properties.Resources.uiTxButtonClose;
        }
        /// <summary>
        /// Chart設定タブのユーザーインターフェイスの初期化
        /// </summary>
        private void InitializeUIasChartSettings()
        {
            // As on the time panel, a value the lists can't show is replaced with the first list
            // item and saved back into chartInfor.
            ChartInfor chartInfor = MyGraphSystemInfor .MySystemParamater.MyChartInfor;

            // [Chart設定]
            // （「GroupBox」Chart設定）
            groupBoxChartSettings.Text = global::GarlaVo.Properties.Resources.uiTxtGroupBoxChartSetting;
            LabelPenWidth.Text = global::GarlaVo.Properties.Resources.uiTxtLabelPenWidth;
            LabelXaxisGrids.Text = global::GarlaVo.Properties.Resources.uiTxtLabelXaxisGrids;
            LabelYaxisGrids.Text = global::GarlaVo.Properties.Resources.uiTxtLabelYaxisGrids;
            LabelAxisDisplay.Text = global::GarlaVo.Properties.Resources.uiTxtLabelAxisDisplay;
            buttonChartSettings.Text = global::GarlaVo.Properties.Resources.uiTxtButtonChartSettings;

            // [ペンの幅の設定]
            comboBoxPenWidth.Items.Clear();
            // Pen widths run from 1 to 10; a saved width outside that range becomes 1.
            for (int i = 1; i <= 10; i++)
            {
                comboBoxPenWidth.Items.Add(i);
            }
            if (comboBoxPenWidth.Items.Contains(chartInfor.PenWidth))
            {
                comboBoxPenWidth.SelectedItem = chartInfor.PenWidth;
            }
            else
            {
                comboBoxPenWidth.SelectedIndex = 0;
                chartInfor.PenWidth = (int)comboBoxPenWidth.Items[0];
            }

            // [X軸グリッド数の設定]
            comboBoxXaxisGrids.Items.Clear();
            // X grid counts run from 1 to XAxisMaxGrids; i only holds that upper bound.
            for (int i = chartInfor.XAxisMaxGrids, j = 1; j <= i; j++)
            {
                comboBoxXaxisGrids.Items.Add(j);
            }
            if (comboBoxXaxisGrids.Items.Contains(chartInfor.XAxisGrids))
            {
                comboBoxXaxisGrids.SelectedItem = chartInfor.XAxisGrids;
            }
            else
            {
                comboBoxXaxisGrids.SelectedIndex = 0;
                chartInfor.XAxisGrids = (int)comboBoxXaxisGrids.Items[0];
            }

            // [Y軸グリッド数の設定]
            comboBoxYaxisGrids.Items.Clear();
            // Y grid counts run from 1 to YAxisMaxGrids, with the same fallback to 1.
            for (int i = 1; i <= chartInfor.YAxisMaxGrids; i++)
            {
                comboBoxYaxisGrids.Items.Add(i);
            }
            if (comboBoxYaxisGrids.Items.Contains(chartInfor.YAxisGrids))
            {
                comboBoxYaxisGrids.SelectedItem = chartInfor.YAxisGrids;
            }
            else
            {
                comboBoxYaxisGrids.SelectedIndex = 0;
                chartInfor.YAxisGrids = (int)comboBoxYaxisGrids.Items[0];
            }

            // [表示軸の設定]
            comboBoxAxisDisplay.Items.Clear();
            comboBoxAxisDisplay.Items.Add(global::GarlaVo.Properties.Resources.uiListAxisDisplayItem);
            comboBoxAxisDisplay.Items.Add(global::GarlaVo.Properties.Resources.uiListAxisDisplayItem1);
            comboBoxAxisDisplay.Items.Add(global::GarlaVo.Properties.Resources.uiListAxisDisplayItem2);
            comboBoxAxisDisplay.Items.Add(global::GarlaVo.Properties.Resources.uiListAxisDisplayItem3);
            // The selected index encodes both flags as bits: X adds 1 and Y adds 2. So 0 is
            // neither axis, 1 is X only, 2 is Y only and 3 is both, which relies on the four items
            // above being added in that order.
            int tmpIndex = 0;
            if (chartInfor.XAxisDisplay) tmpIndex += 1;
            if (chartInfor.YAxisDisplay) tmpIndex += 2;
            comboBoxAxisDisplay.SelectedIndex = tmpIndex;

            // [閉じるボタン]
            // ボタンの文字列切り替え
            buttonCharSettingClose.Text = global::GarlaVo.Properties.Resources.uiTxButtonClose;
        }
        /// <summary>
        /// カーソル設定タブのユーザーインターフェイスの初期化
        /// </summary>
        private void InitializeUIasCursorsSettings()
        {
            // [カーソル設定]
            // （「GroupBox」カーソル設定）
            groupBoxCursors.Text = global::GarlaVo.Properties.Resources.uiTxtGroupBoxCursors;
            labelXaxisPoint.Text = global::GarlaVo.Properties.Resources.uiTxtLabelXaxisPoint;
            labelYaxisPoint.Text = global::GarlaVo.Properties.Resources.uiTxtLabelYaxisPoint;
            buttonCursorsDisplay.Text = global::GarlaVo.Properties.Resources.uiTxtButtonCursors;
            labelXaxisPointDisplay.Text = "";
            labelYaxisPointDisplay.Text = "";

            // The cursor flag is cleared on every initialization and copied to cursor_dis, so the
            // panel starts with cursors hidden and the button in the default color.
            MyGraphSystemInfor.MySystemParamater.MyChartInfor.CursorsVisible = false;
            cursor_dis = MyGraphSystemInfor.MySystemParamater.MyChartInfor.CursorsVisible;
             if (cursor_dis == true)
            {
                buttonCursorsDisplay.BackColor = Color.HotPink;
            }
            else
            {
                buttonCursorsDisplay.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            }
        }
        #endregion
        /// <summary>
        /// Applies ButtonDefaultColor to the five panel buttons. When it is Color.Empty, the
        /// buttons keep whatever color they have, including one set by the cursor panel.
        /// </summary>
        private void InitializeButtonColor()
        {
            if (!ButtonDefaultColor.IsEmpty)
            {
                buttonCursorsDisplay.BackColor = ButtonDefaultColor;
                buttonChartSettings.BackColor = ButtonDefaultColor;
                buttonChartTimeSettings.BackColor = ButtonDefaultColor;
                buttonCharSettingClose.BackColor = ButtonDefaultColor;
                buttonChartTimeSettingClose.BackColor = ButtonDefaultColor;
            }
        }
        private void InitializePicture()
        {
            // bmap1 takes the picture box size at the time of this call, while bmap2 is a fixed 80
            // by 5 pixels. The background comes from the stored ARGB integer.
            bmap1 = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            bmap2 = new Bitmap(80, 5);
            chart_dis = true;
            pictureBox1.BackColor = Color.FromArgb(MyGraphSystemInfor.MySystemParamater.MyChartInfor.BackColor);
        }

        /// <summary>
        /// ログ開始/終了
        /// </summary>
        /// <param name="logFlg"></param>
        private void StartLogging(Boolean logFlg)
        {
            // True starts the chart log thread through ThreadChartLogStart, and false ends it
            // through ThreadChartLogEnd.
            if (logFlg == true)
            {
                ThreadChartLogStart();
            }
            else
            {
                ThreadChartLogEnd();
            }
        }
        private void StartReadLogData(Boolean ReadLogDataFlg)
        {
            // True calls ThreadReadLogDataStart and false calls ThreadReadLogDataEnd, the same
            // dispatch as StartLogging.
            if (ReadLogDataFlg == true)
            {
                ThreadReadLogDataStart();
            }
            else
            {
                ThreadReadLogDataEnd();
            }
        }
        /// <summary>
        /// ログ取得
        /// </summary>
        private void LoggingProc(DateTime dtLog)
        {

            try
            {
                // WriteLogData sets this flag from whether the day's file exists, so the header
                // goes out once per new file. run_restartflg is cleared with it so a fresh file
                // never starts with the blank separator row.
                if (_bLogContinousFileFlag == false)
                {
                    _bLogContinousFileFlag = true;
                    LogWriteHeader();
                    run_restartflg = false;
                }

                LogWriteData(dtLog);
                // A successful write re-arms the error report. On failure, the message box is
                // shown only for the first error of an unbroken run, so a write that keeps failing
                // does not show a box on every sample.
                _bLogErrorFlag = false;
            }
            catch(Exception e)
            {
                if (_bLogErrorFlag == false)
                {
                    _bLogErrorFlag = true;
                    string errorMessage = e.Message;
                    MessageBox.Show(errorMessage);
                }
            }
        }

        /// <summary>
        /// CSV形式ヘッダーを取得
        /// </summary>
        private void LogWriteHeader()
        {

            // Builds two rows: the device row and the channel-name row. Each is a quoted resource
            // label followed by ChanelNoMax cells per entry in DeviceInforList, and every cell
            // ends in a comma. E.g. 2 devices and ChanelNoMax 4 give 8 cells after the label.
            List<string> csvList = new List<string>();
            StringBuilder txtBuf = new StringBuilder();


            txtBuf.Clear();
            //ヘッダーは厳格に出力や日時は文字列で対応
            txtBuf.Append(string.Format("\"{0}\"", global::GarlaVo.Properties.Resources.log00));
            txtBuf.Append(",");

            //DeviceInfor.Name
            for (int i = 0; i < MyGraphSystemInfor.MySystemParamater.DeviceInforList.Count(); i++)
            {
                // With HeaderDeviceNameFix, every cell of device i is the logDeviceName text plus
                // its 1-based number, so device 0 gets suffix 1. Otherwise the device's own name
                // is repeated. Names are written unquoted.
                if (HeaderDeviceNameFix)
                {
                   for (int j = 0; j < MyGraphSystemInfor.MySystemParamater.ChanelNoMax; j++)
                    {
                        txtBuf.Append(global::GarlaVo.Properties.Resources.logDeviceName);   
                        txtBuf.Append((i + 1).ToString());
                        txtBuf.Append(",");
                    }

                }
                else
                {
                    for (int j = 0; j < MyGraphSystemInfor.MySystemParamater.ChanelNoMax; j++)
                    {
                        txtBuf.Append(MyGraphSystemInfor.MySystemParamater.DeviceInforList[i].DeviceName);
                        txtBuf.Append(",");
                    }
                }
            }

            csvList.Add(txtBuf.ToString());

            txtBuf.Clear();
            //ChanelInfor.ChanelName
            txtBuf.Append(string.Format("\"{0}\"", global::GarlaVo.Properties.Resources.log01));
            txtBuf.Append(",");
            for (int i = 0; i < MyGraphSystemInfor.MySystemParamater.DeviceInforList.Count(); i++)
            {
                for (int j = 0; j < MyGraphSystemInfor.MySystemParamater.ChanelNoMax; j++)
                {
                    txtBuf.Append("");

                    // Devices with fewer channels than ChanelNoMax get empty cells, so every
                    // device block has ChanelNoMax columns, as in the data rows.
                    if (j < MyGraphSystemInfor.MySystemParamater.DeviceInforList[i].ChanelInforList.Count)
                    {
                        txtBuf.Append(MyGraphSystemInfor.MySystemParamater.DeviceInforList[i].ChanelInforList[j].ChanelName);
                    }
                    else
                    {
                        txtBuf.Append("");
                    }

                    txtBuf.Append(",");
                }
            }

            csvList.Add(txtBuf.ToString());

            try
            {
                ChartOnlineWriting = true;
                // WriteAllLines creates or overwrites the file, so the header must come before any
                // data. ChartOnlineWriting is raised for the write and lowered in finally, even
                // when the write throws.
                System.IO.File.WriteAllLines(LogSaveFilePath, csvList.ToArray(), Encoding.GetEncoding("Shift-JIS"));
            }
            finally
            {
                ChartOnlineWriting=false;
            }
        }
        /// <summary>
        /// CSV形式データを取得
        /// </summary>
        /// <param name="nowDate"></param>
        private void LogWriteData(DateTime nowDate)
        {
            // Appends one row: the time, then ChanelNoMax cells for each of the first
            // DeviceConnect devices. Each logged numeric value is also folded into the running
            // statistics in maxMinData.
            StringBuilder txtBuf = new StringBuilder();

            txtBuf.Clear();

            // After a restart, a row of empty cells is written first to mark the gap. It has the
            // same cell count as a data row, 1 + DeviceConnect * ChanelNoMax. The flag is cleared
            // so the row appears once.
            if (run_restartflg == true)
            {
                run_restartflg = false;
                txtBuf.Append("");
                txtBuf.Append(",");
                for (int i = 0; i < MyGraphSystemInfor.MySystemParamater.DeviceConnect; i++)
                {
                    for (int j = 0; j < MyGraphSystemInfor.MySystemParamater.ChanelNoMax; j++)
                    {
                        txtBuf.Append("");
                        txtBuf.Append(",");
                    }
                }

                txtBuf.Append("\n");
            }

            //測定時間（日時）
            txtBuf.Append(MakeLongTimeAsString(nowDate));
            txtBuf.Append(",");

            //測定データ
            for (int i = 0; i < MyGraphSystemInfor.MySystemParamater.DeviceConnect; i++)
            {
                DeviceInfor deviceInfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[i];
                for (int j = 0; j < MyGraphSystemInfor.MySystemParamater.ChanelNoMax; j++)
                {
                    if (j < deviceInfor.ChanelInforList.Count)
                    {
                        ChanelInfor chanelInfor = deviceInfor.ChanelInforList[j];
                        // A value is logged only when the device and the channel are both visible
                        // and online. Any other cell is left empty but keeps its comma, so the
                        // columns stay aligned.
                        if (deviceInfor.Visible && chanelInfor.Visible &&
                            deviceInfor.GetOnline() && chanelInfor.GetOnline())
                        {
                            string strValue = chanelInfor.GetValueToString();
                            chanelInfor.SettValueSampling(strValue);
                            txtBuf.Append(strValue);
                            {
                                double dblValue;
                                // Statistics take only values inside the chart time window that
                                // parse as double. They are skipped while maxMinData.valueAxist is
                                // null.
                                if (MyGraphSystemInfor.MySystemParamater.MyChartInfor.NowIsInChartTime(nowDate) &&
                                    double.TryParse(strValue,out dblValue))
                                {
                                    if (maxMinData.valueAxist != null)
                                    {


                                        // valueAxist[i, j] marks whether the cell already has
                                        // data. The first value sets minimum, maximum, sum and
                                        // average to itself with count 1, and later values update
                                        // them. E.g. 2, 5, 3 give minimum 2, maximum 5, sum 10,
                                        // count 3 and average 3.33.
                                        if (maxMinData.valueAxist[i, j] == true)
                                        {
                                            if (maxMinData.minValue[i, j] > dblValue)
                                            {
                                                maxMinData.minValue[i, j] = dblValue;
                                            }
                                            if (maxMinData.maxValue[i, j] < dblValue)
                                            {
                                                maxMinData.maxValue[i, j] = dblValue;
                                            }

                                            maxMinData.averageSum[i, j] += dblValue;
                                            maxMinData.averageCount[i, j]++;
                                            maxMinData.averagevalue[i, j] = maxMinData.averageSum[i, j] / maxMinData.averageCount[i, j];
                                        }
                                        else
                                        {
                                            maxMinData.minValue[i, j] = dblValue;
                                            maxMinData.maxValue[i, j] = dblValue;
                                            maxMinData.averageSum[i, j] = dblValue;
                                            maxMinData.averageCount[i, j] = 1;
                                            maxMinData.averagevalue[i, j] = dblValue;

                                            maxMinData.valueAxist[i, j] = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            txtBuf.Append("");
                        }
                    }
                    else
                    {
                        txtBuf.Append("");
                    }
                    txtBuf.Append(",");
                }                
            }
            // Data rows end with a single line feed, while the header rows from WriteAllLines end
            // with the system newline.
            txtBuf.Append("\n");

            // Logging_Count counts rows built. It is raised before the append, so a failed append
            // is still counted.
            Logging_Count++;

            try
            {
                ChartOnlineWriting = true;
                // AppendAllText creates the file if it is missing, and the same ChartOnlineWriting
                // bracket as in the header is kept.
                System.IO.File.AppendAllText(LogSaveFilePath, txtBuf.ToString(), Encoding.GetEncoding("Shift-JIS"));
            }
            finally
            {
                ChartOnlineWriting = false;
            }
        }


        /// <summary>
        /// Entry point for one log sample. It picks today's file under Logging, then the year and
        /// month folders beside the executable, records whether the file already exists, and hands
        /// off to LoggingProc. Folder creation runs outside LoggingProc's try, so an error there
        /// reaches the caller.
        /// </summary>
        internal void WriteLogData(DateTime nowDate)
        {

            // Month and day are not zero-padded: month 3 and day 2 give folder 3 and a file name
            // ending in _3_2.csv.
            String filename = string.Format("{0}_{1}_{2}.csv", nowDate.Year, nowDate.Month, nowDate.Day);

            string homefolder = global::System.IO.Path.Combine(Application.StartupPath, "Logging");
            string yearfolder = global::System.IO.Path.Combine(homefolder, nowDate.Year.ToString());
            string monthfolder = global::System.IO.Path.Combine(yearfolder, nowDate.Month.ToString());
            string[] dirs = { homefolder, yearfolder, monthfolder };

            //存在しなければフォルダを作成
            foreach (string dir in dirs)
            {
                // CreateDirectory also builds missing parent folders; the three levels are checked
                // in order from the root.
                if (!global::System.IO.Directory.Exists(dir))
                {
                    global::System.IO.Directory.CreateDirectory(dir);
                }
            }

            LogSaveFilePath = global::System.IO.Path.Combine(monthfolder, filename);

            // An existing file means its header was already written, so only data is appended. A
            // missing file, such as on the first sample of a new day, gets a fresh header.
            if (global::System.IO.File.Exists(LogSaveFilePath))
            {
                _bLogContinousFileFlag = true;
            }
            else
            {
                _bLogContinousFileFlag = false;
            }

            LoggingProc(nowDate);
        }

    }//end public partial class Graph : UserControl
}//end namespace GarlaVo
