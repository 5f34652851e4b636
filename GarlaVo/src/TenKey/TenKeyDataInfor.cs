/*
 * Holds one numeric setting for the keypad form (its current value, limits, unit and allowed
 * decimal digits) and converts values to and from text. Setting DecimalPoint rebuilds
 * StringFormat, which every *AsString method, GetRange and MakeText pass to string.Format, so all
 * displayed numbers share one precision. CheckRange validates typed text against both the limits
 * and that precision.
 */
using System;
using GarlaVo.Properties;

namespace GarlaVo.TenKey
{
    public class TenKeyDataInfor
    {
        public string Title
        {
            get;
            set;
        }

        public double CurrentValue
        {
            get;
            set;
        }

        public double LowLimit
        {
            get;
            set;
        }

        public double HighLimit
        {
            get;
            set;
        }

        public string Unit
        {
            get;
            set;
        }

        /// <summary>
        /// Setting this regenerates StringFormat, so a format assigned directly to StringFormat
        /// lasts only until the next assignment here.
        /// </summary>
        public byte DecimalPoint
        {
            get
            {
                return decimalPoint;
            }
            set
            {
                decimalPoint = value;
                StringFormat = MakeFormat();
            }
        }
        public string StringFormat
        {
            get;
            set;
        }

        public double NewValue
        {
            get;
            set;
        }

        public int Tag1
        {
            get;
            set;
        }

        public int Tag2
        {
            get;
            set;
        }

        private byte decimalPoint;

        public TenKeyDataInfor()
        {
            // The backing field starts at 0, so a new instance formats whole numbers with "{0:0}"
            // until DecimalPoint is set.
            StringFormat = MakeFormat();
        }

        public string CurrentValueAsString()
        {
            return string.Format(StringFormat, CurrentValue);
        }

        public string LowLimitAsString()
        {
            return string.Format(StringFormat, LowLimit);
        }

        public string HighLimitAsString()
        {
            return string.Format(StringFormat, HighLimit);
        }

        public string GetRange()
        {
             return LowLimitAsString() + " " + GarlaVo.Properties.Resources.tenKeyLabeTo + " " + HighLimitAsString();
        }

        public string MakeText(double Value)
        {
            return string.Format(StringFormat, Value);
        }

        /// <summary>
        /// Text that double.TryParse rejects, including an empty string, yields 0, the same result
        /// as a typed zero.
        /// </summary>
        public double MakeValue(string Value)
        {
            double result = 0;
            if (double.TryParse(Value, out result))
            {
                return result;
            }

            return 0;
        }

        public bool CheckRange(string Value)
        {
            Value = Value.Trim();
            double settingValue = MakeValue(Value);            
            
            //check input range
            if (settingValue < LowLimit)
            {
                return false;
            }
            
            if (settingValue > HighLimit)
            {
                return false;
            }
            
            // check Decimal Point
            int pointIndex = Value.IndexOf(".");
            // Adding 1 turns the "not found" -1 into 0, so text without a point counts as zero
            // decimals. For example, "12.345" has its point at 2, giving 3, then 6 - 3 = 3
            // decimals, which is rejected when DecimalPoint is 2.
            pointIndex += 1;
            
            if (pointIndex > 0)
            {
                pointIndex = Value.Length - pointIndex;
            }

            if (pointIndex > DecimalPoint)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a composite format with DecimalPoint trailing zeros: 2 gives "{0:0.00}", so
        /// 3.14159 shows as "3.14", while 0 gives "{0:0}" with no point.
        /// </summary>
        public string MakeFormat()
        {
            string result = "{0:0";

            if (DecimalPoint > 0)
            {
                result += ".";

                for (int i = 0; i < DecimalPoint; i++)
                {
                    result += "0";
                }
            }

            result += "}";

            return result;
        }
    }

    /// <summary>
    /// Passed to SettingChanged handlers; the keypad form sets ResultOk true and puts the accepted
    /// number in dataInfor.NewValue.
    /// </summary>
    public class SettingChangeEventArgs : System.EventArgs
    {
        public bool ResultOk;
        public TenKeyDataInfor dataInfor;
    }
}
