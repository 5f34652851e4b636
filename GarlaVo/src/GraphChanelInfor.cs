/*
 * Holds the display settings of one chart channel and maps its values to pixel rows. The visible
 * range (LowAxis, HighAxis) must sit inside the limits (LowAxisLimit, HighAxisLimit). The axis
 * setters silently ignore values that would break that, while the limit setters clamp the range
 * into place. GetPenYValue then scales a value across that range to a row counted down from the
 * top.
 */
using System;
using System.Drawing;

namespace GarlaVo
{
    [Serializable]
    public class GraphChanelInfor
    {
        //计数
        static public int graphChanelCount = 0;
        private double lowAxis;
        private double lowAxisLimit;
        private double highAxis;
        private double highAxisLimit;

        public GraphChanelInfor()
        {
            // Seeding with the incremented static counter gives each new instance a different but
            // repeatable colour that depends only on how many were created before; Next(0, 255)
            // yields 0 to 254 per component.
            Random random = new Random(++graphChanelCount);

            DisplayEnable = true;

            Color tmColor = Color.FromArgb(random.Next(0, 255), random.Next(0, 255), random.Next(0, 255));
            PenColor = tmColor.ToArgb();

            DeviceSelected = 0;
            ChanelSelected = 0;

            lowAxisLimit = -100000;
            highAxisLimit = 100000;
            lowAxis = -250;
            highAxis = 1420;
            RightAxis = false;

            cursorsValue = "";

        }

        public bool DisplayEnable{get;set;}
      
        //曲线颜色
        public int PenColor{get;set;}

        public int DeviceSelected { get; set; }
        public int ChanelSelected { get; set; }


        public double HighAxis
        {
            get { return highAxis; }
            set
            {
                // The strict order against lowAxis means a whole-range move upward must set
                // HighAxis first: with -250..1420, LowAxis = 2000 is ignored, but HighAxis = 3000
                // followed by LowAxis = 2000 works.
                if (value > lowAxisLimit 
                    && value <= highAxisLimit 
                    && value > lowAxis)
                {
                    highAxis = value;
                }
            }
        }
        public double LowAxis
        {
            get { return lowAxis; }
            set
            {
                if (value >= lowAxisLimit
                    && value < highAxisLimit
                    && value < highAxis)
                {
                    lowAxis = value;
                }
            }
        }

        public double HighAxisLimit
        {
            get { return highAxisLimit; }
            set
            {
                if (value > lowAxisLimit)
                {
                    highAxisLimit = value;
                    // Both ends are pulled down to the new limit, so either may end equal to it.
                    if (lowAxis > highAxisLimit)
                    {
                        lowAxis = highAxisLimit;
                    }
                    if (highAxis > highAxisLimit)
                    {
                        highAxis = highAxisLimit;
                    }
                }
            }
        }
        public double LowAxisLimit
        {
            get { return lowAxisLimit; }
            set
            {
                if (value < highAxisLimit)
                {
                    lowAxisLimit = value;
                    if (lowAxis < lowAxisLimit)
                    {
                        lowAxis = lowAxisLimit;
                    }
                    if (highAxis < lowAxisLimit)
                    {
                        highAxis = lowAxisLimit;
                    }
                }
            }
        }

        public bool RightAxis { get; set; }

        public string cursorsValue { get;set ;}

        public Color GetRBGColor()
        {
            return Color.FromArgb(PenColor);
        }

        public void SetRGBColor(Color color)
        {
            PenColor = color.ToArgb();
        }

        /// <summary>
        /// 获取Y的像素点
        /// </summary>
        /// <param name="value"></param>
        /// <param name="chartHeight"></param>
        /// <returns></returns>
        public int GetPenYValue(double value,int chartHeight)
        {
            //圖表區域高度

            double _penValue = value - lowAxis;
            _penValue *= chartHeight;
            _penValue /= (highAxis - lowAxis);

            // Rows grow downward, so lowAxis maps to chartHeight and highAxis to 0; with
            // -250..1420 and height 167, value 585 gives 835*167/1670 = 83.5, truncated to 83,
            // returning row 84.
            return (chartHeight - (int)(_penValue));
        }

    }
}
