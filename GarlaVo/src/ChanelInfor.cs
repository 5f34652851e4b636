/*
 * Holds one measurement channel's settings and latest readings, and turns those numbers into
 * display text. The constructor and the DecimalPoint setter both rebuild a composite format string
 * such as "{0:0.00}". Every To-String getter and MakeText pass that string to string.Format. Each
 * reading (current, sampling, min, max, average) has a paired flag that records whether a valid
 * number was stored, and its getter returns an empty string until that flag is set. Current and
 * sampling text also require the channel to be online, and SetOnline(false) clears those two flags
 * so old readings stop showing.
 */
using System;
using System.Drawing;

namespace GarlaVo
{
    //チャンネル情報を格納する
    [Serializable]
    public class ChanelInfor
    {

        /// <summary>
        /// Defaults are LowLimit -250, HighLimit 1420 and no decimals. MakeStrFormat must be called
        /// directly here: decimalPoint already starts at 0, the DecimalPoint setter rebuilds only
        /// on a change, and so assigning 0 would leave stringFormat null.
        /// </summary>
        public ChanelInfor()
        {
            ChanelName = "";
            LowLimit = -250.0f;
            HighLimit = 1420.0f;
            Unit = "";
            Visible = true;
            DecimalPoint = 0; //小数点以下の表示

            MakeStrFormat();
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so the limits, visibility and format
        /// string are set before the name and unit are overwritten.
        /// </summary>
        public ChanelInfor(string chanelName, string unit)
            : this()
        {
            ChanelName = chanelName;
            Unit = unit;
        }

        public int DeviceNo { get; set; }
        //チャンネルの名前格納
        public string ChanelName { get; set; }
        public int ChanelNo { get; set; }  //デバイスも含んだNo

        //LowLimitやHighLimitが示すのは 計測系機器の計測可能値 であり，ユーザが通常表示するレンジではない
        public double LowLimit { get; set; }
        public double HighLimit { get; set; }

        public string Unit { get; set; }

        public bool Visible { get; set; }

        //小数点表示
        private byte decimalPoint;
        /// <summary>
        /// Assigning a different digit count rebuilds the format string; assigning the current
        /// count does nothing.
        /// </summary>
        public byte DecimalPoint
        {
            set
            {
                if (decimalPoint != value)
                {
                    decimalPoint = value;
                    MakeStrFormat();
                }
            }
            get { return decimalPoint; }
        }



        /// <summary>
        /// Starts false, so current and sampling text stay empty until SetOnline(true) is called.
        /// </summary>
        private bool online;

        //オフラインになった場合は値を無効にする
        public void SetOnline(bool online)
        {
            // Only a change from online to offline clears the flags. Going online leaves them as
            // they are, and the stored numbers themselves are never reset.
            if (this.online != online)
            {
                if (online == false)
                {
                    valueAxist = false;
                    valueSamplingAxist = false;
                }

            }
            this.online = online;
        }
        public bool GetOnline()
        {
            return online;
        }
        private string stringFormat;
        public string StringFormat
        {
            get
            {
                return stringFormat;
            }
            set
            {
                MakeStrFormat();
            }
        }

        private double value;
        //Valueとして有効な値が得られたかを確認する。
        private bool valueAxist;
        //とりあえず測定内容はdouble型でチャートに渡される 
        public double Value()
        {
            return value;
        }
        /// <summary>
        /// Stores the reading and marks it valid whatever the online state; GetValueToString checks
        /// online separately.
        /// </summary>
        public void Value(double value)
        {
            this.value = value;
            valueAxist = true;
        }
        public void Value(string value)
        {
            // On a parse failure TryParse writes 0 into value and returns false, so bad text both
            // zeroes the reading and hides it.
            valueAxist = Double.TryParse(value, out this.value);
        }
        /// <summary>
        /// Empty when offline or when no valid reading is stored; otherwise 12.346 with
        /// DecimalPoint 2 gives "12.35".
        /// </summary>
        public string GetValueToString()
        {
            if (GetOnline() && valueAxist)
            {
                return string.Format(StringFormat, value);
            }
            else
            {
                return "";
            }
        }


        private double valueSampling;
        //Valueとして有効な値が得られたかを確認する。
        private bool valueSamplingAxist;

        public string GetValueSampling()
        {
            if (GetOnline() && valueSamplingAxist)
            {
                return string.Format(StringFormat, valueSampling);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Marks the sampling reading valid whatever the online state, just as Value(double) does
        /// for the current reading.
        /// </summary>
        public void SettValueSampling(double value)
        {
            valueSampling = value;
            valueSamplingAxist = true;
        }
        public void SettValueSampling(string Value)
        {

            // A failed parse stores 0 and marks the sampling reading invalid.
            valueSamplingAxist = Double.TryParse(Value, out this.valueSampling);

        }

        private double minValue;
        //最小値Valueとして有効な値が得られたかを確認する。
        private bool minValueAxist;
        public double MinValue()
        {
            return minValue;
        }
        public void MinValue(double minValue)
        {
            this.minValue = minValue;
            minValueAxist = true;
        }
        /// <summary>
        /// Min, max and average text ignore the online state, and SetOnline never clears their
        /// flags, so once set they keep showing.
        /// </summary>
        public string GetMinValueToString()
        {
            if (minValueAxist)
            {
                return string.Format(StringFormat, minValue);
            }
            else
            {
                return "";
            }
        }

        private double maxValue;

        //Valueとして有効な値が得られたかを確認する。
        private bool maxValueAxist;
        public double MaxValue()
        {
            return maxValue;
        }
        public void MaxValue(double maxValue)
        {
            this.maxValue = maxValue;
            maxValueAxist = true;
        }
        public string GetMaxValueToString()
        {
            if (maxValueAxist)
            {
                return string.Format(StringFormat, maxValue);
            }
            else
            {
                return "";
            }
        }

        private double averageValue;
        //Valueとして有効な値が得られたかを確認する。
        private bool averageValueAxist;
        public double AverageValue()
        {
            return averageValue;
        }
        public void AverageValue(double averageValue)
        {
            this.averageValue = averageValue;
            averageValueAxist = true;
        }
        public string GetAverageValueToString()
        {
            if (averageValueAxist)
            {
                return string.Format(StringFormat, averageValue);
            }
            else
            {
                return "";
            }
        }

        //最小値 Low
        public string GetLowLimitToString()
        {
            return string.Format(StringFormat, LowLimit);
        }
        /// <summary>
        /// Empty or unparsable text leaves LowLimit unchanged rather than zeroing it; SetHighLimit
        /// behaves the same way.
        /// </summary>
        public void SetLowLimit(string value)
        {
            double dt;
            if (value != "")
            {
                if (Double.TryParse(value, out dt))
                {
                    LowLimit = dt;
                }
            }
        }

        //最大値 High
        public string GetHighLimitToString()
        {

            return string.Format(StringFormat, HighLimit);
        }
        public void SetHighLimit(string value)
        {
            double dt;
            if (value != "")
            {
                if (Double.TryParse(value, out dt))
                {
                    HighLimit = dt;
                }
            }
        }


        //表示数値を生成する
        public string MakeText(double dt)
        {
            return string.Format(StringFormat, dt);
        }

        /// <summary>
        /// Turns a scaled integer into a real value using the decimal count: 12345 with
        /// DecimalPoint 2 gives 123.45.
        /// </summary>
        public double MakeValue(int value)
        {
            double d = value;
            return d / (Math.Pow(10, DecimalPoint));
        }


        /// <summary>
        /// 小数点桁数に合わせた表示フォーマットを生成します
        /// </summary>
        private void MakeStrFormat()
        {
            // Builds "{0:0}" for no decimals, or "{0:0." followed by one zero per digit and a
            // closing brace. For example, DecimalPoint 3 gives "{0:0.000}". The leading 0 keeps at
            // least one integer digit.
            string strFmt = "{0:0";
            int i;

            if (DecimalPoint > 0)
            {
                strFmt += ".";
                for (i = 0; i < DecimalPoint; i++)
                {
                    strFmt += "0";
                }
            }
            strFmt += "}";
            stringFormat = strFmt;
        }
    }
}
