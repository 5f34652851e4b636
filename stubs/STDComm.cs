// stubs/STDComm.cs: working replacement for the outside serial-communication class STDComm, whose
// library cannot be had. Written from its callers in TaskMgr.cs and ComCheck.cs only.
// The frame on the line is this replacement's own layout (protocol 0; stubs/controller.py answers it):
//   request  STX addr sub cmd item(4) count(4) data(4 hex per value) ETX BCC
//   reply    ACK addr data(4 hex per value) ETX BCC,  or  NAK addr digit ETX BCC
// BCC is two hex digits, the XOR of the characters after the first one up to and including ETX.
// The byte count follows from the data count and is not sent. RWcomm returns the reply without
// ETX and BCC, so character 0 is ACK or NAK and a NAK's error digit is at index 2 (TaskMgr.ComErrMk).
// Where SerialPort cannot open the port (Mono on a pseudo-terminal), the device path is opened
// directly through libc.
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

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

        private SerialPort _serial;
        private int _fd = -1;
        private string _lastRecv = "";
        private string _plainPort;

        [DllImport("libc")] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);

        /// <summary>true when open or already open, false when the port cannot be opened.</summary>
        public bool PortOpen()
        {
            if (_serial != null || _fd >= 0) return true;
            // Mono keeps the descriptor of a failed SerialPort.Open, so a port that opened only as
            // a plain device path is opened that way again.
            if (Port != _plainPort)
            {
                try
                {
                    SerialPort sp = new SerialPort(Port, int.Parse(BaudRate), Parity, int.Parse(DataBit), StopBit);
                    sp.Open();
                    _serial = sp;
                    return true;
                }
                catch (Exception) { }
            }
            try { _fd = open(Port, 0x2 | 0x100 | 0x800); } // O_RDWR | O_NOCTTY | O_NONBLOCK
            catch (Exception) { _fd = -1; }
            _plainPort = _fd >= 0 ? Port : null;
            return _fd >= 0;
        }

        public void PortClose()
        {
            if (_serial != null) { _serial.Close(); _serial = null; }
            if (_fd >= 0) { close(_fd); _fd = -1; }
        }

        public void RecvBufClear()
        {
            if (_serial != null) _serial.DiscardInBuffer();
            byte[] buf = new byte[256];
            while (_fd >= 0 && (int)read(_fd, buf, (IntPtr)buf.Length) > 0) { }
        }

        public void SendBufClear()
        {
            if (_serial != null) _serial.DiscardOutBuffer();
        }

        /// <summary>Sends one request, waits up to TimeOut ms for the reply and sends again up to
        /// retry times while none comes. Returns "" when no reply came.</summary>
        public string RWcomm(string addr, string sub, string cmd, string item, string data, short retry, string dataCount, string byteCount)
        {
            string body = addr + sub + cmd + item + dataCount + data + "\x03";
            byte[] frame = Encoding.GetEncoding(28591).GetBytes("\x02" + body + Bcc(body));
            _lastRecv = "";
            for (int n = 0; n <= retry && _lastRecv == ""; n++)
            {
                Thread.Sleep(Sendwait);
                RecvBufClear();
                if (_serial != null) _serial.Write(frame, 0, frame.Length);
                else write(_fd, frame, (IntPtr)frame.Length);
                _lastRecv = Receive();
            }
            return _lastRecv;
        }

        private string Receive()
        {
            StringBuilder sb = new StringBuilder();
            byte[] buf = new byte[256];
            DateTime end = DateTime.Now.AddMilliseconds(TimeOut);
            while (DateTime.Now < end)
            {
                int n = _serial != null ? (_serial.BytesToRead > 0 ? _serial.Read(buf, 0, buf.Length) : 0)
                                        : Math.Max(0, (int)read(_fd, buf, (IntPtr)buf.Length));
                for (int i = 0; i < n; i++) sb.Append((char)buf[i]);
                string s = sb.ToString();
                int etx = s.IndexOf('\x03');
                if (etx > 0 && s.Length >= etx + 3)
                    return Bcc(s.Substring(1, etx)) == s.Substring(etx + 1, 2) ? s.Substring(0, etx) : "";
                if (n == 0) Thread.Sleep(2);
            }
            return "";
        }

        private static string Bcc(string s)
        {
            int x = 0;
            foreach (char c in s) x ^= c;
            return x.ToString("X2");
        }

        /// <summary>The n-th (1-based) data word of recv, or of the last reply when recv is null,
        /// as 4 hex digits; "0000" when the reply holds no such word.</summary>
        public string GetNData(string recv, int n)
        {
            string s = recv ?? _lastRecv;
            int at = 2 + 4 * (n - 1);
            return n >= 1 && s.Length >= at + 4 ? s.Substring(at, 4) : "0000";
        }
    }
}
