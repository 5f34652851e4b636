/*
 * Loads the application's system parameters from System.xml when the object is built and saves
 * them back on request. The constructor passes the file name and the SystemParamater type to
 * Common.XMLRead. If that returns null, the object keeps a freshly built default parameter set and
 * raises bInitSystemFileFlag. Callers change fields through the Paramater accessor, which returns
 * the live instance, and then call Write to persist them.
 */
using System;
using System.Collections.Generic;

namespace DRANEVO
{
    /// <summary>
    /// bInitSystemFileFlag is only ever set to true in the constructor and is never cleared here,
    /// so it reports whether the read failed at construction time.
    /// </summary>
    public class SystemXML
    {
        /// <summary>
        /// 「System.xml」というファイル名の定数を定義する
        /// </summary>
        private const string SYSTEM_XML = "System.xml";

        /// <summary>
        /// システムパラメータ定義を宣言する。
        /// </summary>
        private SystemParamater _Paramater;

        /// <summary>
        /// システムファイルを初期化する
        /// </summary>
        public bool bInitSystemFileFlag;

        /// <summary>
        /// アプリケーションで使用していすシステムパラメータ情報取得アクセサを定義する
        /// </summary>
        public SystemParamater Paramater { get { return _Paramater; } }

        /// <summary>
        /// クラスのデフォルトコンストラクタ
        /// </summary>
        public SystemXML()
        {
            // システムパラメータ定義を作成する。
            _Paramater = new SystemParamater();

            // XMLファイルを読み込み、システムパラメータの情報を取得する。
            object SystemXML = Common.XMLRead(SYSTEM_XML, typeof(SystemParamater));

            /// システム情報が取得できた場合
            if (SystemXML != null)
            {
                // システムパラメータを取得する。
                _Paramater = (SystemParamater)SystemXML;
            }
            /// 取得できなかった場合
            else
            {
                // システムファイルを初期化する。
                bInitSystemFileFlag = true;
            }
        }

        /// <summary>
        /// システムパラメータをファイルに書き込む。
        /// </summary>
        /// <returns>成否結果</returns>
        public bool Write()
        {
            // Serializes the same instance that Paramater hands out, so any edits made through the
            // accessor are written; the result of Common.XMLWrite is returned as is.
            return Common.XMLWrite(SYSTEM_XML, _Paramater);
        }

        /// <summary>
        /// システムパラメータ定義を宣言し、アプリケーションで使用するパラメータセットを定義する。
        /// </summary>
        [Serializable]
        public class SystemParamater
        {
            /// <summary>
            /// システムに接続されているCOM PORTを定義する
            /// システムに接続する通信のポートは、コンピュータのポートに接続するシリアルポートを使用する。
            /// 通信方式はRS232Cを使用しているため、プロトコルを規定している。
            /// </summary>
            public string CommPort = "COM1";
            /// <summary>
            /// 通信No.を定義する。
            /// </summary>
            public int CommNo;
            /// <summary>
            /// CommPortと通信No.以外の設定はデフォルト値を規定する。
            /// 通信速度は、「9600 bps」、データ長とパリティは7 even、ストップビットは1を採用する。
            /// </summary>
            public string CommSpeed = "9600";
            /// <summary>
            /// These initializer defaults hold only for the parameterless constructor, because the
            /// other constructor overwrites every communication field.
            /// </summary>
            public string CommProtocol = "Shinko";
            public string CommDatabitParity = "7 even";
            public string CommStopbit = "1";
            /// <summary>
            /// 操作者のパスワードを定義する。デフォルトは空文字
            /// </summary>
            public string Password = string.Empty;
            /// <summary>
            /// PV実測の読込間隔を定義する (ms)
            /// </summary>
            public int ValueRead = 1000;
            /// <summary>
            /// システムの同期運転開始による制御を定義する
            /// </summary>
            public bool SyncRunStart;

            /// <summary>
            /// Only EqNameList is set here, so a default-built object has an empty list rather than
            /// null, while all other fields keep their initializer values.
            /// </summary>
            public SystemParamater()
            {
                // 設備名称設定リストを初期化する
                EqNameList = new List<string>();
            }

            /// <summary>
            /// szCommNo is an int despite its prefix. Password keeps its empty default and
            /// SyncRunStart stays false, because neither is set by this constructor.
            /// </summary>
            public SystemParamater(string szCommPort, string szCommProtocol, int szCommNo, string szCommSpeed,
                string szCommDatabitParity, string szCommStopbit, int nSettingValueReading)
            {
                /// 引数で渡された値を格納する
                CommPort = szCommPort;
                CommProtocol = szCommProtocol;
                CommNo = szCommNo;
                CommSpeed = szCommSpeed;
                CommDatabitParity = szCommDatabitParity;
                CommStopbit = szCommStopbit;

                // 測定間隔を定義する
                ValueRead = nSettingValueReading;

                // 設備名称設定リストを初期化する
                EqNameList = new List<string>();
            }

            /// <summary>
            /// 設備名称リスト
            /// </summary>
            public List<string> EqNameList;
        }
    }
}
