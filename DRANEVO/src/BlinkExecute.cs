using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRANEVO
{
    /// <summary>
    /// Blinks a control by its own timer: every Interval ms the control swaps between the On and
    /// the Off colours. Blink(false) stops and leaves the Off colours.
    /// </summary>
    public class BlinkExecute
    {
        private readonly IBlinkable _target;
        private readonly Timer _timer = new Timer();
        private bool _bOn;

        public Color BlinkOnBackColor = Color.Red;
        public Color BlinkOffBackColor = SystemColors.Control;
        public Color BlinkOnForeColor = SystemColors.ControlText;
        public Color BlinkOffForeColor = SystemColors.ControlText;

        public int Interval
        {
            get { return _timer.Interval; }
            set { _timer.Interval = value; }
        }

        public BlinkExecute(IBlinkable target)
        {
            _target = target;
            _timer.Interval = 500;
            _timer.Tick += (sender, e) => Show(!_bOn);
        }

        /// <summary>true starts blinking with the On colours (a running blink goes on); false stops it.</summary>
        public void Blink(bool bBlink)
        {
            if (bBlink)
            {
                if (!_timer.Enabled)
                {
                    Show(true);
                    _timer.Start();
                }
            }
            else
            {
                _timer.Stop();
                Show(false);
            }
        }

        private void Show(bool bOn)
        {
            _bOn = bOn;
            // A button shows its BackColor only without the visual style.
            if (_target is IBlinkableButton button)
            {
                button.UseVisualStyleBackColor = false;
            }
            Control ctrl = (Control)_target;
            ctrl.BackColor = bOn ? BlinkOnBackColor : BlinkOffBackColor;
            ctrl.ForeColor = bOn ? BlinkOnForeColor : BlinkOffForeColor;
        }
    }
}
