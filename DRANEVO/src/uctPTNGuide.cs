/*
 * Draws a program pattern as a polyline over ten equal step columns. The columns sit right of a 40
 * px left margin, above an 18 px strip of step labels. The caller sets UpScale and DnScale and
 * calls ZikuReCal, which caches their difference in _span. PaintImage then stores the points and
 * step flags, reddens the marked label and invalidates. OnPaint maps each value linearly from
 * UpScale at the top to DnScale at the bottom and clips the line to the grid. It redraws the
 * marked segment in red, one pixel wider. ZikuReCal and OnResize both place the labels again from
 * the current size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DRANEVO
{
    /// <summary>
    /// Pattern guide: the program pattern drawn as a line, the start value then one point per step
    /// at equal widths, between DnScale (bottom) and UpScale (top).
    /// </summary>
    public class uctPTNGuide : UserControl
    {
        private const int StepCount = 10;
        private const int LeftMargin = 40;
        private const int BottomMargin = 18;

        private Label lblStep;
        private Label[] lblSteps;

        private float[] _pts;
        private int _step;
        private bool _first;
        private bool _last;
        /// <summary>
        /// Starts at 1, so a paint before ZikuReCal does not divide by zero.
        /// </summary>
        private float _span = 1;

        public float UpScale { get; set; }
        public float DnScale { get; set; }
        /// <summary>Line colour; Empty draws blue.</summary>
        public Color pColor { get; set; }
        public int pWidth { get; set; } = 1;
        public SmoothingMode pSmooth { get; set; }

        public uctPTNGuide()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblStep = new System.Windows.Forms.Label();
            this.lblSteps = new System.Windows.Forms.Label[StepCount];
            this.SuspendLayout();
            // 
            // lblStep
            // 
            this.lblStep.AutoSize = false;
            this.lblStep.BackColor = System.Drawing.Color.Transparent;
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(LeftMargin, BottomMargin);
            this.lblStep.Text = Properties.Resources.uctPTNGuide_015_lblStep;
            this.lblStep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Controls.Add(this.lblStep);
            // 
            // lblStep1 .. lblStep10
            // 
            string[] texts = {
                Properties.Resources.uctPTNGuide_000_lblStep1, Properties.Resources.uctPTNGuide_001_lblStep2,
                Properties.Resources.uctPTNGuide_002_lblStep3, Properties.Resources.uctPTNGuide_003_lblStep4,
                Properties.Resources.uctPTNGuide_004_lblStep5, Properties.Resources.uctPTNGuide_005_lblStep6,
                Properties.Resources.uctPTNGuide_006_lblStep7, Properties.Resources.uctPTNGuide_007_lblStep8,
                Properties.Resources.uctPTNGuide_008_lblStep9, Properties.Resources.uctPTNGuide_009_lblStep10 };
            for (int i = 0; i < StepCount; i++)
            {
                this.lblSteps[i] = new System.Windows.Forms.Label();
                this.lblSteps[i].AutoSize = false;
                this.lblSteps[i].BackColor = System.Drawing.Color.Transparent;
                this.lblSteps[i].Name = "lblStep" + (i + 1);
                this.lblSteps[i].Text = texts[i];
                this.lblSteps[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.Controls.Add(this.lblSteps[i]);
            }
            // 
            // uctPTNGuide
            // 
            this.DoubleBuffered = true;
            this.Name = "uctPTNGuide";
            this.Size = new System.Drawing.Size(880, 258);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Recomputes the vertical axis from UpScale and DnScale; call after setting them.
        /// </summary>
        public void ZikuReCal()
        {
            _span = UpScale - DnScale;
            // Equal scales would make the divisor zero; 1 is used instead. Example: UpScale 100
            // and DnScale 0 give 100.
            if (_span == 0) _span = 1;
            LayoutLabels();
            Invalidate();
        }

        /// <summary>
        /// Draws the pattern: pts[0] the start value, pts[1..] the step targets (at most ten are
        /// drawn). While running (first) the current step (0-based) is marked; at program end (last)
        /// the final step is.
        /// </summary>
        public void PaintImage(float[] pts, int step, bool first, bool last)
        {
            _pts = pts;
            _step = step;
            _first = first;
            _last = last;
            int mark = Marked();
            for (int i = 0; i < StepCount; i++)
            {
                // The reddened label has the same index as the segment OnPaint draws in red.
                lblSteps[i].ForeColor = (i == mark) ? Color.Red : ForeColor;
            }
            Invalidate();
        }

        private int Marked()
        {
            // first wins when both flags are set. A step outside 0 to 9 reddens no label.
            if (_first) return _step;
            // Index 9 is marked even when fewer points were given. With five points, n is 4, so
            // OnPaint draws no red segment.
            if (_last) return StepCount - 1;
            return -1;
        }

        private float StepWidth()
        {
            // Example: Width 880 gives (880 - 40 - 1) / 10 = 83.9 px per step.
            return (float)(Width - LeftMargin - 1) / StepCount;
        }

        private void LayoutLabels()
        {
            float w = StepWidth();
            int top = Height - BottomMargin;
            lblStep.Location = new Point(0, top);
            for (int i = 0; i < StepCount; i++)
            {
                // Positions are truncated to whole pixels. With w 83.9, label 3 starts at 40 + 251
                // = 291 and is 83 px wide.
                lblSteps[i].Bounds = new Rectangle(LeftMargin + (int)(i * w), top, (int)w, BottomMargin);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutLabels();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = pSmooth;
            float w = StepWidth();
            // Example: height 258 gives a plot area 239 px high.
            float h = Height - BottomMargin - 1;
            g.DrawRectangle(Pens.Gray, LeftMargin, 0, StepCount * w, h);
            for (int i = 1; i < StepCount; i++)
            {
                g.DrawLine(Pens.LightGray, LeftMargin + i * w, 0, LeftMargin + i * w, h);
            }
            // The grid is drawn even without data. A line needs the start value and at least one
            // step.
            if (_pts == null || _pts.Length < 2) return;

            // Points beyond ten steps are ignored, so n is the number of segments drawn.
            int n = Math.Min(_pts.Length - 1, StepCount);
            PointF[] line = new PointF[n + 1];
            for (int i = 0; i <= n; i++)
            {
                // Example: UpScale 100, span 100 and h 239 put the value 25 at y = 75 / 100 * 239
                // = 179.25.
                line[i] = new PointF(LeftMargin + i * w, (UpScale - _pts[i]) / _span * h);
            }
            // Values beyond the scales are cut at the grid edge instead of spilling into the label
            // strip.
            g.SetClip(new RectangleF(LeftMargin, 0, StepCount * w + 1, h + 1));
            using (Pen pen = new Pen(pColor.IsEmpty ? Color.Blue : pColor, pWidth))
            {
                g.DrawLines(pen, line);
            }
            int mark = Marked();
            // The check mark < n keeps line[mark + 1] inside the array.
            if (mark >= 0 && mark < n)
            {
                using (Pen pen = new Pen(Color.Red, pWidth + 1))
                {
                    g.DrawLine(pen, line[mark], line[mark + 1]);
                }
            }
        }
    }
}
