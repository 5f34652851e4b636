/*
 * Settings-panel event handlers for the graph control that turn grid edits, button clicks, date
 * pickers and combo boxes into changes on the shared MyGraphSystemInfor.MySystemParamater model.
 * The grid has one row per graph channel. Row indices map straight onto GraphChanelInforList, and
 * device and channel picks look up DeviceInforList entries to reset axis ranges. The time controls
 * write start and end ticks per chart mode into MyChartInfor, and auto mode recomputes its window
 * through ResetAutoTime. Most handlers only raise flags such as flgXMLFileSave,
 * flgChartSettingChanged or flgFileReload rather than redrawing or saving. Most of the time and
 * combo handlers act only while flgIniChart is set.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace GarlaVo
{
    public partial class Graph : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Applies a committed cell edit to the channel row it belongs to, dispatching on the
        /// column. The dirty-state handler below commits device and channel combo edits as soon as
        /// they are made, so those picks arrive here without the user leaving the cell.
        /// </summary>
        private void DataGridView1_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            
            DataGridView dgv = (DataGridView)sender;
            // Only existing channel rows are handled: header cells, the new-row placeholder and
            // rows beyond the model list are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.RowIndex < MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count
                && dgv.IsCurrentCellDirty && !dgv.Rows[e.RowIndex].IsNewRow)
            {
                GraphChanelInfor graphChanelInfor = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[e.RowIndex];
                switch(e.ColumnIndex)
                {
                    case DGV_INDEX.COLOR:
                        break;
                    case DGV_INDEX.DEVICE_LIST:
                        // change device 
                        DataGridViewComboBoxCell c = (DataGridViewComboBoxCell)dgv[e.ColumnIndex, e.RowIndex];
                        try
                        {
                            // A cell value that is not a DeviceNameInfor leaves DeviceSelected as
                            // it was.
                            DeviceInfor.DeviceNameInfor deviceNameInfor = c.Value as DeviceInfor.DeviceNameInfor;
                            if (deviceNameInfor != null)
                            {
                                graphChanelInfor.DeviceSelected = deviceNameInfor.Index;
                            }

                        }
                        catch(ArgumentNullException)
                        {
                            // A null cell value falls back to device 0.
                            graphChanelInfor.DeviceSelected = 0;
                        }
                        
                        // Channels in graphchannel
                        DataGridViewComboBoxCell channelNameCell = (DataGridViewComboBoxCell)dgv[DGV_INDEX.CHANEL_LIST, e.RowIndex];
                        // The old channel index is captured before the combo is rebuilt, so the
                        // same channel number can be kept on the new device when it exists there.
                        int currentSelectedChanel = graphChanelInfor.ChanelSelected;
                        // The value is cleared before the items, so the cell never holds a value
                        // that is missing from its new list.
                        channelNameCell.Value = null;
                        channelNameCell.Items.Clear();
                        // The list is rebuilt from the display names of the newly selected device,
                        // for example three entries for a three-channel device.
                        List<String> ChanelNames = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected].ChanelNameDispList();
                        foreach(string s in ChanelNames)
                        {
                            channelNameCell.Items.Add(s);
                        }
                       
                        // An index past the new device's channels falls back to the first. The
                        // catch below then leaves the cell empty when the device has no channels.
                        if(currentSelectedChanel >= channelNameCell.Items.Count)
                        {
                            graphChanelInfor.ChanelSelected = 0; 
                        }
                        else
                        {
                            graphChanelInfor.ChanelSelected = currentSelectedChanel;
                        }
                        try
                        {
                            // Example: the old channel was 5 and the new device has 3 channels, so
                            // ChanelSelected became 0 above and the first name is shown.
                            channelNameCell.Value = channelNameCell.Items[graphChanelInfor.ChanelSelected];
                        }
                        catch(ArgumentOutOfRangeException)
                        {
                            if(channelNameCell.Items.Count > 0)
                            {
                                channelNameCell.Value = channelNameCell.Items[0];
                            }
                            else
                            {
                                channelNameCell.Value = null;
                            }
                        }

                        // A device change alters both the plotted data and the saved settings.
                        flgGraphDataChanged = true;
                        flgXMLFileSave = true;
                        break;
                    case DGV_INDEX.CHANEL_LIST:
                        DataGridViewComboBoxCell channelNameCell0_1 = (DataGridViewComboBoxCell)dgv[e.ColumnIndex, e.RowIndex];
                        try
                        {
                            // The picked text is looked up in the device's ChanelNameList. A name
                            // not found there gives -1 and leaves ChanelSelected unchanged.
                            int indexSelected = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected].
                                ChanelNameList().IndexOf((string)channelNameCell0_1.Value);
                            if (indexSelected >= 0)
                            {
                                graphChanelInfor.ChanelSelected = indexSelected;
                                if (DisplayChannelTextbox)
                                {
                                    // When the optional text column is shown, it mirrors the name
                                    // picked in the combo.
                                    dgv[DGV_INDEX.CHANEL_TEXTBOX, e.RowIndex].Value = this.DataGridView1[DGV_INDEX.CHANEL_LIST, e.RowIndex].Value;
                                }
                            }
                        }
                        catch(ArgumentNullException )
                        {
                            // A null selection falls back to channel 0 and still mirrors the empty
                            // value into the text column.
                            graphChanelInfor.ChanelSelected = 0;
                            if (DisplayChannelTextbox)
                            {
                                dgv[DGV_INDEX.CHANEL_TEXTBOX, e.RowIndex].Value = this.DataGridView1[DGV_INDEX.CHANEL_LIST, e.RowIndex].Value;
                            }
                        }

                        if (graphChanelInfor.ChanelSelected >= 0)
                        {
                            // Choosing a channel resets the row's axis to that channel's full
                            // LowLimit..HighLimit range, discarding any earlier manual axis
                            // values.
                            ChanelInfor chanelInfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected].
                                ChanelInforList[graphChanelInfor.ChanelSelected];
                            graphChanelInfor.LowAxis = chanelInfor.LowLimit;
                            graphChanelInfor.HighAxis = chanelInfor.HighLimit;

                            flgGraphDataChanged = true;
                            flgXMLFileSave = true;
                        }
                        break;
                    case DGV_INDEX.LOW_LIMIT:
                        // An emptied cell is ignored and the axis keeps its old low value.
                        if (dgv[e.ColumnIndex, e.RowIndex].Value != null)
                        {
                            ChanelInfor chanelInfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected].
                                ChanelInforList[graphChanelInfor.ChanelSelected];
                            if (IsNumeric(dgv[DGV_INDEX.LOW_LIMIT, e.RowIndex].Value.ToString()))
                            {
                                double CheckNewValue = Convert.ToDouble(dgv[DGV_INDEX.LOW_LIMIT, e.RowIndex].Value);
                                double CheckMaxValue = graphChanelInfor.HighAxis;
                                double CheckMinValue;
                                // The lowest allowed value depends on the limit mode: the
                                // control's custom limit, the channel's own LowLimit, or otherwise
                                // the row's LowAxisLimit.
                                switch (GraphLimitMode)
                                {
                                    case LimitMode.Custom:
                                        CheckMinValue = LowCustomLimit;
                                        break;
                                    case LimitMode.FollowChanel:
                                        CheckMinValue = chanelInfor.LowLimit;
                                        break;
                                    default:
                                        CheckMinValue = graphChanelInfor.LowAxisLimit;
                                        break;
                                }
                                // The new low value must be at or above the minimum and strictly
                                // below the current high axis. Example: minimum 0, HighAxis 100:
                                // 50 is accepted, while -1 and 100 are rejected without touching
                                // the model or the flags.
                                if (CheckNewValue < CheckMinValue || CheckNewValue >= CheckMaxValue)
                                {
                                    break;
                                }
                                // The value goes through the channel's MakeText and back, so the
                                // stored number matches the channel's display formatting.
                                graphChanelInfor.LowAxis = Convert.ToDouble(chanelInfor.MakeText(CheckNewValue));
                                flgGraphDataChanged = true;
                                flgXMLFileSave = true;
                            }
                            else
                            {
                                // Non-numeric text is replaced by the current low axis value,
                                // formatted by the channel.
                                dgv[DGV_INDEX.LOW_LIMIT, e.RowIndex].Value = chanelInfor.MakeText(graphChanelInfor.LowAxis);
                            }
                        }
                        
                        break;
                    case DGV_INDEX.HIGH_LIMIT:
                        // Nothing follows the switch, so returning here has the same effect as a
                        // break.
                        if (dgv[e.ColumnIndex, e.RowIndex].Value == null)
                        {
                            return;
                        }
                        ChanelInfor chanelInfor1 = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected].
                                ChanelInforList[graphChanelInfor.ChanelSelected];
                        if (IsNumeric(dgv[DGV_INDEX.HIGH_LIMIT, e.RowIndex].Value.ToString()))
                        {
                            double CheckNewValue = Convert.ToDouble(dgv[DGV_INDEX.HIGH_LIMIT, e.RowIndex].Value);
                            double CheckMinValue = graphChanelInfor.LowAxis;
                            double CheckMaxValue;
                            // The upper bound is chosen the same way as for the low limit: custom
                            // limit, channel HighLimit, or the row's HighAxisLimit.
                            switch (GraphLimitMode)
                            {
                                case LimitMode.Custom:
                                    CheckMaxValue = HighCustomLimit;
                                    break;
                                case LimitMode.FollowChanel:
                                    CheckMaxValue = chanelInfor1.HighLimit;
                                    break;
                                default:
                                    CheckMaxValue = graphChanelInfor.HighAxisLimit;
                                    break;
                            }
                            // The high value must be strictly above LowAxis and at most the
                            // maximum. Example: LowAxis 0, maximum 100: 100 is accepted, while 0
                            // and 101 are rejected.
                            if (CheckNewValue <= CheckMinValue || CheckNewValue > CheckMaxValue)
                            {
                                break;
                            }
                            graphChanelInfor.HighAxis = Convert.ToDouble(chanelInfor1.MakeText(CheckNewValue));
                            flgGraphDataChanged = true;
                            flgXMLFileSave = true;
                        }
                        else
                        {
                            // Non-numeric text is replaced by the current high axis value,
                            // formatted by the channel.
                            dgv[DGV_INDEX.HIGH_LIMIT, e.RowIndex].Value = chanelInfor1.MakeText(graphChanelInfor.HighAxis);
                        }
                        
                        break;
                    case DGV_INDEX.DISPLAY:
                        // The display checkbox value is cast straight to bool and written to the
                        // model row.
                        MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[e.RowIndex].DisplayEnable = (bool)dgv[e.ColumnIndex, e.RowIndex].Value;
                        flgGraphDataChanged = true;
                        flgXMLFileSave = true;
                        
                        break;
                }
            }
        }

        /// <summary>
        /// Accepts any text that double.TryParse can read with NumberStyles.Any in the current
        /// culture, which admits signs, separators, exponents and currency symbols.
        /// </summary>
        private bool IsNumeric(string str)
        {
            double OutputNum;
            return double.TryParse(str, System.Globalization.NumberStyles.Any, null, out OutputNum);
        }
        /// <summary>
        /// Commits device and channel combo edits immediately, so CellValueChanged runs on each
        /// pick instead of waiting for the cell to lose focus.
        /// </summary>
        private void DataGridView1_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.IsCurrentCellDirty)
            {
                if (dgv.CurrentCell.ColumnIndex == DGV_INDEX.DEVICE_LIST || dgv.CurrentCell.ColumnIndex == DGV_INDEX.CHANEL_LIST)
                {
                    dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        /// <summary>
        /// A double-click on the color column opens a color picker, seeded with the cell's current
        /// back color as both the starting and the custom color.
        /// </summary>
        private void DataGridView1_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            
            DataGridView dgv = (DataGridView)sender;
            if (e.RowIndex >= 0 && e.RowIndex < MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count
                && e.ColumnIndex == DGV_INDEX.COLOR)
            {
                GraphChanelInfor graphChanelInfor = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[e.RowIndex];


                ColorDialog MyDialog = new ColorDialog();
                MyDialog.Color = dgv[e.ColumnIndex,e.RowIndex].Style.BackColor;
                MyDialog.AllowFullOpen = true;
                MyDialog.SolidColorOnly = true;
                // ColorTranslator.ToOle turns the color into the integer form that CustomColors
                // expects.
                MyDialog.CustomColors = new int[] {System.Drawing.ColorTranslator.ToOle(MyDialog.Color)  };
                // Update the cell color if the user clicks OK 
                if (MyDialog.ShowDialog() == DialogResult.OK)
                {
                    dgv[e.ColumnIndex, e.RowIndex].Style.BackColor = MyDialog.Color;
                    // The selection back color is set to match, so the chosen color stays visible
                    // while the row is selected.
                    dgv[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = dgv[e.ColumnIndex, e.RowIndex].Style.BackColor;
                    // The model keeps its own copy of the color through SetRGBColor, separate from
                    // the cell style.
                    graphChanelInfor.SetRGBColor(MyDialog.Color);
                    flgGraphDataChanged = true;
                    flgXMLFileSave = true;
                   
                   
                }
            }

        }

        /// <summary>
        /// Keeps column widths fitted to the grid whenever it is resized.
        /// </summary>
        private void DataGridView1_Resize(object sender, System.EventArgs e)
        {
            if(sender != null)
            {
                ResizeGgvColumns();
            }
            
        }
        
        /// <summary>
        /// After rows are removed, re-enables or disables adding based on the channel cap and
        /// renumbers the row headers.
        /// </summary>
        private void DataGridView1_RowsRemoved(object sender,System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv != null)
            {
                // RowCount includes the new-row placeholder while adding is allowed, so one is
                // taken off to count only real channels.
                int rowcount = dgv.RowCount;
                if (dgv.AllowUserToAddRows)
                {
                    rowcount--;
                }
                // At or above GraphChanelMax the placeholder is removed by turning adding off.
                // Below the cap, adding goes back to the user-level setting.
                if (rowcount >= MyGraphSystemInfor.MySystemParamater.MyChartInfor.GraphChanelMax)
                {
                    dgv.AllowUserToAddRows = false;
                }
                else
                {
                    dgv.AllowUserToAddRows = _AllowUserAddGrapChanel;
                }
                // Headers are numbered from 1 in row order, skipping the placeholder row.
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (!dgv.Rows[i].IsNewRow)
                    {
                        dgv.Rows[i].HeaderCell.Value = (i + 1).ToString();
                    }
                }
                ResizeGgvColumns();
            }
        }
        
        /// <summary>
        /// Vetoes or carries out a user row delete, keeping the selected-channel index and the
        /// model list in step with the grid.
        /// </summary>
        private void DataGridView1_UserDeletingRow(object sender,System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if(!_AllowUserAddGrapChanel)
            {
                e.Cancel = true;
                return;
            }
            // The placeholder is excluded from the count, and the last real channel can never be
            // deleted. Example: two rows plus the placeholder gives 2, so the delete proceeds,
            // while one real row is cancelled.
            int rowcount = dgv.Rows.Count;
            if (dgv.AllowUserToAddRows)
            {
                rowcount--;
            }
            if(rowcount <= 1)
            {
                e.Cancel = true;
                return;
            }
            int deletingRow = e.Row.Index;

            ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            // Deleting at or before the selected row shifts the selection index down by one.
            // Example: selected 3, row 1 deleted, so the selection becomes 2.
            if (deletingRow <= chartInfor.GraphChanelSelectedIndex)
            {
                chartInfor.GraphChanelSelectedIndex = chartInfor.GraphChanelSelectedIndex - 1;
                flgXMLFileSave = true;
                flgGraphChanelChanged = true;
            }
            if(deletingRow <= MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count)
            {
                // The model entry is removed here, before the grid drops the row, so RowsRemoved
                // then sees the reduced model.
                MyGraphSystemInfor.MySystemParamater.RemoveGraphChanel(deletingRow);
                flgChartSettingChanged = true;
            }
    
        }
       
        /// <summary>
        /// Renumbers every real row's header from 1 and refits the columns after rows are added.
        /// </summary>
        private void DataGridView1_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv != null)
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if(!dgv.Rows[i].IsNewRow)
                    {
                        dgv.Rows[i].HeaderCell.Value = (i + 1).ToString();
                    }
                }
                ResizeGgvColumns();

            }
        }
       
        /// <summary>
        /// Builds a model channel for the row the user just started, using the default device and
        /// channel of a fresh GraphChanelInfor.
        /// </summary>
        private void DataGridView1_UserAddedRow(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            GraphChanelInfor graphChanelInfor = new GraphChanelInfor();
            ChanelInfor chanelInfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected].
                ChanelInforList[graphChanelInfor.ChanelSelected];
            // In custom mode the new row's axis bounds come from the control-wide custom limits.
            // In other modes the defaults of GraphChanelInfor are kept.
            switch(GraphLimitMode)
            {
                case LimitMode.Custom:
                    graphChanelInfor.LowAxisLimit = LowCustomLimit;
                    graphChanelInfor.HighAxisLimit = HighCustomLimit;
                    break;
                case LimitMode.FollowChanel:
                    break;
            }
            // The visible axis starts at the chosen channel's full range.
            graphChanelInfor.LowAxis = chanelInfor.LowLimit;
            graphChanelInfor.HighAxis = chanelInfor.HighLimit;
            if (MyGraphSystemInfor.MySystemParamater.AddGraphChanel(graphChanelInfor))
            {
                // While adding is allowed, e.Row is the new placeholder and the row just filled in
                // sits one above it.
                int finalrow = dgv.AllowUserToAddRows? e.Row.Index -1 : e.Row.Index;
                if (finalrow >= 0)
                {
                    // If the row cannot be filled from the model, both the model entry and the
                    // grid row are removed again, keeping the two lists aligned.
                    if (!UpdateDataToDgv(graphChanelInfor, finalrow))
                    {
                        MyGraphSystemInfor.MySystemParamater.RemoveGraphChanel(finalrow);
                        dgv.Rows.RemoveAt(finalrow);

                    }
                    else
                    {
                        // A successfully added row becomes the selected channel.
                        MyGraphSystemInfor.MySystemParamater.MyChartInfor.GraphChanelSelectedIndex = finalrow;
                        flgGraphChanelChanged = true;
                    }
                    // Example: with GraphChanelMax 8, filling row index 7 makes 8 channels, so
                    // adding is turned off and the trailing placeholder is dropped.
                    if (finalrow + 1 >= MyGraphSystemInfor.MySystemParamater.MyChartInfor.GraphChanelMax)
                    {
                        dgv.AllowUserToAddRows = false;
                        if (dgv.Rows[dgv.RowCount - 1].IsNewRow)
                        {
                            dgv.Rows.RemoveAt(dgv.RowCount - 1);
                        }
                    }

                }
            }
            else
            {
                // When the model refuses the channel, the grid row above the placeholder is
                // removed and further adding is turned off.
                dgv.Rows.RemoveAt(e.Row.Index - 1);
                dgv.AllowUserToAddRows = false;
            }
        }
        

        /// <summary>
        /// Makes the row of the first enumerated selected cell that maps to a model channel the
        /// selected channel. Later selected cells are ignored.
        /// </summary>
        private void DataGridView1_SelectionChanged(object sender, System.EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            
            foreach(DataGridViewCell cell in dgv.SelectedCells)
            {
               
                if(cell.RowIndex >= 0 && cell.RowIndex < MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count)
                {
                    MyGraphSystemInfor.MySystemParamater.MyChartInfor.GraphChanelSelectedIndex = cell.RowIndex;
                    flgGraphChanelChanged = true;
                    
                    break;
                }
                
            }
        }
        // catch error event
        private void DataGridView1_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            // The message boxes appear only in debug mode and report which kind of grid operation
            // failed.
            if(DebugMode)
            {
                MessageBox.Show("Error happened " + e.Context.ToString());
                if (e.Context == DataGridViewDataErrorContexts.Commit)
                {
                    MessageBox.Show("Commit error");
                }
                if (e.Context == DataGridViewDataErrorContexts.CurrentCellChange)
                {
                    MessageBox.Show("Cell change");
                }
                if (e.Context == DataGridViewDataErrorContexts.Parsing)
                {
                    MessageBox.Show("parsing error");
                }
                if (e.Context == DataGridViewDataErrorContexts.LeaveControl)
                {
                    MessageBox.Show("leave control error");
                }
            }
            // Only constraint errors are absorbed: row and cell get an error mark and the
            // exception is not rethrown. Other errors keep the grid's own ThrowException choice.
            if (e.Exception is ConstraintException)
            {
                DataGridView view = (DataGridView)sender;
                view.Rows[e.RowIndex].ErrorText = "an error";
                view.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "an error";

                e.ThrowException = false;
            }
        }

        #region button control

        /// <summary>
        /// Toggles the time settings panel. The chart settings panel is always closed so that only
        /// one settings panel is open at a time.
        /// </summary>
        private void ButtonChartTimeSettings_Click(object sender, System.EventArgs e)
        {
            Button bt = (Button)sender;
            // While a settings panel is open the cursors panel is hidden. On close it comes back
            // only if cursors are switched on in the model.
            groupBoxChartTimeSetting.Visible = !groupBoxChartTimeSetting.Visible;
            groupBoxChartSettings.Visible = false;
            if(groupBoxChartTimeSetting.Visible)
            {
                groupBoxCursors.Visible = false;
            }
            else
            {
                groupBoxCursors.Visible = MyGraphSystemInfor.MySystemParamater.MyChartInfor.CursorsVisible;
            }

        }
        /// <summary>
        /// Same toggle as the time settings button, for the chart settings panel, with the same
        /// cursors-panel rule.
        /// </summary>
        private void ButtonChartSettings_Click(object sender, System.EventArgs e)
        {
            // 共通なグループボックスなので、位置だけ変更する
            groupBoxChartSettings.Location = groupBoxChartTimeSetting.Location;
            groupBoxChartSettings.Visible = !groupBoxChartSettings.Visible;
            groupBoxChartTimeSetting.Visible = false;
            if (groupBoxChartSettings.Visible)
            {
                groupBoxCursors.Visible = false;
            }
            else
            {
                groupBoxCursors.Visible = MyGraphSystemInfor.MySystemParamater.MyChartInfor.CursorsVisible;
            }
        }
        
        /// <summary>
        /// Toggles cursor display in the model and brings the button color, the cursor column and
        /// the cursor drawing into line with the new state.
        /// </summary>
        private void ButtonCursorsDisplay_Click(object sender, System.EventArgs e)
        {
            groupBoxCursors.Location = groupBoxChartTimeSetting.Location;
            ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            chartInfor.CursorsVisible = !chartInfor.CursorsVisible;
            // cursor_dis keeps a copy of the model flag.
            cursor_dis=chartInfor.CursorsVisible;
            if(chartInfor.CursorsVisible)
            {
                // An empty configured color means none was set, so a fixed fallback color is used
                // instead.
                if(!ButtonActiveColor.IsEmpty)
                {
                    buttonCursorsDisplay.BackColor = ButtonActiveColor;
                }
                else
                {
                    buttonCursorsDisplay.BackColor = System.Drawing.Color.HotPink;
                }
                // Showing cursors draws them at once. Hiding them only asks for a chart reload.
                paintimage_cursor();


            }
            else
            {
                if (!ButtonDefaultColor.IsEmpty)
                {
                    buttonCursorsDisplay.BackColor = ButtonDefaultColor;
                }
                else
                {
                    buttonCursorsDisplay.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                }
                flgChartReLoad = true;
            }
            lblcurziku.Visible = false;
            // The cursor column follows the cursor state unless the column is disabled in
            // DgvColomnsDisable, in which case it stays hidden.
            if(!DgvColomnsDisable[DGV_INDEX.CURSORS])
            {
                DataGridView1.Columns[DGV_INDEX.CURSORS].Visible = chartInfor.CursorsVisible;
            }
            else
            {
                DataGridView1.Columns[DGV_INDEX.CURSORS].Visible = false;
            }
            
            ResizeGgvColumns();
            // When cursors are hidden, every cursor cell is blanked so no stale readings remain.
            if (!chartInfor.CursorsVisible)
            {
                for (int i = 0; i < DataGridView1.Rows.Count; i++)
                {
                    DataGridViewTextBoxCell c = (DataGridViewTextBoxCell)DataGridView1[DGV_INDEX.CURSORS, i];
                    c.Value = "";
                }
            }
        }
        #endregion

        #region chart time control
        /// <summary>
        /// Recomputes the auto-mode time window so that it ends a little past the current time,
        /// aligned to a round start. The result is stored as the AUTO_MODE start and end ticks.
        /// </summary>
        private void ResetAutoTime()
        {
            DateTime NowTimes = DateTime.Now; //現在のDateTime.Now
            // Seconds and milliseconds are dropped first, so the start falls on a whole minute
            // before any shifting.
            NowTimes = NowTimes.AddSeconds(-NowTimes.Second); //NowTime.Second秒戻す
            NowTimes = NowTimes.AddMilliseconds(-NowTimes.Millisecond); //NowTime.Millisecond秒戻す

            // The start is placed one twelfth of the period before now. Times are in ticks of 100
            // ns, so 36000000000 ticks is one hour and 600000000 ticks is one minute.
            autoStartTime = NowTimes.Ticks - MyGraphSystemInfor.MySystemParamater.MyChartInfor.AutoModeAsPeriod / 12L;
            NowTimes = new DateTime(autoStartTime);

            // Periods of five hours or more snap the start back to the whole hour. Periods from
            // one hour up snap it back to a multiple of ten minutes. Example: now 10:37, period 1
            // hour: 10:32 after the twelfth, then 10:30, so the window is 10:30 to 11:30.
            if(MyGraphSystemInfor.MySystemParamater.MyChartInfor.AutoModeAsPeriod >= 5L * 36000000000L)
            {
                autoStartTime -= NowTimes.Minute * 600000000L; //NowTime.Minute分戻す
            }
            else if(MyGraphSystemInfor.MySystemParamater.MyChartInfor.AutoModeAsPeriod >= 36000000000L)
            {
                autoStartTime -= NowTimes.Minute % 10 * 600000000L; //NowTime.Minute分戻す
            }
            else
            {
                // Periods under an hour start one minute earlier instead. Example: now 10:37,
                // period 30 minutes: 10:34:30 after the twelfth, so the start is 10:33:30.
                autoStartTime = NowTimes.AddMinutes(-1).Ticks;
            }

            NowTimes = new DateTime(autoStartTime);

            autoEndTime = autoStartTime + MyGraphSystemInfor.MySystemParamater.MyChartInfor.AutoModeAsPeriod;

            // The window is stored in the model, and the flags ask for the chart, its axis labels
            // and the saved settings to follow.
            MyGraphSystemInfor.MySystemParamater.MyChartInfor.StartTimes[ChartInfor.CHART_MODE.AUTO_MODE] = autoStartTime;
            MyGraphSystemInfor.MySystemParamater.MyChartInfor.EndTimes[ChartInfor.CHART_MODE.AUTO_MODE] = autoEndTime;

            flgXMLFileSave = true;
            flgAutoModeTimeReset = true;
            flgXAxisLabelUpdate = true;
            flgChartTimeSettingChanged = true;
            if(DebugMode)
            {
                Console.WriteLine("ResetAutoTime");
                Console.WriteLine(NowTimes.ToString());
                Console.WriteLine(new DateTime(autoStartTime).ToString());
                Console.WriteLine(new DateTime(autoEndTime).ToString());
            }
        }

        /// <summary>
        /// Moves the hours-mode start and end pickers to the newly chosen day while keeping their
        /// time of day. Those assignments raise their own handlers, which store the new ticks.
        /// </summary>
        private void DateTimePickerHoursModeOfDay_ValueChanged(object sender, System.EventArgs e)
        {
            if (flgIniChart)
            {
                DateTimePicker dtp = (DateTimePicker)sender;
                ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
                chartInfor.SelectedDay = dtp.Value.Ticks;
                DateTimePickerHoursModeOfStart.Value = new DateTime(dtp.Value.Year,dtp.Value.Month,dtp.Value.Day,
                                        DateTimePickerHoursModeOfStart.Value.Hour,
                                        DateTimePickerHoursModeOfStart.Value.Minute,
                                        DateTimePickerHoursModeOfStart.Value.Second);
                DateTimePickerHoursModeOfEnd.Value = new DateTime(dtp.Value.Year, dtp.Value.Month, dtp.Value.Day,
                                        DateTimePickerHoursModeOfEnd.Value.Hour,
                                        DateTimePickerHoursModeOfEnd.Value.Minute,
                                        DateTimePickerHoursModeOfEnd.Value.Second);
                flgChartTimeSettingChanged = true;
                flgFileReload = true;
                flgXMLFileSave = true;
               
            }
        }
        /// <summary>
        /// Steps the day picker back by one day (24 hours in 100 ns ticks), clamped to the picker's
        /// MinDate. Setting Value raises the day picker's ValueChanged handler.
        /// </summary>
        private void ButtonHoursModeOfDayDown_Click(object sender, System.EventArgs e)
        {
            DateTimePicker dtp = DateTimePickerHoursModeOfDay;
    
            long newTime = dtp.Value.Ticks - 24L * 3600L * 1000L * 1000L * 10L;
            if(newTime < dtp.MinDate.Ticks)
            {
                newTime = dtp.MinDate.Ticks;
            }

            dtp.Value = new DateTime(newTime);
        }

        /// <summary>
        /// Steps the day picker forward by one day, clamped to the picker's MaxDate.
        /// </summary>
        private void ButtonHoursModeOfDayUp_Click(object sender, System.EventArgs e)
        {
            DateTimePicker dtp = DateTimePickerHoursModeOfDay;

            long newTime = dtp.Value.Ticks + 24L * 3600L * 1000L * 1000L * 10L;
            if (newTime > dtp.MaxDate.Ticks)
            {
                newTime = dtp.MaxDate.Ticks;
            }

            dtp.Value = new DateTime(newTime);
        }

        /// <summary>
        /// Stores the hours-mode start and rebuilds the x grid. A data reload is requested only
        /// when the chart's span in days differs from Nichikan.
        /// </summary>
        private void DateTimePickerHoursModeOfStart_ValueChanged(object sender, System.EventArgs e)
        {
            if (flgIniChart)
            {
                DateTimePicker dtp = (DateTimePicker)sender;
                MyGraphSystemInfor.MySystemParamater.MyChartInfor.StartTimes[ChartInfor.CHART_MODE.HOURS_MODE] = dtp.Value.Ticks;
                ResetXgrids();
                flgChartTimeSettingChanged = true;
                if(Nichikan != MyGraphSystemInfor.MySystemParamater.MyChartInfor.GetChartTimeAsDays())
                {
                    flgFileReload = true;
                }

                flgXMLFileSave = true;
            }
        }

        /// <summary>
        /// Mirror of the start handler, for the hours-mode end time.
        /// </summary>
        private void DateTimePickerHoursModeOfEnd_ValueChanged(object sender, System.EventArgs e)
        {
            if (flgIniChart)
            {
                DateTimePicker dtp = (DateTimePicker)sender;
                MyGraphSystemInfor.MySystemParamater.MyChartInfor.EndTimes[ChartInfor.CHART_MODE.HOURS_MODE] = dtp.Value.Ticks;
                ResetXgrids();
                flgChartTimeSettingChanged = true;
                if (Nichikan != MyGraphSystemInfor.MySystemParamater.MyChartInfor.GetChartTimeAsDays())
                {
                    flgFileReload = true;
                }
                flgXMLFileSave = true;
            }
        }
        /// <summary>
        /// Stores the day-mode start and keeps the end picker within 30 days after it.
        /// </summary>
        private void ApplyDayModeStart(object sender)
        {
            ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            DateTimePicker dtp = (DateTimePicker)sender;
            chartInfor.StartTimes[ChartInfor.CHART_MODE.DAY_MODE] = dtp.Value.Ticks;

            // The end picker's lower bound follows the start, so the end cannot be picked before
            // the start.
            DateTimePickerDayModeEnd.MinDate = DateTimePickerDayModeStart.Value;
            // Example: start Jan 1, end Mar 1: the end is pulled back to Jan 31 and the model end
            // is updated to match.
            if(DateTime.Compare(DateTimePickerDayModeEnd.Value, DateTimePickerDayModeStart.Value.AddDays(30)) > 0)
            {
                DateTimePickerDayModeEnd.Value = DateTimePickerDayModeStart.Value.AddDays(30);
                chartInfor.EndTimes[ChartInfor.CHART_MODE.DAY_MODE] = DateTimePickerDayModeEnd.Value.Ticks;
            }

            ResetXgrids();
            flgChartTimeSettingChanged = true;
            flgFileReload = true;
            flgXMLFileSave = true;
        }
        /// <summary>
        /// Changes are applied on each value change only when the Tag is not empty. Opening the
        /// drop-down clears the Tag, so calendar browsing waits for CloseUp, while typed keys set
        /// the Tag so typed edits apply at once.
        /// </summary>
        private void DateTimePickerDayModeStart_ValueChanged(object sender, System.EventArgs e)
        {
            if (flgIniChart)
            {
                string initag = (string)DateTimePickerDayModeStart.Tag;
                if (initag != "")
                {
                    ApplyDayModeStart(sender);
                }
            }
        }

        /// <summary>
        /// Same Tag rule as the start picker, for the end picker.
        /// </summary>
        private void DateTimePickerDayModeEnd_ValueChanged(object sender, System.EventArgs e)
        {
            if (flgIniChart)
            {
                string initag = (string)DateTimePickerDayModeEnd.Tag;
                if (initag != "")
                {
                    ApplyDayModeEnd(sender);
                }
            }
        }

        /// <summary>
        /// Closing the calendar always applies the chosen start, whatever the Tag holds.
        /// </summary>
        private void DateTimePickerDayModeStart_CloseUp(object sender, System.EventArgs e)
        {
            ApplyDayModeStart(sender);
        }

        /// <summary>
        /// Stores the day-mode end and keeps the start picker within 30 days before it, mirroring
        /// ApplyDayModeStart.
        /// </summary>
        private void ApplyDayModeEnd(object sender)
        {
            ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            DateTimePicker dtp = (DateTimePicker)sender;
            chartInfor.EndTimes[ChartInfor.CHART_MODE.DAY_MODE] = dtp.Value.Ticks;

            DateTimePickerDayModeStart.MaxDate = DateTimePickerDayModeEnd.Value;
            if (DateTime.Compare(DateTimePickerDayModeStart.Value, DateTimePickerDayModeEnd.Value.AddDays(-30)) < 0)
            {
                DateTimePickerDayModeStart.Value = DateTimePickerDayModeEnd.Value.AddDays(-30);
                chartInfor.StartTimes[ChartInfor.CHART_MODE.DAY_MODE] = DateTimePickerDayModeStart.Value.Ticks;
            }
            ResetXgrids();
            flgChartTimeSettingChanged = true;
            flgFileReload = true;
            flgXMLFileSave = true;
        }

        /// <summary>
        /// Closing the calendar always applies the chosen end, whatever the Tag holds.
        /// </summary>
        private void DateTimePickerDayModeEnd_CloseUp(object sender, System.EventArgs e)
        {
            ApplyDayModeEnd(sender);
        }
        /// <summary>
        /// Marks keyboard editing, so the ValueChanged handler applies each typed change.
        /// </summary>
        private void DateTimePickerDayModeStart_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            DateTimePickerDayModeStart.Tag = "KEY";
        }
        /// <summary>
        /// Marks drop-down use, so changes wait for CloseUp.
        /// </summary>
        private void DateTimePickerDayModeStart_DropDown(object sender, System.EventArgs e)
        {
            DateTimePickerDayModeStart.Tag = "";
        }

        private void DateTimePickerDayModeEnd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            DateTimePickerDayModeEnd.Tag = "KEY";
        }
        private void DateTimePickerDayModeEnd_DropDown(object sender, System.EventArgs e)
        {
            DateTimePickerDayModeEnd.Tag = "";
        }
        /// <summary>
        /// Turns the picker's time of day into an auto-mode period in ticks, then recomputes the
        /// auto window and the x grid. Example: 02:30:00 gives 2 hours plus 30 minutes, which is
        /// 90000000000 ticks.
        /// </summary>
        private void DateTimePickerAutoModeOfHours_ValueChanged(object sender, System.EventArgs e)
        {
            if(flgIniChart)
            {
                DateTimePicker dtp = (DateTimePicker)sender;
                long added_time = ((long)(dtp.Value.Hour)) * 36000000000L;
                added_time += ((long)(dtp.Value.Minute)) * 600000000L;
                added_time += ((long)(dtp.Value.Second)) * 10000000L;
                MyGraphSystemInfor.MySystemParamater.MyChartInfor.AutoModeAsPeriod = added_time;
                ResetAutoTime();
                ResetXgrids();
                flgXMLFileSave = true;
            }
        }

        /// <summary>
        /// Each combo entry is a whole number of hours, one more than its index. Example: index 0
        /// gives one hour and index 5 gives six hours.
        /// </summary>
        private void cbxAutoModeOfHours_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (flgIniChart)
            {
                long added_time = ((long)(cbxAutoModeOfHours.SelectedIndex + 1)) * 36000000000L;
               
                MyGraphSystemInfor.MySystemParamater.MyChartInfor.AutoModeAsPeriod = added_time;
                ResetAutoTime();
                ResetXgrids();
                flgXMLFileSave = true;
            }
        }

        /// <summary>
        /// Stores the selected entry as the sample time. An entry that is not an integer leaves
        /// SampleTime as it was.
        /// </summary>
        private void comboBoxSamplingTime_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(flgIniChart)
            {
                ComboBox cb = (ComboBox)sender;
                ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
                int intCombo;
                if (int.TryParse(cb.SelectedItem.ToString(), out intCombo))
                {
                    chartInfor.SampleTime = intCombo;
                }
                
            }
        }

        /// <summary>
        /// Drops any typed character that is not a single digit.
        /// </summary>
        private void comboBoxSamplingTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            int intCombo;
            
            if(!int.TryParse(e.KeyChar.ToString(), out intCombo) )
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Typed text is clamped and matched to the combo's items by comboBoxInputChange.
        /// </summary>
        private void comboBoxSamplingTime_TextUpdate(object sender, EventArgs e)
        {
            comboBoxInputChange(sender);
        }

        /// <summary>
        /// Maps the visible combo index onto a chart mode and switches the time panels to suit that
        /// mode.
        /// </summary>
        private void ComboBoxChartMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (flgIniChart)
            {
                ComboBox cb = (ComboBox)sender;
                ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
                int intCombo = cb.SelectedIndex;
                // The combo hides disabled modes, so its index is shifted up to the enum value.
                // Each disabled mode that sits at or below the picked entry adds one to the index.
                if(DisableAutoMode && intCombo >= ChartInfor.CHART_MODE.AUTO_MODE)
                {
                    intCombo++;
                }
                if (DisableHoursMode && intCombo >= ChartInfor.CHART_MODE.HOURS_MODE)
                {
                    intCombo++;
                }
                // Hours mode shows the hours panel, day mode shows the day panel, and any other
                // mode shows the auto-period combo and its labels.
                chartInfor.ChartMode = intCombo;
                if (chartInfor.ChartMode == ChartInfor.CHART_MODE.HOURS_MODE)
                {
                    groupBoxChartTimeSettingsHours.Visible = true;
                    groupBoxChartTimeSettingsDay.Visible = false;
                    cbxAutoModeOfHours.Visible = false;
                    labelChartTime.Visible = false;
                    labelChartTimeUnit.Visible = false;
                }
                else if (chartInfor.ChartMode == ChartInfor.CHART_MODE.DAY_MODE)
                {
                    groupBoxChartTimeSettingsHours.Visible = false;
                    groupBoxChartTimeSettingsDay.Visible = true;
                    cbxAutoModeOfHours.Visible = false;
                    labelChartTime.Visible = false;
                    labelChartTimeUnit.Visible = false;
                }
                else
                {
                    groupBoxChartTimeSettingsHours.Visible = false;
                    groupBoxChartTimeSettingsDay.Visible = false;
                    cbxAutoModeOfHours.Visible = true;
                    labelChartTime.Visible = true;
                    labelChartTimeUnit.Visible = true;
                    // Entering the remaining mode recomputes the auto window from the current
                    // time.
                    ResetAutoTime();
                }
                ResetXgrids();
                flgChartTimeSettingChanged = true;
                flgFileReload = true;
                flgXMLFileSave = true;
            }
        }
        #endregion

        #region chart to time control
        /// <summary>
        /// The combo items are boxed ints, so the selection is unboxed straight into PenWidth.
        /// </summary>
        private void ComboBoxPenWidth_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(flgIniChart)
            {
                ComboBox cb = (ComboBox)sender;
                ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
                chartInfor.PenWidth = (int)cb.SelectedItem;
                flgChartSettingChanged = true;
                flgXMLFileSave = true;
            }
           
        }

        private void ComboBoxXaxisGrids_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(flgIniChart)
            {
                ComboBox cb = (ComboBox)sender;
                // Edits to the text can leave no item selected, so a null selection is ignored.
                if (cb.SelectedItem != null)
                {
                    ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
                    chartInfor.XAxisGrids = (int)cb.SelectedItem;
                    flgChartSettingChanged = true;
                    flgXMLFileSave = true;
                }

            }
            
        }
        /// <summary>
        /// Same digit-only filter as the sampling-time combo.
        /// </summary>
        private void comboBoxXaxisGrids_KeyPress(object sender, KeyPressEventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            int intCombo;

            if (!int.TryParse(e.KeyChar.ToString(), out intCombo))
            {
                e.Handled = true;
            }
        }

        private void comboBoxXaxisGrids_TextUpdate(object sender, EventArgs e)
        {
            comboBoxInputChange(sender);
        }

        /// <summary>
        /// Clamps typed text in an integer combo to its item range and selects the matching item.
        /// The items must be boxed ints, with the first one the smallest and the last one the
        /// largest.
        /// </summary>
        private void comboBoxInputChange(object sender)
        {
            ComboBox cb = (ComboBox)sender;

            if (cb.Items.Count > 0)
            {
                int minItem = (int)cb.Items[0];
                int maxItem = (int)cb.Items[cb.Items.Count - 1];
                // Input is cut to the text length of the last item. Example: items 1..60 allow two
                // characters, so "123" becomes "12".
                int maxLength = cb.Items[cb.Items.Count - 1].ToString().Length;
                string inputString = cb.Text;
                if (cb.Text.Length > maxLength && maxLength > 0)
                {
                    inputString = cb.Text.Substring(0, maxLength);
                }
                int intInput;
                // Unparsable text becomes 1, which is then clamped into the range like any other
                // value.
                if (!int.TryParse(inputString, out intInput))
                {
                    intInput = 1;
                }
                // Example: items 1..60 and input "75": the value is clamped to 60.
                if (intInput > maxItem)
                {
                    intInput = maxItem;
                }
                else if (intInput < minItem)
                {
                    intInput = minItem;
                }
                // A value inside the range but not among the items (such as 3 when the items are
                // 1, 2, 5, 10) changes nothing.
                if (cb.Items.Contains(intInput))
                {
                    cb.SelectedItem = intInput;
                    cb.SelectedIndex = cb.Items.IndexOf(intInput);
                    cb.Text = intInput.ToString();
                    // Short text keeps the caret at the end so typing can go on. Text at full
                    // length is selected so the next key replaces it.
                    if (cb.Text.Length < maxLength)
                    {
                        cb.SelectionStart = cb.Text.Length;
                        cb.SelectionLength = 0;
                    }
                    else
                    {
                        cb.SelectionStart = 0;
                        cb.SelectionLength = cb.Text.Length;
                    }
                }
            }
        }
        #endregion
    }
}
