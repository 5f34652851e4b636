/*
 * Draws a label's text in one of three layouts: the whole string turned by RotationAngle degrees
 * and centred, or one character at a time placed around a circle. Each of the four property
 * setters stores its value and calls Invalidate, so the next OnPaint uses the new settings.
 * OnPaint picks the layout from textOrientation, and for the two circular layouts picks the
 * winding from textDirection. Each character gets its own translate and rotate transform, which
 * ResetTransform clears before the next character is drawn.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace GarlaVo.CustomUI
{
    class RotationLabel : System.Windows.Forms.Label
    {
        /// <summary>
        /// Held in degrees: RotateTransform takes it as is, and the trigonometry converts it to
        /// radians by dividing by 180 and multiplying by PI.
        /// </summary>
        private double rotationAngle;
        private string text;
        private Orientation textOrientation;
        private Direction textDirection;

        public RotationLabel()
        {
            this.rotationAngle = 0;
            // A new label starts in the Rotate layout, which draws the whole string at once.
            this.textOrientation = Orientation.Rotate;

            // The 105 by 12 default gives a circle radius of 12 * 0.9 / 2 = 5.4 in the Arc and
            // Circle layouts.
            this.Size = new Size(105, 12);
        }

        public double RotationAngle
        {
            get
            {
                return this.rotationAngle;
            }

            set
            {
                this.rotationAngle = value;
                this.Invalidate();
            }
        }

        public Orientation TextOrientation
        {
            get
            {
                return this.textOrientation;
            }

            set
            {
                this.textOrientation = value;
                this.Invalidate();
            }
        }

        public Direction TextDirection
        {
            get
            {
                return this.textDirection;
            }

            set
            {
                this.textDirection = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Get and set go through the private text field, which is the only text OnPaint reads.
        /// </summary>
        public override string Text
        {
            get
            {
                return this.text;
            }

            set
            {
                this.text = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            StringFormat format = new StringFormat();

            format.Alignment = StringAlignment.Center;
            format.Trimming = StringTrimming.None;
            Brush textBrush = new SolidBrush(this.ForeColor);
            
            // The width of the whole string sets the Arc step size and the centring offset in the
            // Rotate layout.
            float width = g.MeasureString(this.text, this.Font).Width;
            float height = g.MeasureString(this.text, this.Font).Height;
            float radius = 0;

            // The circle fits in the smaller side with a 10% margin; for a 200 by 100 client area
            // the radius is 100 * 0.9 / 2 = 45.
            if (this.ClientRectangle.Width < this.ClientRectangle.Height)
            {
                radius = this.ClientRectangle.Width * 0.9f / 2;
            }
            else
            {
                radius = this.ClientRectangle.Height * 0.9f / 2;
            }

            if (this.text == null)
            {
                return;
            }

            switch (this.textOrientation)
            {
                case Orientation.Arc:
                    // Angular step per character in radians; for a width of 60, a radius of 45 and
                    // 4 characters it is 2 * 60 / 45 / 4, about 0.667.
                    float angle = 2 * width / radius / this.text.Length;
                    if (this.textDirection == Direction.Clockwise)
                    {
                        for (int i = 0; i < this.text.Length; ++i)
                        {
                            // Places character i on a circle centred at (radius, radius); at step
                            // 0 with no rotation it sits at (0, radius), the left edge, and as the
                            // angle grows y shrinks, so the characters run up and to the right,
                            // clockwise on screen.
                            g.TranslateTransform(
                                (float)(radius * (1 - Math.Cos(angle * i + this.rotationAngle / 180 * Math.PI))),
                                (float)(radius * (1 - Math.Sin(angle * i + this.rotationAngle / 180 * Math.PI))));
                            // Converts the step to degrees and adds it to the base turn, so each
                            // glyph turns with its position on the circle.
                            g.RotateTransform(
                                -90 + (float)this.rotationAngle + 180 * angle * i / (float)Math.PI);
                            g.DrawString(this.text[i].ToString(), this.Font, textBrush, 0f, 0f);
                            // Without the reset the next character's translation would add to this
                            // one's.
                            g.ResetTransform();
                        }
                    }
                    else
                    {
                        for (int i = 0; i < this.text.Length; ++i)
                        {
                            // Using 1 + sin mirrors the path vertically, so the characters run
                            // from the left edge down. The rotation signs are flipped to match.
                            g.TranslateTransform(
                                (float)(radius * (1 - Math.Cos(angle * i + this.rotationAngle / 180 * Math.PI))),
                                (float)(radius * (1 + Math.Sin(angle * i + this.rotationAngle / 180 * Math.PI))));
                            g.RotateTransform(-90 - (float)this.rotationAngle - 180 * angle * i / (float)Math.PI);
                            g.DrawString(this.text[i].ToString(), this.Font, textBrush, 0f, 0f);
                            g.ResetTransform();
                        }
                    }
                    break;
                // Characters are spread evenly over the full circle; with 8 characters they sit
                // 2π/8 radians, or 45 degrees, apart.
                case Orientation.Circle:
                   if (this.textDirection == Direction.Clockwise)
                    {
                        for (int i = 0; i < this.text.Length; ++i)
                        {
                            g.TranslateTransform(
                                (float)(radius * (1 - Math.Cos(2 * Math.PI / this.text.Length * i +
                                    this.rotationAngle / 180 * Math.PI))),
                                (float)(radius * (1 - Math.Sin(2 * Math.PI / this.text.Length * i +
                                    this.rotationAngle / 180 * Math.PI))));
                            g.RotateTransform(
                                -90 + (float)this.rotationAngle + 360 / this.text.Length * i);
                            g.DrawString(this.text[i].ToString(), this.Font, textBrush, 0f, 0f);
                            g.ResetTransform();
                        }
                    }
                    else
                    {
                        for (int i = 0; i < this.text.Length; ++i)
                        {
                            g.TranslateTransform(
                                (float)(radius * (1 - Math.Cos(2 * Math.PI / this.text.Length * i +
                                    this.rotationAngle / 180 * Math.PI))),
                                (float)(radius * (1 + Math.Sin(2 * Math.PI / this.text.Length * i +
                                    this.rotationAngle / 180 * Math.PI))));
                            g.RotateTransform(-90 - (float)this.rotationAngle - 360 / this.text.Length * i);
                            g.DrawString(this.text[i].ToString(), this.Font, textBrush, 0f, 0f);
                            g.ResetTransform();
                        }
                    }
                    break;
                case Orientation.Rotate:
                    double angleTheta = this.rotationAngle / 180 * Math.PI;
                    // Shifts the rotated text box so that its centre lands on the control's
                    // centre; at 0 degrees this is ((W - width) / 2, (H - height) / 2), for
                    // example (30, 0) for a 105 by 12 control and 45 by 12 text.
                    g.TranslateTransform(
                        (this.ClientRectangle.Width + (float)(height * Math.Sin(angleTheta)) -
                        (float)(width * Math.Cos(angleTheta))) / 2,
                        (this.ClientRectangle.Height - (float)(height * Math.Cos(angleTheta)) -
                        (float)(width * Math.Sin(angleTheta))) / 2);
                    // The rotation comes after the translation, so the string turns about its
                    // top-left anchor at that shifted point.
                    g.RotateTransform((float)this.rotationAngle);
                    g.DrawString(this.text, this.Font, textBrush, 0f, 0f);
                    g.ResetTransform();
                    break;
            }
        }
    }
}
