using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using GarlaVo;

namespace DRANEVO
{
    /// <summary>
    /// Shared helpers: the key of the item dictionaries, the XML files beside the program and the
    /// control positions used for resizing.
    /// </summary>
    public static class Common
    {
        /// <summary>Key of item nCom at hundreds index hundredsDigit in DataRD, DataDefaut, ….</summary>
        public static string GetDicKey(ushort nCom, int hundredsDigit)
        {
            return nCom + "_" + hundredsDigit;
        }

        /// <summary>Reads szFileName under Application.StartupPath; null when missing or unreadable.</summary>
        public static object XMLRead(string szFileName, Type type)
        {
            object obj = null;
            try
            {
                string szPath = Path.Combine(Application.StartupPath, szFileName);
                if (File.Exists(szPath))
                {
                    XmlSerializer serializer = new XmlSerializer(type);
                    using (FileStream fs = new FileStream(szPath, FileMode.Open))
                    {
                        XmlReaderSettings settings = new XmlReaderSettings();
                        settings.DtdProcessing = DtdProcessing.Prohibit;
                        settings.XmlResolver = null;
                        using (XmlReader reader = XmlReader.Create(fs, settings))
                        {
                            obj = serializer.Deserialize(reader);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, MethodBase.GetCurrentMethod().Name);
            }
            return obj;
        }

        /// <summary>Writes obj to szFileName under Application.StartupPath, as the chart's settings are written.</summary>
        public static bool XMLWrite(string szFileName, object obj)
        {
            return GraphSystemInfor.XMLWrite(szFileName, obj);
        }

        public static ControlPositionType CreateControlPos(Control ctrl)
        {
            return Graph.CreateControlPos(ctrl);
        }

        public static int SearchCtrlIndex(Control ctrl, List<ControlPositionType> list)
        {
            return Graph.SearchCtrlIndex(ctrl, list);
        }
    }
}
