/*
 * Handles chart-settings input and proportional resizing for the Graph control. The Y-grid and
 * axis-display combo box handlers write the chosen values into the shared chart info and raise the
 * settings-changed and XML-save flags, while ResetXgrids rebuilds the X-grid choices from the
 * chart mode and chart time. SaveSizes first records the control's size and the bounds and font of
 * each control up to five nesting levels; ResizeControls later scales them by the ratio of current
 * to saved size, matching controls by name within each depth. Graph_Resize drives the rescale and
 * sets flags asking the axis labels, and a running chart, to refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace GarlaVo
{
    public partial class Graph : UserControl
    {
        /// <summary>
        /// Acts only once flgIniChart is set, so selection changes made while the boxes are being
        /// filled do not alter the settings. The selected item is unboxed straight to int, so the
        /// list must hold boxed ints, or the cast throws.
        /// </summary>
        private void ComboBoxYaxisGrids_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (flgIniChart)
            {
                ComboBox cb = (ComboBox)sender;
                if (cb.SelectedItem != null)
                {
                    ChartInfor tacInfortemp = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
                    tacInfortemp.YAxisGrids = (int)(cb.SelectedItem);
                    flgChartSettingChanged = true;
                    flgXMLFileSave = true;
                }
            }
        }
        /// <summary>
        /// Forwards typed text to the shared comboBoxInputChange handler.
        /// </summary>
        private void comboBoxYaxisGrids_TextUpdate(object sender, EventArgs e)
        {
            comboBoxInputChange(sender);
        }
        /// <summary>
        /// Lets a key through only when its character parses as a single decimal digit. Any other
        /// key, control keys included, is marked handled and never reaches the box.
        /// </summary>
        private void comboBoxYaxisGrids_KeyPress(object sender, KeyPressEventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            int value;
            if (!int.TryParse(e.KeyChar.ToString(), out value))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Maps the selected index onto two flags: 0 hides both axes, 1 shows X only, 2 shows Y
        /// only, and any higher index shows both.
        /// </summary>
        private void ComboBoxAxisDisplay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (flgIniChart)
            {
                ComboBox cb = (ComboBox)sender;
                if (cb.SelectedItem != null)
                {
                    ChartInfor tacInfortemp = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
                    int selectIndex = cb.SelectedIndex;
                    if (selectIndex == 0 || selectIndex == 2)
                    {
                        tacInfortemp.XAxisDisplay = false;
                    }
                    else
                    {
                        tacInfortemp.XAxisDisplay = true;
                    }
                    if (selectIndex == 0 || selectIndex == 1)
                    {
                        tacInfortemp.YAxisDisplay = false;
                    }
                    else
                    {
                        tacInfortemp.YAxisDisplay = true;
                    }
                    flgChartSettingChanged = true;
                    flgXMLFileSave = true;
                }
            }
        }
        /// <summary>
        /// Hides the chart settings panel and moves focus to its close button.
        /// </summary>
        private void buttonCharSettingClose_Click(object sender, EventArgs e)
        {
            groupBoxChartSettings.Visible = false;
            buttonCharSettingClose.Select();
        }
        /// <summary>
        /// Hides the chart time panel and moves focus to its close button.
        /// </summary>
        private void buttonChartTimeSettingClose_Click(object sender, EventArgs e)
        {
            groupBoxChartTimeSetting.Visible = false;
            buttonChartTimeSettingClose.Select();
        }
        /// <summary>
        /// Rebuilds the X-grid list as 1 through XAxisMaxGrids and preselects a default taken from
        /// the chart time. The selection is cleared before Items.Clear so that no stale item stays
        /// selected while the list is empty.
        /// </summary>
        private void ResetXgrids()
        {
            ChartInfor tacInfortemp = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            comboBoxXaxisGrids.SelectedIndex = -1;
            comboBoxXaxisGrids.SelectedItem = null;
            comboBoxXaxisGrids.Items.Clear();
            int[] XgridsList24 = { 24, 24, 12, 6 };
            int[] XgridsList30 = { 6, 6, 12, 18, 24 };
            // Both branches fill the same list and differ only in the divisor and the lookup table
            // used for the default.
            if (tacInfortemp.ChartMode == 2)
            {
                for (int i = 1; i <= tacInfortemp.XAxisMaxGrids; i++)
                {
                    comboBoxXaxisGrids.Items.Add(i);
                }
                // The quotient indexes XgridsList24 when it lies in 0..3. For example, a quotient
                // of 2 picks 12, and 3 picks 6. A quotient of 4 or more is used as is, and a
                // negative one falls to the clamp below.
                int timeValue = (int)(tacInfortemp.GetChartTime() / 864000000000);
                if (timeValue >= 0 && timeValue < XgridsList24.Length)
                    timeValue = XgridsList24[timeValue];
                // Keeps the default at least 1, the smallest item in the list.
                if (timeValue < 1)
                    timeValue = 1;
                comboBoxXaxisGrids.SelectedItem = timeValue;
            }
            else
            {
                for (int i = 1; i <= tacInfortemp.XAxisMaxGrids; i++)
                {
                    comboBoxXaxisGrids.Items.Add(i);
                }
                // The quotient indexes XgridsList30 when it lies in 0..4. For example, 0 picks 6
                // and 4 picks 24. Values of 5 or more pass through unchanged, and negatives end up
                // as 1.
                int timeValue = (int)(tacInfortemp.GetChartTime() / 36000000000);
                if (timeValue >= 0 && timeValue < XgridsList30.Length)
                    timeValue = XgridsList30[timeValue];
                if (timeValue < 1)
                    timeValue = 1;
                comboBoxXaxisGrids.SelectedItem = timeValue;
            }
        }

        /// <summary>
        /// Moving over the label is treated as moving over pictureBox1. The label-local point is
        /// shifted by the label's offset from pictureBox1, so picture_MouseMove receives
        /// coordinates relative to pictureBox1's Left and Top.
        /// </summary>
        private void lblcurziku_MouseMove(object sender, MouseEventArgs e)
        {
            int x = (lblcurziku.Left - pictureBox1.Left + e.X);
            int y = (lblcurziku.Top - pictureBox1.Top + e.Y);
            picture_MouseMove(x, y);
        }

        /// <summary>
        /// Snapshots a control's bounds and font (size, name and style) together with its Name,
        /// which later serves as the lookup key for rescaling.
        /// </summary>
        public static ControlPositionType CreateControlPos(Control ctrl)
        {
            ControlPositionType ctrlPos = new ControlPositionType();
            ctrlPos.Left = ctrl.Left;
            ctrlPos.Top = ctrl.Top;
            ctrlPos.Width = ctrl.Width;
            ctrlPos.Height = ctrl.Height;
            ctrlPos.FontSize = ctrl.Font.Size;
            ctrlPos.FontName = ctrl.Font.Name;
            ctrlPos.FontStyle = ctrl.Font.Style;
            ctrlPos.Name = ctrl.Name;
            return ctrlPos;
        }

        /// <summary>
        /// Linear search by control name. An unnamed control always yields -1, so it is never
        /// rescaled. When names repeat in a list, the first entry wins.
        /// </summary>
        public static int SearchCtrlIndex(Control ctrl, List<ControlPositionType> list)
        {
            if (string.IsNullOrEmpty(ctrl.Name))
                return -1;
            for (int ix = 0; ix < list.Count; ix++)
            {
                if (ctrl.Name == list[ix].Name)
                {
                    return ix;
                }
            }
            return -1;
        }
        /// <summary>
        /// Records the baseline that ResizeControls scales from, so it must run before any resize.
        /// One flat list is built per nesting depth (F0 for direct children, down to F4). The walk
        /// descends only into containers that are not UserControls, and anything below depth five
        /// is not recorded.
        /// </summary>
        private void SaveSizes()
        {
            _uctWidth = this.Width;
            _uctHeight = this.Height;
            _uctF0 = new List<ControlPositionType>();
            _uctF1 = new List<ControlPositionType>();
            _uctF2 = new List<ControlPositionType>();
            _uctF3 = new List<ControlPositionType>();
            _uctF4 = new List<ControlPositionType>();
            foreach (Control ctrlF0 in Controls)
            {
                _uctF0.Add(CreateControlPos(ctrlF0));
                if ((!(ctrlF0 is UserControl) && ctrlF0.HasChildren))
                {
                    foreach (Control ctrlF1 in ctrlF0.Controls)
                    {
                        _uctF1.Add(CreateControlPos(ctrlF1));
                        if ((!(ctrlF1 is UserControl) && ctrlF1.HasChildren))
                        {
                            foreach (Control ctrlF2 in ctrlF1.Controls)
                            {
                                _uctF2.Add(CreateControlPos(ctrlF2));
                                if ((!(ctrlF2 is UserControl) && ctrlF2.HasChildren))
                                {
                                    foreach (Control ctrlF3 in ctrlF2.Controls)
                                    {
                                        _uctF3.Add(CreateControlPos(ctrlF3));
                                        if ((!(ctrlF3 is UserControl) && ctrlF3.HasChildren))
                                        {
                                            foreach (Control ctrlF4 in ctrlF3.Controls)
                                            {
                                                _uctF4.Add(CreateControlPos(ctrlF4));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Scales each recorded control by eWidth and eHeight, the ratios of the current size to
        /// the saved one. For example, when the control grows from 400x300 to 800x450, a child at
        /// Left 50 moves to 100 and Top 40 moves to 60. Lookups use only the name and that depth's
        /// list. A control with no entry keeps its bounds and font, but its children are still
        /// visited.
        /// </summary>
        private void ResizeControls()
        {
            float eWidth = 0;
            float eHeight = 0;
            int fontSize = 10;
            int ctrlIndex = 0;

            eWidth = (float)this.Width;
            eWidth /= (float)_uctWidth;
            eHeight = (float)this.Height;
            eHeight /= (float)_uctHeight;
            // Layout is suspended so that moving and resizing many children triggers one layout
            // pass at ResumeLayout rather than one per change.
            this.SuspendLayout();
            foreach (Control ctrlF0 in Controls)
            {
                ctrlIndex = SearchCtrlIndex(ctrlF0, _uctF0);
                if (ctrlIndex >= 0)
                {
                    ctrlF0.Left = (int)(eWidth * (float) _uctF0[ctrlIndex].Left);
                    ctrlF0.Top = (int)(eHeight * (float) _uctF0[ctrlIndex].Top);
                    int width = (int)(eWidth * (float) _uctF0[ctrlIndex].Width);
                    int height = (int)(eHeight * (float) _uctF0[ctrlIndex].Height);
                    ctrlF0.Size = new System.Drawing.Size(width, height);
                    // The font scales by the smaller ratio so that text fits both ways, and the
                    // result is truncated. A font saved below 13 is capped at 12, and every font
                    // is floored at 9. For example, 9 at scale 1.5 gives 13, which is capped to
                    // 12. 14 at scale 2 stays 28. 10 at scale 0.5 gives 5, which is raised to 9.
                    fontSize = (int)(_uctF0[ctrlIndex].FontSize * Math.Min(eWidth,eHeight));
                    if ((_uctF0[ctrlIndex].FontSize < 13) && (fontSize > (12)))
                    {
                        fontSize = 12;
                    }
                    if (fontSize < 9)
                    {
                        fontSize = 9;
                    }
                    System.Drawing.Font ctlFont = new System.Drawing.Font(_uctF0[ctrlIndex].FontName, fontSize, _uctF0[ctrlIndex].FontStyle);
                    ctrlF0.Font = ctlFont;
                    if (ctrlF0.HasChildren)
                    {
                        foreach (Control ctrlF1 in ctrlF0.Controls)
                        {
                            // Deeper levels repeat the same rule against their own depth list.
                            // Here the font is set before the size, the reverse of the top level.
                            ctrlIndex = SearchCtrlIndex(ctrlF1, _uctF1);
                            if (ctrlIndex >= 0)
                            {
                                ctrlF1.Left = (int)(eWidth * (float)_uctF1[ctrlIndex].Left);
                                ctrlF1.Top = (int)(eHeight * (float)_uctF1[ctrlIndex].Top);
                                fontSize = (int)(_uctF1[ctrlIndex].FontSize * Math.Min(eWidth, eHeight));
                                if ((_uctF1[ctrlIndex].FontSize < 13) && (fontSize > (12)))
                                {
                                    fontSize = 12;
                                }
                                if (fontSize < 9)
                                {
                                    fontSize = 9;
                                }
                                ctlFont = new System.Drawing.Font(_uctF1[ctrlIndex].FontName, fontSize, _uctF1[ctrlIndex].FontStyle);
                                ctrlF1.Font = ctlFont;
                                width = (int)(eWidth * (float)_uctF1[ctrlIndex].Width);
                                height = (int)(eHeight * (float)_uctF1[ctrlIndex].Height);
                                ctrlF1.Size = new System.Drawing.Size(width, height);
                                if (ctrlF1.HasChildren)
                                {
                                    foreach (Control ctrlF2 in ctrlF1.Controls)
                                    {
                                        ctrlIndex = SearchCtrlIndex(ctrlF2, _uctF2);
                                        if (ctrlIndex >= 0)
                                        {
                                            ctrlF2.Left = (int)(eWidth * (float)_uctF2[ctrlIndex].Left);
                                            ctrlF2.Top = (int)(eHeight * (float)_uctF2[ctrlIndex].Top);
                                            fontSize = (int)(_uctF2[ctrlIndex].FontSize * Math.Min(eWidth, eHeight));
                                            if ((_uctF2[ctrlIndex].FontSize < 13) && (fontSize > (12)))
                                            {
                                                fontSize = 12;
                                            }
                                            if (fontSize < 9)
                                            {
                                                fontSize = 9;
                                            }
                                            ctlFont = new System.Drawing.Font(_uctF2[ctrlIndex].FontName, fontSize, _uctF2[ctrlIndex].FontStyle);
                                            ctrlF2.Font = ctlFont;
                                            width = (int)(eWidth * (float)_uctF2[ctrlIndex].Width);
                                            height = (int)(eHeight * (float)_uctF2[ctrlIndex].Height);
                                            ctrlF2.Size = new System.Drawing.Size(width, height);
                                            if (ctrlF2.HasChildren)
                                            {
                                                foreach (Control ctrlF3 in ctrlF2.Controls)
                                                {
                                                    ctrlIndex = SearchCtrlIndex(ctrlF3, _uctF3);
                                                    if (ctrlIndex >= 0)
                                                    {
                                                        ctrlF3.Left = (int)(eWidth * (float)_uctF3[ctrlIndex].Left);
                                                        ctrlF3.Top = (int)(eHeight * (float)_uctF3[ctrlIndex].Top);
                                                        fontSize = (int)(_uctF3[ctrlIndex].FontSize * Math.Min(eWidth, eHeight));
                                                        if ((_uctF3[ctrlIndex].FontSize < 13) && (fontSize > (12)))
                                                        {
                                                            fontSize = 12;
                                                        }
                                                        if (fontSize < 9)
                                                        {
                                                            fontSize = 9;
                                                        }
                                                        ctlFont = new System.Drawing.Font(_uctF3[ctrlIndex].FontName, fontSize, _uctF3[ctrlIndex].FontStyle);
                                                        ctrlF3.Font = ctlFont;
                                                        width = (int)(eWidth * (float)_uctF3[ctrlIndex].Width);
                                                        height = (int)(eHeight * (float)_uctF3[ctrlIndex].Height);
                                                        ctrlF3.Size = new System.Drawing.Size(width, height);
                                                        if (ctrlF3.HasChildren)
                                                        {
                                                            foreach (Control ctrlF4 in ctrlF3.Controls)
                                                            {
                                                                ctrlIndex = SearchCtrlIndex(ctrlF4, _uctF4);
                                                                if (ctrlIndex >= 0)
                                                                {
                                                                    ctrlF4.Left = (int)(eWidth * (float)_uctF4[ctrlIndex].Left);
                                                                    ctrlF4.Top = (int)(eHeight * (float)_uctF4[ctrlIndex].Top);
                                                                    fontSize = (int)(_uctF4[ctrlIndex].FontSize * Math.Min(eWidth, eHeight));
                                                                    if ((_uctF4[ctrlIndex].FontSize < 13) && (fontSize > (12)))
                                                                    {
                                                                        fontSize = 12;
                                                                    }
                                                                    if (fontSize < 9)
                                                                    {
                                                                        fontSize = 9;
                                                                    }
                                                                    ctlFont = new System.Drawing.Font(_uctF4[ctrlIndex].FontName, fontSize, _uctF4[ctrlIndex].FontStyle);
                                                                    ctrlF4.Font = ctlFont;
                                                                    width = (int)(eWidth * (float)_uctF4[ctrlIndex].Width);
                                                                    height = (int)(eHeight * (float)_uctF4[ctrlIndex].Height);
                                                                    ctrlF4.Size = new System.Drawing.Size(width, height);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Clears any text selection in the edit part of these three combo boxes after the
            // rescale.
            this.comboBoxSamplingTime.SelectionLength = 0;
            this.comboBoxXaxisGrids.SelectionLength = 0;
            this.comboBoxYaxisGrids.SelectionLength = 0;
            this.ResumeLayout();
        }
        /// <summary>
        /// A null sender skips everything. Otherwise the label is hidden, the controls are
        /// rescaled, and all three axis-label flags are raised so that the labels are redrawn for
        /// the new size. A reload flag is added only while the chart is running.
        /// </summary>
        private void Graph_Resize(object sender, EventArgs e)
        {
            if (sender != null)
            {
                lblcurziku.Visible = false;
                ResizeControls();
                flgLeftAxisLabelUpdate = true;
                flgRightAxisLabelUpdate = true;
                flgXAxisLabelUpdate = true;
                if (flgChartRunning)
                {
                    flgChartReLoad = true;
                }
            }
        }

        /// <summary>
        /// Rounds both tick counts down to a multiple of offset, then returns how many offset-sized
        /// steps separate them; the result is positive when t1 is later. For example, with offset
        /// 10, ticks 25 and 14 become 20 and 10, so the result is 1. An offset of 0 throws
        /// DivideByZeroException.
        /// </summary>
        internal long DateTimeCompare(DateTime t1, DateTime t2, long offset)
        {
            long total_t1 = t1.Ticks;
            long total_t2 = t2.Ticks;
            total_t1 -= total_t1 % offset;
            total_t2 -= total_t2 % offset;
            long DateTimeDiff = (total_t1 - total_t2) / offset;
            return DateTimeDiff;
        }

        /// <summary>
        /// Releases the designer component container only on an explicit dispose, then lets the
        /// base class release the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
