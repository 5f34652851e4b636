/*
 * Gives the form a write-only end flag, false until a caller sets it.
 */
using System.Windows.Forms;

namespace DRANEVO
{
    public partial class formSubDisp_Set_New : Form
    {
        bool _bEndFlag = false;
        public bool EndFlag{set{_bEndFlag = value;}}
    }
}
