/*
 * Scales this form's controls in proportion to how far the window has moved from a stored base
 * size, using base bounds and fonts kept in the per-depth tables _frmF0 to _frmF5. ResizeControls
 * walks up to six levels of nested controls. It looks each one up in the table for its depth, then
 * rescales its bounds and font and keeps right-aligned borderless labels anchored on their right
 * edge. The form's resize handler runs ResizeControls and then GraphParameterSet. Each grid in
 * lstDataGridViews rescales its own font from its stored base size, and resizeDgv then splits the
 * grid's area evenly among columns and rows. The remaining handlers open the file dialog, print,
 * build the report, and hide the form on close, or tear down child dialogs when _bEndFlag is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;



/// <summary>
/// 比較データ表示画面
/// </summary>
namespace DRANEVO
{
    /// <summary>
    /// 比較データ表示画面
    /// </summary>
    public partial class formSubDisp_Set_New : Form
    {
        /// <summary>
        /// ウインドウリサイズ、コントロールの自動リサイズ
        /// </summary>
        private void ResizeControls()
        {
            //ウィンドウの現在の高さと広
            float rateW = 0;
            // The horizontal and vertical scale factors are kept apart so each axis stretches on
            // its own, while fonts use the smaller of the two.
            float rateH = 0;

            // Shared by every nesting level and overwritten for each control before it is read, so
            // the starting value of 10 is never applied.
            int oldFontSizeInt = 10;
            int width;    // 新しい横幅
            int height;    // 新しい高さ
            // Reused at every depth: a nested loop overwrites it, so each level finishes all reads
            // of its own table entry before it walks into its children.
            int iControlIndex = 0;

            // The current width is divided by the stored _frmWidth to get the factor applied to
            // every stored Left and Width below; for example, 1200 over a base of 1000 gives 1.2.
            rateW = Width / _frmWidth;
            // The vertical factor scales stored Top and Height the same way; for example, 900 over
            // a base of 750 gives 1.2.
            rateH = Height / _frmHeight;

            // Layout is suspended so that the many Left, Top, Size and Font changes below do not
            // each trigger a layout pass; ResumeLayout at the end applies them together.
            SuspendLayout();

            // LEVEL 0
            foreach (Control ctrl0 in this.Controls)
            {
                //このFormのすべてのコントロールに対して処理を行う
                iControlIndex = Common.SearchCtrlIndex(ctrl0, _frmF0);
                // A negative index means the control has no entry in the depth-0 table, so it
                // keeps its current bounds and font, and its children are not visited either.
                if (iControlIndex >= 0)
                {
                    //サイズを変更
                    ctrl0.Left = (int)(rateW * _frmF0[iControlIndex].Left);
                    // Positions come from the stored base values rather than the current ones, so
                    // repeated resizes do not compound rounding; with rateW 1.2 a stored Left of
                    // 100 always gives 120.
                    ctrl0.Top = (int)(rateH * _frmF0[iControlIndex].Top);
                    width = (int)(rateW * _frmF0[iControlIndex].Width);
                    height = (int)(rateH * _frmF0[iControlIndex].Height);
                    ctrl0.Size = new System.Drawing.Size(width, height);
                    // The font size is scaled by the smaller factor so that text fits in both
                    // directions; with a base of 10 and factors 1.5 and 1.2 the result is (int)(10
                    // * 1.2) = 12.
                    oldFontSizeInt = (int)(_frmF0[iControlIndex].FontSize * Math.Min(rateW, rateH));
                    // Controls whose base font is under 13 never grow past 12; a base of 10 at
                    // factor 2.0 gives 20, which is capped to 12, while a base of 14 at 2.0 keeps
                    // 28.
                    if (_frmF0[iControlIndex].FontSize < 13)
                    {
                        if (oldFontSizeInt > 12)
                        {
                            oldFontSizeInt = 12;
                        }
                    }

                    //フォントサイズの最小値
                    if (oldFontSizeInt < 9)
                    {
                        // Size 9 is the floor whatever the base size; a base of 10 at factor 0.5
                        // gives 5, which is raised to 9.
                        oldFontSizeInt = 9;
                    }
                    //フォントを変更
                    Font font0 = new Font(_frmF0[iControlIndex].FontName, oldFontSizeInt, _frmF0[iControlIndex].FontStyle);
                    // The control named lblWait gets its new bounds but keeps its current font.
                    if (ctrl0.Name != "lblWait")
                    {
                        ctrl0.Font = font0;
                    }

                    //Label 右寄せ設定
                    if (ctrl0 is Label)
                    {
                        Label lbl = (Label)ctrl0;
                        // Only borderless labels whose text is aligned right are re-anchored;
                        // bordered or left and centre aligned labels keep the scaled Left set
                        // above.
                        if (lbl.BorderStyle == BorderStyle.None)
                        {
                            if ((lbl.TextAlign == ContentAlignment.BottomRight) ||
                                (lbl.TextAlign == ContentAlignment.MiddleRight) ||
                                (lbl.TextAlign == ContentAlignment.TopRight))
                            {
                                // The scaled right edge of the base bounds is computed; with a
                                // stored Left of 100, Width of 50 and rateW 1.2 it is (int)(1.2 *
                                // 150) = 180.
                                int iLeft = (int)(rateW * (_frmF0[iControlIndex].Left + _frmF0[iControlIndex].Width));
                                // Subtracting the label's actual width rather than the scaled one
                                // keeps the right edge fixed even when the label has not taken the
                                // requested Size, for example when AutoSize fits it to its text. A
                                // 70-pixel label then starts at 110 instead of 120.
                                iLeft -= lbl.Width;
                                lbl.Left = iLeft;
                            }
                        }
                    }

                    //サイズを変更したコントロール内のコントロールに対して処理を行う
                    if (ctrl0.HasChildren)
                    {
                        // LEVEL 1
                        foreach (Control ctrl in ctrl0.Controls)
                        {
                            //このFormのすべてのコントロールに対して処理を行う
                            iControlIndex = Common.SearchCtrlIndex(ctrl, _frmF1);
                            // Children are matched against the depth-1 table _frmF1; unmatched
                            // children and everything below them are left as they are.
                            if (iControlIndex >= 0)
                            {
                                //サイズを変更
                                ctrl.Left = (int)(rateW * _frmF1[iControlIndex].Left);
                                ctrl.Top = (int)(rateH * _frmF1[iControlIndex].Top);
                                width = (int)(rateW * _frmF1[iControlIndex].Width);
                                height = (int)(rateH * _frmF1[iControlIndex].Height);
                                ctrl.Size = new System.Drawing.Size(width, height);
                                // The same font rule applies as at depth 0: scale by the smaller
                                // factor, cap at 12 when the base is under 13, and floor at 9.
                                oldFontSizeInt = (int)(_frmF1[iControlIndex].FontSize * Math.Min(rateW, rateH));
                                if (_frmF1[iControlIndex].FontSize < 13)
                                {
                                    if (oldFontSizeInt > 12)
                                    {
                                        oldFontSizeInt = 12;
                                    }
                                }

                                //フォントサイズの最小値
                                if (oldFontSizeInt < 9)
                                {
                                    oldFontSizeInt = 9;
                                }
                                //フォントを変更
                                Font font1 = new Font(_frmF1[iControlIndex].FontName, oldFontSizeInt, _frmF1[iControlIndex].FontStyle);
                                // At this depth only Panel controls receive the new font; other
                                // matched controls get new bounds and label anchoring but keep
                                // their font.
                                if (ctrl is Panel)
                                {
                                    ctrl.Font = font1;
                                }
                                //Label 右寄せ設定
                                if (ctrl is Label)
                                {
                                    Label lbl = (Label)ctrl;
                                    if (lbl.BorderStyle == BorderStyle.None)
                                    {
                                        if ((lbl.TextAlign == ContentAlignment.BottomRight) ||
                                            (lbl.TextAlign == ContentAlignment.MiddleRight) ||
                                            (lbl.TextAlign == ContentAlignment.TopRight))
                                        {
                                            // The label's right edge is re-anchored with the
                                            // depth-1 base bounds, the same way as at depth 0.
                                            int iLeft = (int)(rateW * (_frmF1[iControlIndex].Left + _frmF1[iControlIndex].Width));
                                            iLeft -= lbl.Width;
                                            lbl.Left = iLeft;
                                        }
                                    }
                                }

                                // All of ctrl's depth-1 data has been used by this point, so the
                                // nested loop can overwrite iControlIndex without harm.
                                if (ctrl.HasChildren)
                                {
                                    // LEVEL 2
                                    foreach (Control ctrl2 in ctrl.Controls)
                                    {
                                        //このFormのすべてのコントロールに対して処理を行う
                                        iControlIndex = Common.SearchCtrlIndex(ctrl2, _frmF2);
                                        // Depth-2 controls are looked up in _frmF2, and from here
                                        // down every matched control receives its scaled font with
                                        // no type or name exception.
                                        if (iControlIndex >= 0)
                                        {
                                            //サイズを変更
                                            ctrl2.Left = (int)(rateW * _frmF2[iControlIndex].Left);
                                            ctrl2.Top = (int)(rateH * _frmF2[iControlIndex].Top);
                                            width = (int)(rateW * _frmF2[iControlIndex].Width);
                                            height = (int)(rateH * _frmF2[iControlIndex].Height);
                                            ctrl2.Size = new System.Drawing.Size(width, height);
                                            // The font is scaled by the smaller factor, capped at
                                            // 12 for bases under 13 and floored at 9, the same as
                                            // at the outer levels.
                                            oldFontSizeInt = (int)(_frmF2[iControlIndex].FontSize * Math.Min(rateW, rateH));
                                            if (_frmF2[iControlIndex].FontSize < 13)
                                            {
                                                if (oldFontSizeInt > 12)
                                                {
                                                    oldFontSizeInt = 12;
                                                }
                                            }

                                            //フォントサイズの最小値
                                            if (oldFontSizeInt < 9)
                                            {
                                                oldFontSizeInt = 9;
                                            }

                                            //フォントを変更
                                            Font font2 = new Font(_frmF2[iControlIndex].FontName, oldFontSizeInt, _frmF2[iControlIndex].FontStyle);
                                            // Each call builds a new Font object, one per matched
                                            // control per resize.
                                            ctrl2.Font = font2;

                                            //Label 右寄せ設定
                                            if (ctrl2 is Label)
                                            {
                                                Label lbl = (Label)ctrl2;
                                                if (lbl.BorderStyle == BorderStyle.None)
                                                {
                                                    if ((lbl.TextAlign == ContentAlignment.BottomRight) ||
                                                        (lbl.TextAlign == ContentAlignment.MiddleRight) ||
                                                        (lbl.TextAlign == ContentAlignment.TopRight))
                                                    {
                                                        // The right edge comes from _frmF2 so a
                                                        // right-aligned label stays flush with its scaled
                                                        // base position.
                                                        int iLeft = (int)(rateW * (_frmF2[iControlIndex].Left + _frmF2[iControlIndex].Width));
                                                        iLeft -= lbl.Width;
                                                        lbl.Left = iLeft;
                                                    }
                                                }
                                            }

                                            // Depth 3 is reached only through a matched depth-2
                                            // control.
                                            if (ctrl2.HasChildren)
                                            {
                                                // LEVEL 3
                                                foreach (Control ctrl3 in ctrl2.Controls)
                                                {
                                                    //このFormのすべてのコントロールに対して処理を行う
                                                    iControlIndex = Common.SearchCtrlIndex(ctrl3, _frmF3);
                                                    // Depth-3 controls are matched against _frmF3; a
                                                    // miss skips the control and its subtree.
                                                    if (iControlIndex >= 0)
                                                    {
                                                        //サイズを変更
                                                        ctrl3.Left = (int)(rateW * _frmF3[iControlIndex].Left);
                                                        ctrl3.Top = (int)(rateH * _frmF3[iControlIndex].Top);
                                                        width = (int)(rateW * _frmF3[iControlIndex].Width);
                                                        height = (int)(rateH * _frmF3[iControlIndex].Height);
                                                        ctrl3.Size = new System.Drawing.Size(width, height);
                                                        // The same clamp rules as above apply, so a depth-3
                                                        // font always ends up at 9 or more.
                                                        oldFontSizeInt = (int)(_frmF3[iControlIndex].FontSize * Math.Min(rateW, rateH));
                                                        if (_frmF3[iControlIndex].FontSize < 13)
                                                        {
                                                            if (oldFontSizeInt > 12)
                                                            {
                                                                oldFontSizeInt = 12;
                                                            }
                                                        }

                                                        //フォントサイズの最小値
                                                        if (oldFontSizeInt < 9)
                                                        {
                                                            oldFontSizeInt = 9;
                                                        }
                                                        //フォントを変更
                                                        Font font3 = new Font(_frmF3[iControlIndex].FontName, oldFontSizeInt, _frmF3[iControlIndex].FontStyle);
                                                        ctrl3.Font = font3;
                                                        //Label 右寄せ設定
                                                        if (ctrl3 is Label)
                                                        {
                                                            Label lbl = (Label)ctrl3;
                                                            if (lbl.BorderStyle == BorderStyle.None)
                                                            {
                                                                if ((lbl.TextAlign == ContentAlignment.BottomRight) ||
                                                                    (lbl.TextAlign == ContentAlignment.MiddleRight) ||
                                                                    (lbl.TextAlign == ContentAlignment.TopRight))
                                                                {
                                                                    // The label is re-anchored on the right using the
                                                                    // depth-3 base bounds.
                                                                    int iLeft = (int)(rateW * (_frmF3[iControlIndex].Left + _frmF3[iControlIndex].Width));
                                                                    iLeft -= lbl.Width;
                                                                    lbl.Left = iLeft;
                                                                }
                                                            }
                                                        }

                                                        if (ctrl3.HasChildren)
                                                        {
                                                            // LEVEL 4
                                                            foreach (Control ctrl4 in ctrl3.Controls)
                                                            {
                                                                //このFormのすべてのコントロールに対して処理を行う
                                                                iControlIndex = Common.SearchCtrlIndex(ctrl4, _frmF4);
                                                                // Depth-4 controls are matched against _frmF4.
                                                                if (iControlIndex >= 0)
                                                                {
                                                                    //サイズを変更
                                                                    ctrl4.Left = (int)(rateW * _frmF4[iControlIndex].Left);
                                                                    ctrl4.Top = (int)(rateH * _frmF4[iControlIndex].Top);
                                                                    width = (int)(rateW * _frmF4[iControlIndex].Width);
                                                                    height = (int)(rateH * _frmF4[iControlIndex].Height);
                                                                    ctrl4.Size = new System.Drawing.Size(width, height);
                                                                    // The same clamp rules apply to the depth-4 font.
                                                                    oldFontSizeInt = (int)(_frmF4[iControlIndex].FontSize * Math.Min(rateW, rateH));
                                                                    if (_frmF4[iControlIndex].FontSize < 13)
                                                                    {
                                                                        if (oldFontSizeInt > 12)
                                                                        {
                                                                            oldFontSizeInt = 12;
                                                                        }
                                                                    }

                                                                    //フォントサイズの最小値
                                                                    if (oldFontSizeInt < 9)
                                                                    {
                                                                        oldFontSizeInt = 9;
                                                                    }
                                                                    //フォントを変更
                                                                    Font font4 = new Font(_frmF4[iControlIndex].FontName, oldFontSizeInt, _frmF4[iControlIndex].FontStyle);
                                                                    ctrl4.Font = font4;

                                                                    //Label 右寄せ設定
                                                                    if (ctrl4 is Label)
                                                                    {
                                                                        Label lbl = (Label)ctrl4;
                                                                        if (lbl.BorderStyle == BorderStyle.None)
                                                                        {
                                                                            if ((lbl.TextAlign == ContentAlignment.BottomRight) ||
                                                                                (lbl.TextAlign == ContentAlignment.MiddleRight) ||
                                                                                (lbl.TextAlign == ContentAlignment.TopRight))
                                                                            {
                                                                                // The label's right edge is kept with the depth-4
                                                                                // base bounds.
                                                                                int iLeft = (int)(rateW * (_frmF4[iControlIndex].Left + _frmF4[iControlIndex].Width));
                                                                                iLeft -= lbl.Width;
                                                                                lbl.Left = iLeft;
                                                                            }
                                                                        }
                                                                    }

                                                                    if (ctrl4.HasChildren)
                                                                    {
                                                                        // This is the deepest level handled; depth-5
                                                                        // controls are rescaled, but their own children are
                                                                        // not visited and keep whatever bounds and fonts
                                                                        // they have.
                                                                        foreach (Control ctrl5 in ctrl4.Controls)
                                                                        {
                                                                            // Depth-5 controls are matched against _frmF5.
                                                                            iControlIndex = Common.SearchCtrlIndex(ctrl5, _frmF5);
                                                                            if (iControlIndex >= 0)
                                                                            {
                                                                                ctrl5.Left = (int)(rateW * _frmF5[iControlIndex].Left);
                                                                                ctrl5.Top = (int)(rateH * _frmF5[iControlIndex].Top);
                                                                                width = (int)(rateW * _frmF5[iControlIndex].Width);
                                                                                height = (int)(rateH * _frmF5[iControlIndex].Height);
                                                                                ctrl5.Size = new System.Drawing.Size(width, height);
                                                                                // The same font rule applies: the smaller factor, a
                                                                                // cap of 12 for bases under 13, and a floor of 9.
                                                                                oldFontSizeInt = (int)(_frmF5[iControlIndex].FontSize * Math.Min(rateW, rateH));
                                                                                if (_frmF5[iControlIndex].FontSize < 13)
                                                                                {
                                                                                    if (oldFontSizeInt > 12)
                                                                                    {
                                                                                        oldFontSizeInt = 12;
                                                                                    }
                                                                                }

                                                                                //フォントサイズの最小値
                                                                                if (oldFontSizeInt < 9)
                                                                                {
                                                                                    oldFontSizeInt = 9;
                                                                                }
                                                                                //フォントを変更
                                                                                Font font5 = new Font(_frmF5[iControlIndex].FontName, oldFontSizeInt, _frmF5[iControlIndex].FontStyle);
                                                                                ctrl5.Font = font5;

                                                                                //Label 右寄せ設定
                                                                                if (ctrl5 is Label)
                                                                                {
                                                                                    Label lbl = (Label)ctrl5;
                                                                                    if (lbl.BorderStyle == BorderStyle.None)
                                                                                    {
                                                                                        if ((lbl.TextAlign == ContentAlignment.BottomRight) ||
                                                                                            (lbl.TextAlign == ContentAlignment.MiddleRight) ||
                                                                                            (lbl.TextAlign == ContentAlignment.TopRight))
                                                                                        {
                                                                                            // The label's right edge is re-anchored using the
                                                                                            // depth-5 base bounds.
                                                                                            int iLeft = (int)(rateW * (_frmF5[iControlIndex].Left + _frmF5[iControlIndex].Width));
                                                                                            iLeft -= lbl.Width;
                                                                                            lbl.Left = iLeft;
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
                                }
                            }
                        }
                    }
                }
            }

            // All the queued layout changes are applied in one pass.
            ResumeLayout();
        }

        /// <summary>
        /// ウインドウリサイズ、コントロールの自動リサイズ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void formSubDisp_Set_New_Resize(object sender, EventArgs e)
        {
            // Controls are rescaled first so that GraphParameterSet runs against their new bounds.
            ResizeControls();
            GraphParameterSet();
        }
        /// <summary>
        /// DataGridViewリサイズ。
        /// コントロールのリサイズイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void lstDataGridViews_Resize(object sender, EventArgs e)
        {
            //呼び出し元のDataGridViewを取得
            DataGridView dgv = sender as DataGridView;

            //今回のサイズ
            float w = dgv.Width;
            // The grid's new size is compared below with the base size stored for the same grid.
            float h = dgv.Height;

            int oldFontSizeInt = 10;

            //フォームの初期サイズと現在サイズの比
            int index = lstDataGridViews.IndexOf(dgv);
            // IndexOf locates the grid in lstDataGridViews, and the same index reads the parallel
            // lists lstDataGridViewsOldWidth, OldHeight and OldFontSize; the grid must be in
            // lstDataGridViews for these lookups to succeed.
            float rateW = w / lstDataGridViewsOldWidth[index];
            // For example, a grid stored at 400×200 that is now 600×250 gives rateW 1.5 and rateH
            // 1.25.
            float rateH = h / lstDataGridViewsOldHeight[index];

            //スケール値は高さと幅の小さい方を採用
            float min = Math.Min(rateW, rateH);

            // With a base font of 10 and a smaller factor of 1.25 this gives (int)12.5 = 12;
            // unlike ResizeControls, no cap of 12 is applied here, so large grids get large fonts.
            oldFontSizeInt = (int)(lstDataGridViewsOldFontSize[index] * min);

            //フォントサイズの最小値
            if (oldFontSizeInt < 9)
            {
                // The same floor of 9 applies; a base of 10 shrunk by 0.6 gives 6, which is raised
                // to 9.
                oldFontSizeInt = 9;
            }
            //DataGridViewのサイズからNewFontSizeを算出し、DataGridViewのFontプロパティを書き換える
            dgv.DefaultCellStyle.Font
                = new System.Drawing.Font(dgv.DefaultCellStyle.Font.Name, oldFontSizeInt, dgv.DefaultCellStyle.Font.Style);
            // The grid font takes the name and style from the cell font assigned just above, so
            // both fonts match in face, size and style.
            dgv.Font = new System.Drawing.Font(dgv.DefaultCellStyle.Font.Name, oldFontSizeInt, dgv.DefaultCellStyle.Font.Style);

            //列間隔設定
            resizeDgv(dgv);
        }

        /// <summary>
        /// DataGridView列幅、行間隔リサイズ
        /// </summary>
        /// <param name="dgv">データグリッドビュー</param>
        private void resizeDgv(DataGridView dgv)
        {
            // The column and row counts are the divisors for the even split below.
            int iCol = dgv.Columns.Count;   //列数
            int iRow = dgv.Rows.Count;      //行数

            // A grid with no columns or no rows is left alone, which also avoids dividing by zero.
            if ((iCol > 0) && (iRow > 0))
            {
                // ヘッダーを含むすべての列の幅＝ＤＧＶ幅÷列数
                foreach (DataGridViewColumn c in dgv.Columns)
                {
                    // Every column gets the same integer share of the width; a 605-pixel grid with
                    // 4 columns gives each column 151.
                    c.Width = dgv.Width / iCol;
                }
                // とした時ＤＧＶの幅＝列数×（ＤＧＶ幅÷列数）
                dgv.Width = iCol * (dgv.Width / iCol);

                // 行高さ＝ＤＧＶ高さ÷行数
                foreach (DataGridViewRow r in dgv.Rows)
                {
                    // Rows share the height evenly by integer division; a 250-pixel grid with 10
                    // rows gives each row 25.
                    r.Height = dgv.Height / iRow;

                    // The row style and every cell style are set to the grid font, so any per-row
                    // or per-cell font set elsewhere is replaced with the newly scaled size.
                    r.DefaultCellStyle.Font = dgv.Font; //データセルフォントをヘッダフォントに同期させたい場合
                    foreach (DataGridViewCell c in r.Cells)
                    {
                        c.Style.Font = dgv.Font;
                    }
                }
            }
        }

        /// <summary>
        /// 比較データをファイルで保存処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void SettingValueCopyOnTheScreenCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog gets the same _task as this form and is shown modally with this form as
            // owner, so this form waits until it closes.
            formSubDisp_File fileDlg = new formSubDisp_File(_task);
            fileDlg.ShowDialog(this);
        }

        /// <summary>
        /// 画面印刷処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void PrintPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Printing is handed to _task, which receives this form.
            _task.Printset(this);
        }

        /// <summary>
        /// 設定値比較画面終了
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void EndOfTheSettingScreenEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both branches hide the form rather than close it, so the instance and its state stay
            // available to be shown again.
            if (this.Modal)//モーダル表示
            {
                this.Hide();
            }
            else//モードレス表示
            {
                this.Hide();
            }
        }

        /// <summary>
        /// 画面を閉じる時の処理。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void formSubDisp_Set_New_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The refresh timer is stopped first on every close attempt, including ones that are
            // cancelled and end in Hide.
            tmRefresh.Stop();
            // Only when _bEndFlag is set does the close go ahead; it first shuts down the two
            // child dialogs this form tracks.
            if (_bEndFlag)
            {
                // Each child dialog is skipped if it was never created or is already disposed.
                if (_loadsaveDlg != null)
                {
                    if (_loadsaveDlg.IsDisposed == false)
                    {
                        // EndFlag is set before Close so the flag is already in place when the
                        // dialog's own closing handlers run.
                        _loadsaveDlg.EndFlag = true;
                        _loadsaveDlg.Close();
                        // The reference is cleared so this form no longer holds the closed dialog.
                        _loadsaveDlg = null;
                    }
                }
                // The second tracked dialog is handled the same way as the first.
                if (_trsDlg != null)
                {
                    if (_trsDlg.IsDisposed == false)
                    {
                        _trsDlg.EndFlag = true;
                        _trsDlg.Close();
                        _trsDlg = null;
                    }
                }
                // Returning without setting e.Cancel lets the form close normally.
                return;
            }

            // Without _bEndFlag the close is cancelled and the form is only hidden, so the
            // instance survives and can be shown again.
            e.Cancel = true;
            this.Hide();  //オーナーウィンドウに封じ込まれないように閉じる
        }

        /// <summary>
        /// インデックスレポート作成
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void allDataAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item only starts ReportMake and does no work of its own.
            ReportMake();
        }
    }
}
