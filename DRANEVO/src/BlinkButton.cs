/*
 * A Windows Forms button that keeps its blink colours, blink period and blink switching in a
 * BlinkExecute helper created with the button. Each public property only reads or writes the
 * matching helper member, so the value lives in the helper and not in the button. The DefaultValue
 * attributes affect only designer serialization and reset; they do not set starting values. The
 * explicit interface members give the helper, through the interfaces, the button's own
 * UseVisualStyleBackColor and Enabled.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace DRANEVO
{
    public class BlinkButton : Button,IBlinkableButton
    {
        /// <summary>
        /// Every property dereferences this helper, so it must stay non-null for the button's whole
        /// life.
        /// </summary>
        private BlinkExecute _blink;

        /// <summary>
        /// Blink On時の背景色を設定します。
        /// </summary>
        [System.ComponentModel.Description("点滅On時の背景色を設定します。")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Red")]
        [System.ComponentModel.Category("点滅設定")]
        public Color BlinkOnBackColor
        {
            get
            {
                return _blink.BlinkOnBackColor;
            }
            set
            {
                _blink.BlinkOnBackColor = value;
            }
        }


        /// <summary>
        /// Blink Off時の背景色を設定します。
        /// </summary>
        [System.ComponentModel.Description("点滅Off時の背景色を設定します。")]
        [System.ComponentModel.Category("点滅設定")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Control")]
        public Color BlinkOffBackColor
        {
            get
            {
                return _blink.BlinkOffBackColor;
            }
            set
            {
                _blink.BlinkOffBackColor = value;
            }
        }


        /// <summary>
        /// Blink On時の文字列色を設定します。
        /// </summary>
        [System.ComponentModel.Description("点滅On時の文字色を設定します。")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "ControlText")]
        [System.ComponentModel.Category("点滅設定")]
        public Color BlinkOnForeColor
        {
            get
            {
                return _blink.BlinkOnForeColor;
            }
            set
            {
                _blink.BlinkOnForeColor = value;
            }
        }

        /// <summary>
        /// Blink Off時の文字列色を設定します。
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "ControlText")]
        [System.ComponentModel.Description("点滅Off時の文字色を設定します。")]
        [System.ComponentModel.Category("点滅設定")]
        public Color BlinkOffForeColor
        {
            get
            {
                return _blink.BlinkOffForeColor;
            }
            set
            {
                _blink.BlinkOffForeColor = value;
            }
        }


        /// <summary>
        /// Blinkに使われるIntervalを設定します。
        /// </summary>
        [System.ComponentModel.Description("点滅周期（msec）を設定します。")]
        [System.ComponentModel.DefaultValue(500)]
        [System.ComponentModel.Category("点滅設定")]
        public int Interval
        {
            get
            {
                return _blink.Interval;
            }
            set
            {
                _blink.Interval = value;
            }
        }

        public BlinkButton()
        {
            // Created in the constructor so that it exists before designer-generated code assigns
            // the blink properties, which runs after construction.
            _blink = new BlinkExecute(this);
        }

        /// <summary>
        /// 呼び出し側でTimer使わないのでInterval指定なし
        /// </summary>
        /// <param name="bBlink"></param>
        public void Blink(bool bBlink)
        {
            // No interval is passed here; the helper uses whatever was last assigned through
            // Interval.
            _blink.Blink(bBlink);
        }


        /// <summary>
        /// Explicit implementation maps the interface member onto the inherited Button property, so
        /// a caller holding only the interface changes the real control.
        /// </summary>
        bool IBlinkableButton.UseVisualStyleBackColor
        {
            get { return this.UseVisualStyleBackColor; }
            set { this.UseVisualStyleBackColor = value; }
        }

        /// <summary>
        /// Implementing IBlinkable.Enabled here only compiles because IBlinkableButton inherits
        /// IBlinkable; it forwards to the control's real Enabled.
        /// </summary>
        bool IBlinkable.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }
    }
}
