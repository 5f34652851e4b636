using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using DRANEVO;
using ShinkoComm_V203;
using Xunit;

public class CommTests
{
    [Fact]
    public void OneItemWriteAndReadGoThroughTheStandInDevice()
    {
        string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        string link = "/dev/ttyS" + Process.GetCurrentProcess().Id;
        var standIn = Process.Start(new ProcessStartInfo("python3", $"{root}/stubs/controller.py {root}/002_DRANEVO/DadrPCB1.dat {link}")
            { UseShellExecute = false, RedirectStandardOutput = true });
        standIn.StandardOutput.ReadLine(); // written once the link is in place

        var task = new TaskMgr { Live = true, PCB1Com = new STDComm() };
        task.OCK.Com.TimeOut = 100;
        task.LoadComSet(0, link, "9600", Parity.Even, "7", StopBits.One, 100, 0);
        task.Protocol_Update();
        task.CreateDictionary();
        string key = Common.GetDicKey(1, 2); // step 1 SV of pattern 3
        try
        {
            Assert.Equal(2, task.Sendcomm.ConnectChk());
            Assert.Equal(Ecst._OK, task.Sendcomm.OneItemWrite(1, 2, 0, "0123"));
            task.DataRD[key] = 0;
            Assert.Equal(Ecst._OK, task.Sendcomm.OneItemRead(1, 2, 0));
            Assert.Equal(0x123, task.DataRD[key]);
            Assert.Equal(Ecst._OutRange, task.Sendcomm.OneItemWrite(1, 2, 0, "2711")); // 10001 > max
        }
        finally
        {
            Process.Start("kill", standIn.Id.ToString()).WaitForExit();
            standIn.WaitForExit();
        }
        Assert.Equal(Ecst._NonRespon, task.Sendcomm.OneItemRead(1, 2, 0)); // no reply within TimeOut
    }
}
