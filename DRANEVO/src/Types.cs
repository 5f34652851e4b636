using System;
using System.Collections.Generic;

namespace DRANEVO
{
    /// <summary>Result of one exchange, as judged by TaskMgr.ComErrMk. Every error is at or above _NG.</summary>
    public enum Ecst
    {
        _OK,
        _eNoErr = _OK,
        _NG,
        _NonRespon,
        _NonCmd,
        _NonItem,
        _OutRange,
        _ATStat,
        _KeyStat,
    }

    /// <summary>Which item list TaskMgr.GetItemList builds.</summary>
    public enum EListType
    {
        _AllRD,
        _OnlineRD,
        _WRITEALL,
        _INTRD,
        _InputRD,
        _UpSclRD,
        _DnSclRD,
        _Alm1RD,
        _Alm2RD,
        _Alm3RD,
        _TransRD,
        _PTBLK,
        _PIDBLK,
        _OneKmk,
    }

    /// <summary>Where the shown settings came from (TaskMgr.RDFStat).</summary>
    public enum ERDFs
    {
        _NoneFile = 0,
        _PCB1File,
        _ReadFile,
        _CopyData,
        _ScreenSettingValue,
        /// <summary>Factory settings (DataDefaut).</summary>
        _Default = _NoneFile,
        _Defaut = _Default,
        _OFF = _Default,
    }

    public enum OnlineStatus
    {
        _Offline = 0,
        _Online,
        _OfflineToOnlineDuring,
        _OnlinetoOfflineDuring,
    }

    /// <summary>Other names of the steady OnlineStatus values.</summary>
    public static class EOnlineStat
    {
        public const OnlineStatus Idle = OnlineStatus._Online;
        public const OnlineStatus Offline = OnlineStatus._Offline;
    }

    /// <summary>Item code arguments of GetItemList.</summary>
    public static class EPrType
    {
        /// <summary>No particular item.</summary>
        public const ushort _NON = 0;
    }

    public enum EThreadState
    {
        Processing,
        Abort,
        End,
    }

    /// <summary>Result of ComCheck.ConnectChk: 0 no answer, 1 other model, 2 connected.</summary>
    public enum ERSP
    {
        _CommunicationError = 0,
        _CommunicationParityError = 1,
        _CommunicationTimeout = 2,
    }

    /// <summary>
    /// One request of an item list: item nCom at hundreds index hundredsDigit; DataNo 0 means one
    /// item, n means n consecutive items; TimeOut is the reply time allowed (ms).
    /// </summary>
    public struct ComRWInf
    {
        public ushort nCom;
        public ushort hundredsDigit;
        public int DataNo;
        public int TimeOut;
    }

    /// <summary>Item table row looked up by item code (TaskMgr.ItemCommon); the values stay in TaskMgr's Com_ arrays.</summary>
    public class ItemCommonInfo
    {
        public ushort nCom;

        public ItemCommonInfo(ushort nCom, int sbt, int tbt, short min, short max, short skc)
        {
            this.nCom = nCom;
        }
    }

    /// <summary>Setting range: raw limits at the item's scale and its decimal places.</summary>
    public struct RANGE
    {
        public float Upper;
        public float Lower;
        public short Digit;
    }

    /// <summary>PID set of OCKTYPE.PID.</summary>
    public struct EPID
    {
    }

    public struct AlarmRecord
    {
        public DateTime Date;
        public string Content;
    }

    /// <summary>Alarms and recoveries in the order they happened; added to from the reading threads.</summary>
    public class AlarmHistory
    {
        private readonly List<AlarmRecord> _records = new List<AlarmRecord>();

        public void Add(AlarmRecord record)
        {
            lock (_records)
            {
                _records.Add(record);
            }
        }
    }

    /// <summary>A control BlinkExecute blinks.</summary>
    public interface IBlinkable
    {
        bool Enabled { get; set; }
    }

    /// <summary>A button BlinkExecute blinks: its back colour shows only without the visual style.</summary>
    public interface IBlinkableButton : IBlinkable
    {
        bool UseVisualStyleBackColor { get; set; }
    }
}
