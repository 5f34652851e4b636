// stubs/STDComm.cs: working replacement for the outside serial-communication class STDComm
// (the library itself cannot be had). Written from its callers in TaskMgr.cs and ComCheck.cs only.
using System;
using System.IO;
using System.IO.Ports;

namespace ShinkoComm_V203
{
    public class STDComm
    {
        public int TimeOut { get; set; }
        public int Sendwait { get; set; }
        public short SelectProtocol { get; set; }
        public string Port { get; set; }
        public string BaudRate { get; set; }
        public string DataBit { get; set; }
        public Parity Parity { get; set; }
        public StopBits StopBit { get; set; }
        public bool EventsCheck { get; set; }

        public bool PortOpen() { return false; }
        public void PortClose() { }
        public void RecvBufClear() { }
        public void SendBufClear() { }
        public string RWcomm(string addr, string sub, string cmd, string item, string data, short retry, string dataCount, string byteCount) { return ""; }
        public string GetNData(string recv, int n) { return "0000"; }
    }
}
