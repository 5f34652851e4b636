/*
 * A modal numeric keypad dialog for editing one setting described by a TenKeyDataInfor. The
 * constructor lays out the labels from the setting's value, unit and limits. On-screen buttons
 * (wired in Tenkey_Load) and typed keys edit TextSetDisp at the caret. cmdOk validates the text
 * through CheckRange, stores the number in NewValue and raises SettingChanged before closing. The
 * allowClose flag, set by Cancel or by a successful OK, decides whether Tenkey_FormClosing lets
 * the form close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarlaVo.TenKey;
using GarlaVo.Properties;

namespace GarlaVo
{
    /// <summary>
    /// Form of Keyboard for changing Setting Value
    /// </summary>
    public partial class Tenkey : Form
    {
        public enum EDispMode
        {
            TIME = 0,
            VALUE,
        }

        /// <summary>
        /// The args carry the edited TenKeyDataInfor with NewValue already filled in.
        /// </summary>
        public delegate void SettingEventHandler(object sender, SettingChangeEventArgs e);

        /// <summary>
        /// Owning graph, read here only for the system title shown in the error message box.
        /// </summary>
        private Graph _handler;
        /// <summary>
        /// Starts false, so every close attempt is cancelled until cmdCancel_Click or a successful
        /// cmdOk_Click sets it.
        /// </summary>
        bool allowClose; // Used to allow the form to close

        // For raising events
        public event SettingEventHandler SettingChanged;
        /// <summary>
        /// Invokes the handlers on the calling thread; with no subscribers nothing happens.
        /// </summary>
        public virtual void OnValueChanged(SettingChangeEventArgs e)
        {
            if (SettingChanged != null) 
            {
                SettingChanged(this, e);
            }
        }

        private TenKey.TenKeyDataInfor dataInfor;

        /// <summary>
        /// Set up Form
        /// </summary>
        /// <param name="task"> Graph that owns the form </param>
        /// <param name="dataInfor"> Setting value information </param>
        public Tenkey(Graph task, TenKeyDataInfor dataInfor)
        {
            this.InitializeComponent();
            this.dataInfor = dataInfor;
            _handler = task;

            // InitializeLangue reads dataInfor.Title, so dataInfor must be assigned before this
            // call.
            InitializeLangue();

            // LabelLine2 is shrunk to its text width so that LabelRange can start 5 px to its
            // right and take the rest of the form width, less a 5 px margin.
            var maxWidth = TextRenderer.MeasureText(LabelLine2.Text, LabelLine2.Font).Width;
            LabelLine2.Width = maxWidth;

            int y;
            int x = LabelLine2.Left + LabelLine2.Width + 5;
            LabelRange.Left = x;
            LabelRange.Width = Width - (LabelRange.Left + 5);
            
            LabelValue.Text = dataInfor.CurrentValueAsString() + dataInfor.Unit;

            var low = dataInfor.LowLimitAsString();
            var high = dataInfor.HighLimitAsString();
            // The same text as dataInfor.GetRange(), built from parts here so it can be split in
            // two below.
            var range = low + " " + GarlaVo.Properties.Resources.tenKeyLabeTo + " " + high;
            if ((TextRenderer.MeasureText(range, LabelRange.Font).Width) > LabelRange.Width)
            {
                y = LabelLine1.Top + LabelLine1.Height + 5;

                LabelRange.Height = 50;
                LabelRange.Text = low + " " + GarlaVo.Properties.Resources.tenKeyLabeTo;
                LabelRange.Text += "\n" + high;
            }
            else
            {
                y = LabelLine1.Top + LabelLine1.Height + 15;
                LabelRange.Height = 25;
                LabelRange.Text = range;
            }

            LabelLine2.Top = y;
            LabelRange.Top = y;

            // The edit box starts with the current value in the setting's precision and takes
            // focus so typed keys reach TextSetDisp_KeyPress.
            TextSetDisp.Text = dataInfor.CurrentValueAsString();
            TextSetDisp.Select();

            // The sign key is offered only when negative values are allowed, and the point key
            // only when the setting has decimals.
            cmdSign.Enabled = (dataInfor.LowLimit < 0);
            cmdTen.Enabled = (dataInfor.DecimalPoint > 0);
        }

        /// <summary>
        /// Initializa language
        /// </summary>
        private void InitializeLangue()
        {
            LabelLine1.Text = GarlaVo.Properties.Resources.tenKeyLabelLine1;
            LabelLine2.Text = GarlaVo.Properties.Resources.tenKeyLabelLine2;
            cmdOk.Text = GarlaVo.Properties.Resources.tenKeyButtonOK;
            cmdCancel.Text = GarlaVo.Properties.Resources.tenKeyButtonCancel;

            if (string.IsNullOrEmpty(dataInfor.Title))
            {
                Text = GarlaVo.Properties.Resources.tenKeyTittle;
            }
            else
            {
                Text = dataInfor.Title;
            }
        }

        private void Tenkey_Load(object sender, EventArgs e)
        {
            // Digit buttons and the four editing buttons share Button_Click, which tells them
            // apart by caption or by Tag.
            cmd0.Click += Button_Click;
            cmd1.Click += Button_Click;
            cmd2.Click += Button_Click;
            cmd3.Click += Button_Click;
            cmd4.Click += Button_Click;
            cmd5.Click += Button_Click;
            cmd6.Click += Button_Click;
            cmd7.Click += Button_Click;
            cmd8.Click += Button_Click;
            cmd9.Click += Button_Click;

            cmdTen.Click += Button_Click;
            cmdSign.Click += Button_Click;
            cmdDel.Click += Button_Click;
            cmdCe.Click += Button_Click;
        }

        /// <summary>
        /// Input edit text by using keyboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, EventArgs e)
        {
            // A button whose caption parses as an integer inserts that digit; any other is
            // dispatched on the Tag string from the designer: "10" inserts a point, "11" toggles
            // the minus, "12" deletes, and "13" clears.
            Button btn = (Button)sender;
            string input = "";

            int number;
            if (int.TryParse(btn.Text, out number))
            {
                input = number.ToString();
            }
            else
            {
                switch ((string)btn.Tag)
                {
                    case "10":
                        {
                            // Any selection is removed first, and the caret is kept at its start,
                            // clamped to the new length.
                            int index = TextSetDisp.SelectionStart;
                            int Mindex = index;
                            if (TextSetDisp.SelectionLength > 0)
                            {
                                TextSetDisp.Text = TextSetDisp.Text.Remove(TextSetDisp.SelectionStart, TextSetDisp.SelectionLength);
                                if (Mindex > TextSetDisp.Text.Length)
                                {
                                    Mindex = TextSetDisp.Text.Length;
                                }
                                TextSetDisp.Select();
                                TextSetDisp.SelectionStart = Mindex;
                                TextSetDisp.SelectionLength = 0;
                            }

                            // A point is added only if the setting allows decimals and the text
                            // has none yet; otherwise input stays empty and the shared code below
                            // only re-places the caret.
                            if (dataInfor.DecimalPoint > 0 && TextSetDisp.Text.IndexOf(".") < 0)
                            {
                                input = ".";
                            }
                        }
                        break;

                    case "11":
                        {
                            int index = TextSetDisp.SelectionStart;
                            int Mindex = index;
                            // The selection is deleted, then any minus is stripped or one is
                            // prefixed, and the caret shifts one place to stay beside the same
                            // digit, clamped to 0..length. For example, "5|0" with the caret at 1
                            // becomes "-5|0" with the caret at 2.
                            TextSetDisp.Text = TextSetDisp.Text.Remove(TextSetDisp.SelectionStart, TextSetDisp.SelectionLength);
                            if (TextSetDisp.Text.IndexOf("-") >= 0)
                            {
                                TextSetDisp.Text = TextSetDisp.Text.Replace("-", ""); 
                                Mindex -= 1;
                            }
                            else
                            {
                                TextSetDisp.Text = "-" + TextSetDisp.Text;
                                Mindex += 1;
                            }

                            if (Mindex > TextSetDisp.Text.Length)
                            {
                                Mindex = TextSetDisp.Text.Length;
                            }
                            if (Mindex < 0)
                            {
                                Mindex = 0;
                            }
                            TextSetDisp.Select();
                            TextSetDisp.SelectionStart = Mindex;
                            TextSetDisp.SelectionLength = 0;
                        }
                        // Returns instead of breaking because the text is already rewritten, and
                        // the insertion code below must not run.
                        return;

                    case "12":
                        {
                            int index = TextSetDisp.SelectionStart;
                            int Mindex = index;
                            // A selection is removed as a whole; otherwise the character left of
                            // the caret goes, or the first character when the caret is at 0.
                            if (TextSetDisp.SelectionLength > 0)
                            {
                                TextSetDisp.Text = TextSetDisp.Text.Remove(TextSetDisp.SelectionStart, TextSetDisp.SelectionLength);
                            }
                            else
                            {
                                if (TextSetDisp.SelectionStart > 0)
                                {
                                    TextSetDisp.Text = TextSetDisp.Text.Remove(TextSetDisp.SelectionStart - 1, 1);
                                    Mindex -= 1;
                                }
                                else if (TextSetDisp.Text.Length > 0)
                                {
                                    TextSetDisp.Text = TextSetDisp.Text.Remove(0, 1);
                                }
                            }

                            if (Mindex > TextSetDisp.Text.Length)
                            {
                                Mindex = TextSetDisp.Text.Length;
                            }
                            TextSetDisp.Select();
                            TextSetDisp.SelectionStart = Mindex;
                            TextSetDisp.SelectionLength = 0;
                        }
                        return;

                    case "13":
                        // Clearing returns directly and skips the insertion code.
                        TextSetDisp.Text = "";
                        TextSetDisp.Select();
                        return;
                }
            }

            // Shared insertion: the selection is removed, the text is split at the caret, and
            // input is placed between the halves. For example, "12.5" with the caret at 2 and
            // digit 7 gives "12" + "7" + ".5" = "127.5", with the caret at 3.
            int length = TextSetDisp.SelectionLength; 
            int StartDelIndex = TextSetDisp.SelectionStart;
            string new_text = TextSetDisp.Text;
            string afterText = "";
            string preText = "";
            if (length > 0)
            {
                new_text = new_text.Remove(StartDelIndex, length);
            }
            // Substring throws ArgumentOutOfRangeException if the caret lies beyond the edited
            // text; the catches fall back to empty halves.
            try
            {
                afterText = new_text.Substring(StartDelIndex);
            }
            catch (ArgumentOutOfRangeException)
            {
                afterText = "";
            }
            try
            {
                preText = new_text.Substring(0, StartDelIndex);
            }
            catch (ArgumentOutOfRangeException)
            {
                preText = "";
            }
            new_text = preText + input;
            int index_after = new_text.Length;
            new_text += afterText;
            // If the result exceeds TextSetDisp.MaxLength, the input is dropped and the text and
            // caret stay unchanged.
            if(new_text.Length <= TextSetDisp.MaxLength){
                TextSetDisp.Text = new_text;
                TextSetDisp.Select();
                TextSetDisp.SelectionStart = index_after;
                TextSetDisp.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // allowClose must be set before Close, or Tenkey_FormClosing cancels the close.
            this.allowClose = true;//This is used to exit from
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Ok
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            // A failing check shows tenKeyMsg00 titled with the graph's system title and leaves
            // the dialog open for correction.
            if (!dataInfor.CheckRange(TextSetDisp.Text))
            {
                MessageBox.Show(GarlaVo.Properties.Resources.tenKeyMsg00, _handler.MyGraphSystemInfor.MySystemParamater.Title);
            }
            else
            {
                double newValue = 0;
                // CheckRange counts unparsable text as 0, so the text is parsed again here. Text
                // like "-" can pass the range check when 0 is in range, but it fails this parse
                // and gets the same message.
                if (double.TryParse(TextSetDisp.Text, out newValue))
                {
                    SettingChangeEventArgs eva = new SettingChangeEventArgs();
                    dataInfor.NewValue = newValue;
                    eva.dataInfor = dataInfor;
                    eva.ResultOk = true;

                    // Handlers run before the form closes, while dataInfor.NewValue holds the
                    // accepted number.
                    OnValueChanged(eva);

                    this.allowClose = true;//This is used to exit from
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
                else
                {
                    MessageBox.Show(GarlaVo.Properties.Resources.tenKeyMsg00, _handler.MyGraphSystemInfor.MySystemParamater.Title);
                }
            }
        }

        /// <summary>
        /// Digits are left to the TextBox; Backspace, '%', '\'' and '.' also pass through, and a
        /// typed '.' is only checked later by CheckRange. Every other character is swallowed by
        /// setting Handled.
        /// </summary>
        private void TextSetDisp_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar >= '0' && e.KeyChar <= '9')
            {
            }
            else
            {
                switch (e.KeyChar)
                {
                    case (char)13:
                        // PerformClick runs cmdOk_Click, so Enter gets the same validation as the
                        // button.
                        cmdOk.PerformClick();
                        e.Handled = true;
                        break;

                    case (char)8:
                    case '%':
                    case '\'':
                    case '.':
                        break;

                    // Plus makes the value positive by removing any minus and moving the caret one
                    // left, never below 0; the '+' itself is never inserted.
                    case '+':
                        {
                            if (TextSetDisp.Text.IndexOf("-") >= 0)
                            {
                                var sel = TextSetDisp.SelectionStart;
                                TextSetDisp.Text = TextSetDisp.Text.Replace("-", "");
                                sel -= 1;

                                if (sel < 0)
                                {
                                    sel = 0;
                                }

                                TextSetDisp.Select();
                                TextSetDisp.SelectionStart = sel;
                                TextSetDisp.SelectionLength = 0;
                            }
                            e.Handled = true;
                        }
                        break;

                    case '-':
                        {
                            // Minus toggles the sign only when LowLimit is negative; the typed '-'
                            // is always swallowed. The selection is removed before the sign is
                            // prefixed or stripped.
                            var sel = -1;
                            var text = TextSetDisp.Text;
                            if (dataInfor.LowLimit < 0)
                            {

                                if (TextSetDisp.Text.IndexOf("-") < 0)
                                {
                                    sel = TextSetDisp.SelectionStart;
                                    text = text.Remove(TextSetDisp.SelectionStart, TextSetDisp.SelectionLength);
                                    text = text.Insert(0, "-");
                                    sel += 1;
                                }
                                else
                                {
                                    sel = TextSetDisp.SelectionStart;
                                    text = text.Remove(TextSetDisp.SelectionStart, TextSetDisp.SelectionLength);
                                    text = text.Replace("-", "");
                                    sel -= 1;

                                    if (sel < 0)
                                    {
                                        sel = 0;
                                    }
                                }

                                TextSetDisp.Text = text;
                                if (sel >= 0)
                                {
                                    TextSetDisp.Select();
                                    TextSetDisp.SelectionStart = sel;
                                    TextSetDisp.SelectionLength = 0;
                                }
                            }
                            e.Handled = true;
                        }
                        break;

                    case (char)27:
                        {
                            // Escape goes through cmdCancel so that the same allowClose path runs.
                            cmdCancel.PerformClick();
                            e.Handled = true;
                        }
                        break;

                    default:
                        e.Handled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// The designer gives cmdOk a DialogResult, so clicking it on a dialog opened with
        /// ShowDialog starts a close even when validation fails; cancelling here keeps the dialog
        /// open in that case.
        /// </summary>
        private void Tenkey_FormClosing(object sender, FormClosingEventArgs e)
        {
            //close the form when only allowClose =true
            if (!allowClose)
            {
                e.Cancel = true;
            }
        }

        private void Tenkey_BackColorChanged(object sender, EventArgs e)
        {
            // Keeps the four labels matched to the form colour whenever BackColor changes after
            // the handler is attached.
            LabelLine1.BackColor = this.BackColor;
            LabelLine2.BackColor = this.BackColor;
            LabelValue.BackColor = this.BackColor;
            LabelRange.BackColor = this.BackColor;
        }
    }
}
