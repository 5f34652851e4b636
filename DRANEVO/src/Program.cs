/*
 * Starts the Windows Forms application with formMain as its main window, unless another process
 * running the same executable file already exists, in which case it shows a stop message and
 * exits.
 */
using System;
using System.Windows.Forms;
using DRANEVO;
using DRANEVO.Properties;

namespace DRANEVO
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            //アプリの二重起動禁止
            System.Diagnostics.Process thisProc = System.Diagnostics.Process.GetCurrentProcess();
            System.Diagnostics.Process[] processList = System.Diagnostics.Process.GetProcessesByName(thisProc.ProcessName);
            foreach (System.Diagnostics.Process proc in processList)
            {
                if (proc.Id != thisProc.Id)
                {
                    // Processes are matched by name first and then by full executable path, so a
                    // same-named program from another folder does not block startup.
                    if (string.Compare(proc.MainModule.FileName, thisProc.MainModule.FileName) == 0)
                    {
                        var strMsg = Resources.msg013;
                        var strCap = Resources.msg000;
                        MessageBox.Show(strMsg, strCap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new formMain());
        }
    }
}
