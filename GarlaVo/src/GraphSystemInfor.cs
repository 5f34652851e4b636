/*
 * Loads and saves the graph settings as XML in the application start folder and keeps the live
 * copy in MySystemParamater. SystemParameter bundles the chart settings, the graph channel list
 * and the device list. XMLRead replaces that whole object when the file exists and records the
 * outcome in SystemFileExists, while XMLWrite serializes any object it is given. VerifyParameter
 * checks the stored counts and indexes against each other and can trim them back into range. The
 * SetOnlineAllDevice methods walk the first DeviceConnect devices to pass online state down to
 * devices and their channels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.Windows.Forms;

namespace GarlaVo
{
    /// <summary>
    /// Graph.exeの設定および閲覧できるLogデータ
    /// XMLファイルにより読み込みを行うグラフの表示設定
    /// </summary>
    public class GraphSystemInfor
    {
        /// <summary>
        /// 書き込みと読み込みを行うシステムファイル名
        /// </summary>
        private const string FILE_NAME = "GraphSystemInfor.xml";

        [Serializable]
        public class SystemParameter
        {
            /// <summary>
            /// ここでインスタンスを生成しないとエラー
            /// 空の状態でParse XMLされてしまう初期値はここで入れるのかどうか
            /// </summary>
            public SystemParameter()
            {
                MyChartInfor = new ChartInfor();
                GraphChanelInforList = new List<GraphChanelInfor>();
                DeviceInforList = new List<DeviceInfor>();
            }



            //Graph.exeのタイトル
            public string Title { get; set; }
            //描画条件を格納しているクラス
            public ChartInfor MyChartInfor { get; set; }

            //描画チャンネルの情報
            public List<GraphChanelInfor> GraphChanelInforList { get; set; }
            //デバイスの情報
            public List<DeviceInfor> DeviceInforList { get; set; }

            //最大デバイス数
            public int DeviceNoMax { get; set; }
            //最大チャンネル数
            public int ChanelNoMax { get; set; }
            //最大接続 デバイス数
            public int DeviceConnect { get; set; }

            public void AddDevice(string name, List<ChanelInfor> chanelInforList)
            {
                DeviceInfor di = new DeviceInfor(name, chanelInforList);
                // DeviceNo is the 0-based position at insertion. Removing only from the end, as
                // RemoveLastDevice does, keeps each DeviceNo equal to its index.
                di.DeviceNo = DeviceInforList.Count;
                DeviceInforList.Add(di);

            }
            //最後のデバイス情報削除
            public void RemoveLastDevice()
            {
                // Does nothing when the list is null or empty.
                if (DeviceInforList != null)
                {
                    if (DeviceInforList.Count > 0)
                    {
                        DeviceInforList.RemoveAt(DeviceInforList.Count - 1);
                    }
                }

            }

            public void AddDevice(DeviceInfor deviceInfor)
            {

                // Overwrites any DeviceNo the caller had set, using the next list position.
                deviceInfor.DeviceNo = DeviceInforList.Count;
                DeviceInforList.Add(deviceInfor);
            }

            //描画チャンネルの情報を追加　DGVのドラックアンドドロップで利用する
            public bool AddGraphChanel(GraphChanelInfor graph)
            {

                // Once GraphChanelMax entries exist (95 by default), returns false and leaves the
                // list unchanged.
                if (GraphChanelInforList.Count < MyChartInfor.GraphChanelMax)
                {
                    GraphChanelInforList.Add(graph);
                    return true;
                }
                return false;

            }
            //全ての情報をRemove
            public void RemoveGraphChanel()
            {
                GraphChanelInforList.Clear();
            }
            //指定したIDの情報をRemove
            public void RemoveGraphChanel(int id)
            {
                // id must be a current index; List.RemoveAt throws ArgumentOutOfRangeException
                // otherwise.
                GraphChanelInforList.RemoveAt(id);
            }




            //VerifyParamaterは"検証"という意味です。
            //システムファイルを修正してしまった時の対応
            public bool VerifyParameter(bool Flgfix)
            {
                // With Flgfix false nothing is changed; with Flgfix true the data is repaired in
                // place. The order matters: DeviceConnect is clamped first and the list is trimmed
                // next, so the later checks use the repaired values.
                bool ret = true;

                bool flgChanel = true;


                //設定したデータ接続数がDeviceInforListの個数を超えていた場合は 
                // とりあえずDeviceInforListの数と合わせる
                if (DeviceConnect > DeviceInforList.Count)
                {
                    if (Flgfix == true)
                    {
                        DeviceConnect = DeviceInforList.Count;
                        ret = false;
                    }
                }

                //描画グラフ数が範囲を超えている場合は削除
                if (GraphChanelInforList.Count > MyChartInfor.GraphChanelMax)
                {
                    ret = false;
                    if (Flgfix == true)
                    {
                        Int32 Count = GraphChanelInforList.Count;
                        // Keeps the first GraphChanelMax entries: 100 entries with a limit of 95
                        // removes indexes 95 to 99.
                        GraphChanelInforList.RemoveRange(MyChartInfor.GraphChanelMax, Count - MyChartInfor.GraphChanelMax);
                    }
                }
                //選択行が範囲を超えている場合
                if (MyChartInfor.GraphChanelSelectedIndex >= GraphChanelInforList.Count)
                {
                    ret = false;
                    if (Flgfix == true)
                    {
                        MyChartInfor.GraphChanelSelectedIndex = 0;
                    }
                }





                for (int i = 0; i < GraphChanelInforList.Count; i++)
                {
                    //選択デバイスが接続数を超えていた場合
                    if (GraphChanelInforList[i].DeviceSelected >= DeviceConnect)
                    {
                        ret = false;
                        if (Flgfix == true)
                        {
                            // Removes every bad entry while more than one entry remains.
                            if (GraphChanelInforList.Count > 1)
                            {
                                GraphChanelInforList.RemoveAt(i);
                                // Steps back so the entry that shifted into position i is checked
                                // on the next pass.
                                i--;
                                continue;
                            }
                            else
                            {
                                // The last remaining entry is pointed at device 0 and at that
                                // device's first visible channel. If no channel is visible,
                                // ChanelSelected keeps its old value.
                                GraphChanelInforList[0].DeviceSelected = 0;
                                for (int j = 0; j < DeviceInforList[0].ChanelInforList.Count; j++)
                                {
                                    if (DeviceInforList[0].ChanelInforList[j].Visible == true)
                                    {
                                        GraphChanelInforList[0].ChanelSelected = j;
                                        break;
                                    }
                                }

                            }

                        }
                    }
                }

                return ret;
            }
        }
        public GraphSystemInfor()
        {
            // Gives XMLRead an object to keep when the file is missing or fails to load.
            MySystemParamater = new SystemParameter();

        }

        //GraphMainにより書き換えられる
        //ファイルが読み込まれる対象のインスタンスと書き込みが行われるインスタンスは異なる
        public GraphSystemInfor.SystemParameter MySystemParamater { get; set; }
  
        public bool SystemFileExists { get; set; }



        //オンライン情報のbool値を有している
        private bool online;
        public bool Online
        {
            get { return online; }
            set { online = value; }
        }

        public void XMLRead()
        {
            XMLRead(FILE_NAME, typeof(GraphSystemInfor.SystemParameter));
            return;
        }
        private void XMLRead(string szFileName, Type type)
        {
            object obj = null;

            try
            {
                //　ファイル名を生成（存在のチェック）
                string szPath = Path.Combine(Application.StartupPath, szFileName);


                // A missing file leaves MySystemParamater as it was and only sets SystemFileExists
                // to false.
                if (File.Exists(szPath))
                {
                    XmlSerializer serializer = new XmlSerializer(type);

                    using (FileStream fs = new FileStream(szPath, FileMode.Open))
                    {
                        XmlReaderSettings settings = new XmlReaderSettings();
                        // Prohibiting DTDs and setting no resolver stops the reader from
                        // processing DTDs or fetching external resources while parsing.
                        settings.DtdProcessing = DtdProcessing.Prohibit;
                        settings.XmlResolver = null;
                        using (XmlReader reader = XmlReader.Create(fs, settings))
                        {
                            obj = serializer.Deserialize(reader);
                        }
                        fs.Close();
                    }

                    //読み取ったデータを渡す
                    MySystemParamater = (SystemParameter)obj;
                    // Reached only after deserialization succeeded, so the settings object is
                    // replaced only by a fully read one.
                    SystemFileExists = true;
                }
                else
                {
                    SystemFileExists = false;
                }

            }
            catch (Exception e)
            {
                // On any exception MySystemParamater and SystemFileExists stay unchanged, and the
                // message appears in a box titled with the method name.
                string szE = e.Message;
                MessageBox.Show(szE, MethodBase.GetCurrentMethod().Name);
            }
            return;
        }
        public Boolean XMLWrite()
        {
            return XMLWrite(FILE_NAME, MySystemParamater);
        }
        //使いまわし可能の書き込みファイル
        public static Boolean XMLWrite(string szFileName, object obj)
        {
            //エラー発生時には作成したパスを表示する
            string szPath = "";

            try
            {
                // The path is kept outside the try so the error message can show it.
                szPath = Path.Combine(Application.StartupPath, szFileName);
                //タイプに合わせて指定した方式で指定した場所に書き込みます。
                XmlSerializer serializer = new XmlSerializer(obj.GetType());

                // FileMode.Create replaces any existing file.
                using (FileStream fs = new FileStream(szPath, FileMode.Create))
                {
                    //　ファイルへの変換
                    serializer.Serialize(fs, obj);
                    //ファイル閉じる
                    fs.Close();
                    return (true);
                }
            }
            catch (Exception e)
            {
                string szE = e.Message;
                // Any exception shows the message with the path appended and falls through to
                // return false.
                MessageBox.Show(szE + szPath, MethodBase.GetCurrentMethod().Name);
            }

            return (false);
        }

        public void SetOnlineAllDevice(bool onlineDevice)
        {
            // Indexes the list up to DeviceConnect; VerifyParameter with Flgfix true keeps
            // DeviceConnect within the list size.
            for (int device = 0; device < MySystemParamater.DeviceConnect; device++)
            {
                MySystemParamater.DeviceInforList[device].SetOnline(onlineDevice);
            }
        }

        /// <summary>
        /// Sets each device's state and then the state of every channel of that device. Going
        /// offline clears each channel's current and sampling readings through
        /// ChanelInfor.SetOnline.
        /// </summary>
        public void SetOnlineAllDevice(bool onlineDevice, bool onlineChanel)
        {
            for (int device = 0; device < MySystemParamater.DeviceConnect; device++)
            {
                DeviceInfor di = MySystemParamater.DeviceInforList[device];
                di.SetOnline(onlineDevice);

                foreach (ChanelInfor ci in di.ChanelInforList)
                {
                    ci.SetOnline(onlineChanel);
                }
            }
        }
    }
}
