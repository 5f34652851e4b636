/*
 * Constants for Graph: the name of the logging folder, and named column positions, 0 through 12,
 * grouped under DGV_INDEX.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic;
using GarlaVo.CustomUI;
using System.Drawing;

namespace GarlaVo
{
    public partial class Graph : UserControl
    {
        /*********************************************
         * Constant declaration
         ********************************************/

        public static class CONST_COMMON
        {
            public const string loggingfolder = "Logging";
        }

        public static class DGV_INDEX
        {
            public const int DISPLAY        = 0;
            public const int COLOR          = 1;
            public const int DEVICE_LIST    = 2;
            public const int CHANEL_LIST    = 3;
            public const int CHANEL_TEXTBOX = 4;
            public const int LOW_LIMIT      = 5;
            public const int HIGH_LIMIT     = 6;
            public const int VALUE          = 7;
            public const int MIN_VALUE      = 8;
            public const int MAX_VALUE      = 9;
            public const int AVERAGE_VALUE  = 10;
            public const int CURSORS        = 11;
            public const int UNIT           = 12;
            /// <summary>
            /// One more than the last index, UNIT at 12, so it equals the count of columns listed.
            /// </summary>
            public const int COLOUMNS_NUMBERS = 13;
        }
    }      
}
