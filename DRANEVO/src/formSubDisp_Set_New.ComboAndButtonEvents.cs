/*
 * Handles edits and navigation on a settings sub-display. Double-clicks on the two parameter grids
 * open a value-entry dialog, and combo-box changes write the chosen index either to the connected
 * device or into the offline screen-setting data set. Both edit paths follow the same order: raise
 * SubDispUpdateReqCheck, copy DataRD into DataTemporary, reload DataRD from the data set named by
 * RDFStat and run ParaCheck. They then either copy the snapshot back and clear the flag, or clear
 * the flag and set SubDispUpdateReq. Category buttons switch which group box is visible, hover
 * handlers bold fonts and swap button images, and SaveSizes records the form size and nested
 * control positions level by level.
 */
namespace DRANEVO
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using GarlaVo;

    public partial class formSubDisp_Set_New : Form
{
    /// <summary>
    /// Works out an item number from the grid and the clicked row, builds the data key from it and
    /// the column, and opens formSelectWait for row 3 of gridViewPT1 or formSettingDisp for every
    /// other cell. A cancelled dialog returns DataRD to the snapshot taken before the dialog
    /// opened.
    /// </summary>
    private void gridViewPT1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        // Stays 0 when the row matches no case below, so the item number then comes from the
        // column alone.
        ushort num = 0;
        string dicKey = string.Empty;
        // Values of 0 or below are raised to 1 on the next line, so the dialogs always get an
        // equipment number of at least 1.
        int num1 = this._task.OCK.SubSelectEqNo;
        // The pattern combo's index is passed as the hundreds digit and as the second part of the
        // data key for gridViewPT1 cells.
        int baseNumber = this.PT_cmbPTN.SelectedIndex;
        num1 = Math.Max(1, num1);
        DataGridView view = sender as DataGridView;
        // A cell drawn with the control colour as its text colour is treated as inactive, and the
        // handler leaves before any state is touched.
        if (view[e.ColumnIndex, e.RowIndex].Style.ForeColor == SystemColors.Control)
            return;
        // On the live device, ATProhibition can refuse the edit. The return comes before
        // SubDispUpdateReqCheck is set, so there is nothing to undo.
        if ((this._task.RDFStat == ERDFs._PCB1File) && this._task.ATProhibition(num1, false))
            return;
        // Stays true while the edit is in progress. Every later exit from this method sets it back
        // to false.
        this._task.SubDispUpdateReqCheck = true;
        // DataRD is copied into DataTemporary first so that the cancel paths below can copy it
        // back unchanged.
        this._task.DictionaryCopy(this._task.DataRD, this._task.DataTemporary, this._task.GetItemList(EListType._AllRD, 0));
        // DataRD is reloaded from the data set that RDFStat names. _PCB1File has no case, so on
        // the live device DataRD is used as it stands.
        switch (this._task.RDFStat)
        {
            case ERDFs._ReadFile:
                this._task.DictionaryCopy(this._task.DataRead, this._task.DataRD, this._task.GetItemList(EListType._AllRD, 0));
                break;

            case ERDFs._CopyData:
                this._task.DictionaryCopy(this._task.DataCopy, this._task.DataRD, this._task.GetItemList(EListType._AllRD, 0));
                break;

            case ERDFs._ScreenSettingValue:
                this._task.DictionaryCopy(this._task.DataScreenSetting, this._task.DataRD, this._task.GetItemList(EListType._AllRD, 0));
                break;

            case ERDFs._NoneFile:
                this._task.DictionaryCopy(this._task.DataDefaut, this._task.DataRD, this._task.GetItemList(EListType._AllRD, 0));
                break;
        }
        this._task.ParaCheck();
        // Each row of gridViewPT1 gets a base item number. Rows 0 to 2 map to 1, 2 and 3, and row
        // 3 maps to a separate base that is handled by a different dialog.
        if (sender == this.gridViewPT1)
        {
            int rowIndex = e.RowIndex;
            switch (rowIndex)
            {
                case 0:
                    num = 1;
                    break;

                case 1:
                    num = 2;
                    break;

                case 2:
                    num = 3;
                    break;

                case 3:
                    num = 0x45;
                    break;

                default:
                    break;
            }
        }
        else if (sender == this.gridViewPIDBlock)
        {
            // Rows 0 to 4 of gridViewPIDBlock map to consecutive items 0x3f to 0x43. For this grid
            // the column becomes the hundreds digit, not an offset to the item.
            switch (e.RowIndex)
            {
                case 0:
                    num = 0x3f;
                    break;

                case 1:
                    num = 0x40;
                    break;

                case 2:
                    num = 0x41;
                    break;

                case 3:
                    num = 0x42;
                    break;

                case 4:
                    num = 0x43;
                    break;

                default:
                    break;
            }
        }
        // In row 3 of gridViewPT1 the items for one pattern sit next to each other. Column c gives
        // item 0x45 + c and step c, so column 2 gives item 0x47 and step 2.
        if ((sender == this.gridViewPT1) && (e.RowIndex == 3))
        {
            formSelectWait wait1 = new formSelectWait(this._task);
            wait1.EqNo = num1;
            wait1.nCom = (ushort)(num + e.ColumnIndex);
            wait1.StepNo = (ushort)e.ColumnIndex;
            wait1.hundredsDigit = (ushort)baseNumber;
            wait1.tensDigit = 0;
            dicKey = Common.GetDicKey((ushort)(num + e.ColumnIndex), baseNumber);
            // The key must already exist in DataRD, because the Dictionary indexer throws for a
            // missing key.
            wait1.CurrentValue = this._task.DataRD[dicKey];
            // Cancel copies the snapshot back into DataRD, checks it again and clears the flag,
            // leaving SubDispUpdateReq untouched.
            if (wait1.ShowDialog(this) == DialogResult.Cancel)
            {
                this._task.DictionaryCopy(this._task.DataTemporary, this._task.DataRD, this._task.GetItemList(EListType._AllRD, 0));
                this._task.ParaCheck();
                this._task.SubDispUpdateReqCheck = false;
                return;
            }
        }
        else
        {
            formSettingDisp disp1 = new formSettingDisp(this._task);
            // Only row 1 of gridViewPT1 yields 2, so only that row opens in TIME mode.
            // gridViewPIDBlock items start at 0x3f and always open in VALUE mode.
            if (num == 2)
                disp1.DispMode = formSettingDisp.EDispMode.TIME;
            else
                disp1.DispMode = formSettingDisp.EDispMode.VALUE;
            disp1.EqNo = num1;
            if (sender == this.gridViewPT1)
            {
                // In rows 0 to 2 of gridViewPT1, columns are three items apart. Row 1, column 2
                // gives 2 + 2 * 3 = 8, and row 0, column 0 gives 1.
                disp1.nCom = (ushort)(num + (e.ColumnIndex * 3));
                disp1.hundredsDigit = (ushort)baseNumber;
                disp1.tensDigit = 0;
                dicKey = Common.GetDicKey((ushort)(num + (e.ColumnIndex * 3)), baseNumber);
            }
            else
            {
                // For gridViewPIDBlock the item is fixed by the row and the column goes into the
                // key's second part. Row 2, column 3 gives item 0x41 with 3.
                disp1.nCom = num;
                disp1.hundredsDigit = (ushort)e.ColumnIndex;
                disp1.tensDigit = 0;
                dicKey = Common.GetDicKey(num, e.ColumnIndex);
            }
            disp1.CurrentValue = this._task.DataRD[dicKey];
            if (disp1.ShowDialog(this) == DialogResult.Cancel)
            {
                this._task.DictionaryCopy(this._task.DataTemporary, this._task.DataRD, this._task.GetItemList(EListType._AllRD, 0));
                this._task.ParaCheck();
                this._task.SubDispUpdateReqCheck = false;
                return;
            }
        }
        // This is reached only when the dialog was not cancelled. The flag is cleared and a screen
        // refresh is requested.
        this._task.SubDispUpdateReqCheck = false;
        this._task.SubDispUpdateReq = true;
    }

    /// <summary>
    /// Marks every key event it receives as handled, whatever the key.
    /// </summary>
    private void cmbBox_KeyDownUp(object sender, KeyEventArgs e)
    {
        e.Handled = true;
    }

    private void cmbBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Marking KeyPress as handled stops typed characters from being entered into the combo box
        // text.
        e.Handled = true;
    }

    /// <summary>
    /// The combo box's position in lstComboBoxs is taken as its item number. The selection is
    /// compared with the value now stored for it, and only a real change is written. On the live
    /// device the write goes to the device; offline it goes into DataScreenSetting. Any exception
    /// is shown in a message box captioned with this method's name.
    /// </summary>
    private void cmbBox_TextChanged(object sender, EventArgs e)
    {
        try
        {
            string dicKey;
            string str2 = string.Empty;
            string str3 = string.Empty;
            short setPatternNo;
            int num1 = this._task.OCK.SubSelectEqNo;
            // SetPatternNo is 1-based and is read once here. Item 0x20 is stored per pattern under
            // index SetPatternNo - 1.
            int patternNo = this._task.SetPatternNo;
            num1 = Math.Max(1, num1);
            ComboBox box = sender as ComboBox;
            if (box != null)
            {
                // A box that is not in lstComboBoxs gives IndexOf -1, which wraps to 65535 when
                // cast to ushort.
                ushort no = (ushort)this.lstComboBoxs.IndexOf(box);
                // Item 0x77 selects the pattern to show; offline it is written, 1-based, straight into the
                // active data set and skips the compare-and-write path below. On the live device
                // it goes through the normal path, where only SetPatternNo changes and nothing is
                // sent.
                if ((this._task.RDFStat != ERDFs._PCB1File) && (no == 0x77))
                {
                    if (this._task.RDFStat == ERDFs._CopyData)
                    {
                        // Index 0 is stored as pattern 1, and SetPatternNo is kept equal to the
                        // stored value.
                        this._task.DataCopy[Common.GetDicKey(0x77, 0)] = (short)(box.SelectedIndex + 1);
                        this._task.SetPatternNo = (short)(box.SelectedIndex + 1);
                        this._task.SubDispUpdateReq = true;
                        return;
                    }
                    if (this._task.RDFStat == ERDFs._ReadFile)
                    {
                        this._task.DataRead[Common.GetDicKey(0x77, 0)] = (short)(box.SelectedIndex + 1);
                        this._task.SetPatternNo = (short)(box.SelectedIndex + 1);
                        this._task.SubDispUpdateReq = true;
                        return;
                    }
                    if (this._task.RDFStat == ERDFs._ScreenSettingValue)
                    {
                        this._task.DataScreenSetting[Common.GetDicKey(0x77, 0)] = (short)(box.SelectedIndex + 1);
                        this._task.SetPatternNo = (short)(box.SelectedIndex + 1);
                        this._task.SubDispUpdateReq = true;
                        return;
                    }
                    if (this._task.RDFStat == ERDFs._NoneFile)
                    {
                        this._task.DataDefaut[Common.GetDicKey(0x77, 0)] = (short)(box.SelectedIndex + 1);
                        this._task.SetPatternNo = (short)(box.SelectedIndex + 1);
                        this._task.SubDispUpdateReq = true;
                    }
                }
                else
                {
                    // Same save-and-reload sequence as the grid double-click, so the same restore
                    // steps apply on refusal.
                    this._task.SubDispUpdateReqCheck = true;
                    this._task.DictionaryCopy(this._task.DataRD, this._task.DataTemporary, this._task.GetItemList(EListType._AllRD, 0));
                    switch (this._task.RDFStat)
                    {
                        case ERDFs._ReadFile:
                            this._task.DictionaryCopy(this._task.DataRead, this._task.DataRD, this._task.GetItemList(EListType._AllRD, 0));
                            break;

                        case ERDFs._CopyData:
                            this._task.DictionaryCopy(this._task.DataCopy, this._task.DataRD, this._task.GetItemList(EListType._AllRD, 0));
                            break;

                        case ERDFs._ScreenSettingValue:
                            this._task.DictionaryCopy(this._task.DataScreenSetting, this._task.DataRD, this._task.GetItemList(EListType._AllRD, 0));
                            break;

                        case ERDFs._NoneFile:
                            this._task.DictionaryCopy(this._task.DataDefaut, this._task.DataRD, this._task.GetItemList(EListType._AllRD, 0));
                            break;
                    }
                    this._task.ParaCheck();
                    // With pattern 3 selected, item 0x20 uses key index 2. All other items use 0.
                    if (no == 0x20)
                        dicKey = Common.GetDicKey(no, patternNo - 1);
                    else
                        dicKey = Common.GetDicKey(no, 0);
                    // Item 0x77 is compared against SetPatternNo, which is 1-based. Every other
                    // item is compared against its stored value, which is a 0-based index.
                    if (no == 0x77)
                        setPatternNo = this._task.SetPatternNo;
                    else
                        setPatternNo = this._task.DataRD[dicKey];
                    // True only when the selection differs from the current value. For item 0x77
                    // the test is SelectedIndex + 1 against SetPatternNo; otherwise it is
                    // SelectedIndex against the stored value. If the stored value is 4 and index 4
                    // is picked, the else branch only clears the flag.
                    if (((no != 0x77) || (setPatternNo != (box.SelectedIndex + 1))) && ((no == 0x77) || (setPatternNo != box.SelectedIndex)))
                    {
                        if ((this._task.RDFStat == ERDFs._PCB1File) && this._task.ATProhibition(num1, false))
                        {
                            // On refusal the box is put back to the stored value before the
                            // snapshot is restored, so the display matches DataRD again.
                            box.SelectedIndex = this._task.DataRD[dicKey];
                            this._task.DictionaryCopy(this._task.DataTemporary, this._task.DataRD, this._task.GetItemList(EListType._AllRD, 0));
                            this._task.ParaCheck();
                            this._task.SubDispUpdateReqCheck = false;
                            return;
                        }
                        // On the live device, item 0x77 only changes SetPatternNo and nothing is
                        // sent. Every other item is sent as a four-character hex string.
                        if (this._task.RDFStat == ERDFs._PCB1File)
                        {
                            if (no == 0x77)
                            {
                                this._task.SetPatternNo = (short)(box.SelectedIndex + 1);
                            }
                            else
                            {
                                // The hex text is left-padded with zeros and cut to its last four
                                // characters, so hex "A" becomes "000A".
                                str3 = API.Right("0000" + API.ConvShortToHex((short)box.SelectedIndex), 4);
                                // Item 0x20 is addressed with the pattern index SetPatternNo - 1,
                                // matching its data key.
                                if (no == 0x20)
                                    this._task.Sendcomm.OneItemWrite(no, (ushort)(patternNo - 1), 0, str3, true);
                                else
                                    this._task.Sendcomm.OneItemWrite(no, 0, 0, str3, true);
                            }
                        }
                        else
                        {
                            // The first offline edit copies the active data set into
                            // DataScreenSetting and switches RDFStat to it. Later edits skip the
                            // copy and build on the values already stored there.
                            if (this._task.RDFStat != ERDFs._ScreenSettingValue)
                            {
                                switch (this._task.RDFStat)
                                {
                                    case ERDFs._ReadFile:
                                        this._task.DictionaryCopy(this._task.DataRead, this._task.DataScreenSetting, this._task.GetItemList(EListType._AllRD, 0));
                                        break;

                                    case ERDFs._CopyData:
                                        this._task.DictionaryCopy(this._task.DataCopy, this._task.DataScreenSetting, this._task.GetItemList(EListType._AllRD, 0));
                                        break;

                                    case ERDFs._ScreenSettingValue:
                                        this._task.DictionaryCopy(this._task.DataScreenSetting, this._task.DataScreenSetting, this._task.GetItemList(EListType._AllRD, 0));
                                        break;

                                    case ERDFs._NoneFile:
                                        this._task.DictionaryCopy(this._task.DataDefaut, this._task.DataScreenSetting, this._task.GetItemList(EListType._AllRD, 0));
                                        break;
                                }
                                this._task.RDFStat = ERDFs._ScreenSettingValue;
                            }
                            int num2;
                            if (no == 0x20)
                                num2 = (ushort)(patternNo - 1);
                            else
                                num2 = 0;
                            str2 = Common.GetDicKey(no, num2);
                            // The new index goes into both DataScreenSetting and DataRD under the
                            // same key, so the item 140 update below reads a consistent DataRD.
                            this._task.DataScreenSetting[str2] = (short)box.SelectedIndex;
                            this._task.DataRD[str2] = (short)box.SelectedIndex;
                            // For item 0x5f, choice 20 sets bit 0x80 of item 140 and any other choice
                            // removes it, but the removal happens only when A1Flag has bits 0x80
                            // and 2 set and the stored value is at least 0x80, so it cannot go
                            // negative. A1Flag is then reloaded from the new value.
                            if (no == 0x5f)
                            {
                                // The bit is set, not added, so a bit already on stays as it is.
                                if (box.SelectedIndex == 20)
                                {
                                    // Each dictionary is read and written through the same key, so
                                    // the value becomes its own OR with 0x80. For example, 0x05
                                    // becomes 0x85, and 0x85 stays 0x85.
                                    Dictionary<string, short> dataScreenSetting = this._task.DataScreenSetting;
                                    Dictionary<string, short> dictionary2 = dataScreenSetting;
                                    string key = Common.GetDicKey(140, 0);
                                    string str5 = key;
                                    dataScreenSetting[key] = (short)(dictionary2[str5] | 0x80);
                                    Dictionary<string, short> dataRD = this._task.DataRD;
                                    Dictionary<string, short> dictionary3 = dataRD;
                                    string str6 = Common.GetDicKey(140, 0);
                                    string str7 = str6;
                                    dataRD[str6] = (short)(dictionary3[str7] | 0x80);
                                    this._task.A1Flag.IntData = this._task.DataScreenSetting[Common.GetDicKey(140, 0)];
                                }
                                else
                                {
                                    if ((this._task.A1Flag.BitONCheck(0x80) && this._task.A1Flag.BitONCheck(2)) && (this._task.DataRD[Common.GetDicKey(140, 0)] >= 0x80))
                                    {
                                        Dictionary<string, short> dictionary4 = this._task.DataScreenSetting;
                                        Dictionary<string, short> dictionary5 = dictionary4;
                                        string str8 = Common.GetDicKey(140, 0);
                                        string str9 = str8;
                                        // Subtracting 0x80 clears that bit only because the guard
                                        // above requires the value to be at least 0x80. For
                                        // example, 0x85 becomes 0x05.
                                        dictionary4[str8] = (short)(dictionary5[str9] - 0x80);
                                        Dictionary<string, short> dictionary6 = this._task.DataRD;
                                        Dictionary<string, short> dictionary7 = dictionary6;
                                        string str10 = Common.GetDicKey(140, 0);
                                        string str11 = str10;
                                        dictionary6[str10] = (short)(dictionary7[str11] - 0x80);
                                        this._task.A1Flag.IntData = this._task.DataScreenSetting[Common.GetDicKey(140, 0)];
                                    }
                                }
                            }
                            // After the check, GetDataOffline runs for the list type that item no
                            // belongs to.
                            this._task.ParaCheck();
                            this._task.GetDataOffline(this._task.GetEListType(no), 0);
                            // DataRD is then set back to the snapshot taken on entry and checked
                            // again.
                            this._task.DictionaryCopy(this._task.DataTemporary, this._task.DataRD, this._task.GetItemList(EListType._AllRD, 0));
                            this._task.ParaCheck();
                        }
                        // The device path and the offline path both end here, by clearing the
                        // in-progress flag and requesting a refresh.
                        this._task.SubDispUpdateReqCheck = false;
                        this._task.SubDispUpdateReq = true;
                    }
                    else
                    {
                        // When nothing changed, only the flag is cleared, and DataRD keeps the
                        // values loaded from the active data set.
                        this._task.SubDispUpdateReqCheck = false;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The caption is taken from the running method, and the handler returns once the
            // message is closed.
            MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name);
        }
    }

    /// <summary>
    /// Makes the hovered combo box bold. A new Font is built from name and size only, so any other
    /// style bits are replaced.
    /// </summary>
    private void lstComboBoxs_MouseMove(object sender, MouseEventArgs e)
    {
        ComboBox box = sender as ComboBox;
        if (box != null)
        {
            ushort num = (ushort)this.lstComboBoxs.IndexOf(box);
            Font font = new Font(box.Font.Name, box.Font.Size, FontStyle.Bold);
            box.Font = font;
        }
    }

    /// <summary>
    /// Restores the regular font weight when the pointer leaves the combo box.
    /// </summary>
    private void lstComboBoxs_MouseLeave(object sender, EventArgs e)
    {
        ComboBox box = sender as ComboBox;
        if (box != null)
        {
            ushort num = (ushort)this.lstComboBoxs.IndexOf(box);
            Font font = new Font(box.Font.Name, box.Font.Size, FontStyle.Regular);
            box.Font = font;
        }
    }

    /// <summary>
    /// The clicked button's index in lstDisplay1Buttons is stored in DisplayFlag1, and only that
    /// button keeps the highlight colour. The index then picks which of the five settings group
    /// boxes is shown.
    /// </summary>
    private void lstDisplay1Buttons_Click(object sender, EventArgs e)
    {
        Button button = sender as Button;
        if (button == null)
            return;
        int num = this.lstDisplay1Buttons.IndexOf(button);
        this.DisplayFlag1 = num;
        // All buttons are reset before the clicked one is coloured, so at most one stays
        // highlighted.
        for (int index1 = 0; index1 < this.lstDisplay1Buttons.Count; ++index1)
            this.lstDisplay1Buttons[index1].BackColor = Color.Transparent;
        this.lstDisplay1Buttons[num].BackColor = Color.FromArgb(200, 0xff, 0xff);
        // All five group boxes are hidden first. An index above 4 therefore leaves none of them
        // visible.
        this.grbAlarmSet.Visible = false;
        this.grbInputSet.Visible = false;
        this.grbOutSet.Visible = false;
        this.grbTransSet.Visible = false;
        this.grbOtherSet.Visible = false;
        switch (this.DisplayFlag1)
        {
            case 0:
                this.grbAlarmSet.Visible = true;
                break;

            case 1:
                this.grbInputSet.Visible = true;
                break;

            case 2:
                this.grbOutSet.Visible = true;
                break;

            case 3:
                this.grbTransSet.Visible = true;
                break;

            case 4:
                this.grbOtherSet.Visible = true;
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Bolds the hovered button and shows the image at the same index in lstDisplay1MoveImage, so
    /// the button and image lists must keep the same order and length.
    /// </summary>
    private void lstDisplay1Buttons_MouseMove(object sender, MouseEventArgs e)
    {
        Button button = sender as Button;
        if (button != null)
        {
            int num = this.lstDisplay1Buttons.IndexOf(button);
            Font font = new Font(button.Font.Name, button.Font.Size, FontStyle.Bold);
            button.Font = font;
            button.Image = this.lstDisplay1MoveImage[num];
        }
    }

    /// <summary>
    /// Restores the regular font and takes the image at the same index from lstDisplay1LeaveImage.
    /// </summary>
    private void lstDisplay1Buttons_MouseLeave(object sender, EventArgs e)
    {
        Button button = sender as Button;
        if (button != null)
        {
            int num = this.lstDisplay1Buttons.IndexOf(button);
            Font font = new Font(button.Font.Name, button.Font.Size, FontStyle.Regular);
            button.Font = font;
            button.Image = this.lstDisplay1LeaveImage[num];
        }
    }

    /// <summary>
    /// The second button group has a single group box. Index 0 shows grbPIDBlockSet, and any other
    /// index leaves it hidden.
    /// </summary>
    private void lstDisplay2Buttons_Click(object sender, EventArgs e)
    {
        Button button = sender as Button;
        if (button == null)
            return;
        int num = this.lstDisplay2Buttons.IndexOf(button);
        this.DisplayFlag2 = num;
        for (int index1 = 0; index1 < this.lstDisplay2Buttons.Count; ++index1)
            this.lstDisplay2Buttons[index1].BackColor = Color.Transparent;
        this.lstDisplay2Buttons[num].BackColor = Color.FromArgb(200, 0xff, 0xff);
        this.grbPIDBlockSet.Visible = false;
        switch (this.DisplayFlag2)
        {
            case 0:
                this.grbPIDBlockSet.Visible = true;
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Bolds the hovered button and shows the image at the same index in lstDisplay2MoveImage, so
    /// both lists must be kept in the same order.
    /// </summary>
    private void lstDisplay2Buttons_MouseMove(object sender, MouseEventArgs e)
    {
        Button button = sender as Button;
        if (button != null)
        {
            int num = this.lstDisplay2Buttons.IndexOf(button);
            Font font = new Font(button.Font.Name, button.Font.Size, FontStyle.Bold);
            button.Font = font;
            button.Image = this.lstDisplay2MoveImage[num];
        }
    }

    /// <summary>
    /// Restores the regular font and takes the image at the same index from lstDisplay2LeaveImage.
    /// </summary>
    private void lstDisplay2Buttons_MouseLeave(object sender, EventArgs e)
    {
        Button button = sender as Button;
        if (button != null)
        {
            int num = this.lstDisplay2Buttons.IndexOf(button);
            Font font = new Font(button.Font.Name, button.Font.Size, FontStyle.Regular);
            button.Font = font;
            button.Image = this.lstDisplay2LeaveImage[num];
        }
    }

    /// <summary>
    /// Stores the form's width and height and fills six fresh lists with control positions by
    /// nesting depth. _frmF0 holds the form's direct children and _frmF5 holds the sixth level.
    /// Controls deeper than that are not recorded.
    /// </summary>
    private void SaveSizes()
    {
        this._frmWidth = (float)base.Width;
        this._frmHeight = (float)base.Height;
        // The lists are replaced on each call, so positions from an earlier call are discarded,
        // not appended to.
        this._frmF0 = new List<ControlPositionType>();
        this._frmF1 = new List<ControlPositionType>();
        this._frmF2 = new List<ControlPositionType>();
        this._frmF3 = new List<ControlPositionType>();
        this._frmF4 = new List<ControlPositionType>();
        this._frmF5 = new List<ControlPositionType>();
        Control Cfrm = null;
        Control control2 = null;
        Control control3 = null;
        Control control4 = null;
        Control control5 = null;
        // Each level walks its Controls enumerator by hand and disposes it in a finally block when
        // it implements IDisposable, the same cleanup foreach performs.
        IEnumerator enumerator = this.Controls.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                Cfrm = (Control)enumerator.Current;
                this._frmF0.Add(Common.CreateControlPos(Cfrm));
                // Only containers are entered, meaning controls that have children and are not
                // UserControl. The inner controls of a user control are never recorded.
                if (!((Cfrm is UserControl) || !Cfrm.HasChildren))
                {
                    IEnumerator enumerator2 = Cfrm.Controls.GetEnumerator();
                    try
                    {
                        while (enumerator2.MoveNext())
                        {
                            control2 = (Control)enumerator2.Current;
                            this._frmF1.Add(Common.CreateControlPos(control2));
                            if (!((control2 is UserControl) || !control2.HasChildren))
                            {
                                IEnumerator enumerator3 = control2.Controls.GetEnumerator();
                                try
                                {
                                    while (enumerator3.MoveNext())
                                    {
                                        control3 = (Control)enumerator3.Current;
                                        // Each level list is filled in depth-first visit order, so
                                        // children of different parents at the same depth follow
                                        // one another in the order their parents were visited.
                                        this._frmF2.Add(Common.CreateControlPos(control3));
                                        if (!((control3 is UserControl) || !control3.HasChildren))
                                        {
                                            IEnumerator enumerator4 = control3.Controls.GetEnumerator();
                                            try
                                            {
                                                while (enumerator4.MoveNext())
                                                {
                                                    control4 = (Control)enumerator4.Current;
                                                    this._frmF3.Add(Common.CreateControlPos(control4));
                                                    if (!((control4 is UserControl) || !control4.HasChildren))
                                                    {
                                                        IEnumerator enumerator5 = control4.Controls.GetEnumerator();
                                                        try
                                                        {
                                                            while (enumerator5.MoveNext())
                                                            {
                                                                control5 = (Control)enumerator5.Current;
                                                                this._frmF4.Add(Common.CreateControlPos(control5));
                                                                if (!((control5 is UserControl) || !control5.HasChildren))
                                                                {
                                                                    // The deepest level uses foreach, and its controls
                                                                    // are added without looking at their own children.
                                                                    foreach (Control control in control5.Controls)
                                                                    {
                                                                        this._frmF5.Add(Common.CreateControlPos(control));
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        finally
                                                        {
                                                            IDisposable disposable = enumerator5 as IDisposable;
                                                            if (disposable != null)
                                                            {
                                                                disposable.Dispose();
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            finally
                                            {
                                                IDisposable disposable2 = enumerator4 as IDisposable;
                                                if (disposable2 != null)
                                                {
                                                    disposable2.Dispose();
                                                }
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    IDisposable disposable3 = enumerator3 as IDisposable;
                                    if (disposable3 != null)
                                    {
                                        disposable3.Dispose();
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        IDisposable disposable4 = enumerator2 as IDisposable;
                        if (disposable4 != null)
                        {
                            disposable4.Dispose();
                        }
                    }
                }
            }
        }
        finally
        {
            IDisposable disposable5 = enumerator as IDisposable;
            if (disposable5 != null)
            {
                disposable5.Dispose();
            }
        }
    }
}
}
