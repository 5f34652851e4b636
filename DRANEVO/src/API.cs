using System;

namespace DRANEVO
{
    /// <summary>VB-style string and number conversions used on the serial frames.</summary>
    public static class API
    {
        /// <summary>Hex text to its value, e.g. "FFFF" gives 65535 (-1 once cast to short); "" gives 0.</summary>
        public static int ConvHexToInt(string szHex)
        {
            if (string.IsNullOrEmpty(szHex))
            {
                return 0;
            }
            return Convert.ToInt32(szHex, 16);
        }

        /// <summary>The 16 bits as upper-case hex without leading zeros, e.g. -1 gives "FFFF".</summary>
        public static string ConvShortToHex(short sValue)
        {
            return ((ushort)sValue).ToString("X");
        }

        /// <summary>The one-character string of a byte, e.g. 0x06 gives ACK.</summary>
        public static string ConvByteToString(byte bValue)
        {
            return ((char)bValue).ToString();
        }

        public static string Left(string str, int length)
        {
            str = str ?? "";
            return str.Substring(0, Math.Min(length, str.Length));
        }

        public static string Right(string str, int length)
        {
            str = str ?? "";
            return str.Substring(str.Length - Math.Min(length, str.Length));
        }

        /// <summary>The rest of str from the 1-based position start.</summary>
        public static string Mid(string str, int start)
        {
            str = str ?? "";
            return start > str.Length ? "" : str.Substring(start - 1);
        }
    }
}
