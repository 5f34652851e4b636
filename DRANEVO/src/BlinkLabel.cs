/*
 * Makes a Label blink by passing all of its blink settings and its Blink call to one BlinkExecute,
 * which the constructor builds around the label. No blink property keeps a value of its own; each
 * one reads or writes straight through to that helper. The attributes only affect how the Windows
 * Forms designer lists and serializes the properties. IBlinkable is satisfied by mapping its
 * Enabled onto the control's own Enabled.
 */
using System.Drawing;

namespace DRANEVO
{
    /// <summary>
    /// 点滅ラベル
    /// </summary>
    public class BlinkLabel : System.Windows.Forms.Label ,IBlinkable
    {
        /// <value>
        /// 点滅実行
        /// </value>
        private BlinkExecute _blink;

        /// <value>
        /// 点滅背景色ON
        /// </value>
        [System.ComponentModel.DefaultValue(typeof(Color), "Red"),
        System.ComponentModel.Description("点滅On時の背景色を設定します。"),
        System.ComponentModel.Category("点滅設定")]
        public Color BlinkOnBackColor
        {
            // The getter reads from _blink, so it works only after the constructor has created it,
            // and the label keeps no copy of the color.
            get {
                return _blink.BlinkOnBackColor;
            }
            set {
                _blink.BlinkOnBackColor = value;
            }
        }

        /// <value>
        /// 点滅背景色OFF
        /// </value>
        [System.ComponentModel.DefaultValue(typeof(Color), "Control"),
        System.ComponentModel.Description("点滅Off時の背景色を設定します。"),
        System.ComponentModel.Category("点滅設定")]
        public Color BlinkOffBackColor
        {
            get {
                return _blink.BlinkOffBackColor;
            }
            set {
                _blink.BlinkOffBackColor = value;
            }
        }

        /// <value>
        /// 点滅文字色ON
        /// </value>
        [System.ComponentModel.DefaultValue(typeof(Color), "ControlText"),
        System.ComponentModel.Description("点滅On時の文字色を設定します。"),
        System.ComponentModel.Category("点滅設定")]
        public Color BlinkOnForeColor
        {
            get {
                return _blink.BlinkOnForeColor;
            }
            set {
                _blink.BlinkOnForeColor = value;
            }
        }

        /// <value>
        /// 点滅文字色OFF
        /// </value>
        [System.ComponentModel.DefaultValue(typeof(Color), "ControlText"),
        System.ComponentModel.Description("点滅Off時の文字色を設定します。"),
        System.ComponentModel.Category("点滅設定")]
        public Color BlinkOffForeColor
        {
            get {
                return _blink.BlinkOffForeColor;
            }
            set {
                _blink.BlinkOffForeColor = value;
            }
        }

        /// <value>
        /// 点滅周期
        /// </value>
        [System.ComponentModel.DefaultValue(500),
        System.ComponentModel.Description("点滅周期（msec）を設定します。"),
        System.ComponentModel.Category("点滅設定")]
        public int Interval
        {
            get {
                return _blink.Interval;
            }
            set {
                // The period is passed on unchanged, and this class does no range check on it.
                _blink.Interval = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BlinkLabel()
        {
            // This must run before any property is read or set, because every blink property and
            // Blink dereference _blink. Passing this gives the helper the label it works on.
            _blink = new BlinkExecute(this);
        }

        /// <summary>
        /// 点滅処理 
        /// </summary>
        /// <param name="bBlink"></param>
        public void Blink(bool bBlink)
        {
            // BlinkExecute decides what true or false does; this class only forwards the request.
            _blink.Blink(bBlink);
        }

        #region IBlinkableの実装
        /// <summary>
        /// This explicit implementation maps IBlinkable.Enabled onto Control.Enabled, so code that
        /// holds the interface reads and changes the label's own enabled state.
        /// </summary>
        bool IBlinkable.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        #endregion
    }
}
