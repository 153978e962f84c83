// UniBasic: the missing base assembly of the workstation's forms and pages.
// frmBasic is the base of every form in SYBEVIO2.0; its forms use no member of it.
using System.Windows.Forms;

namespace UniBasic
{
    public class frmBasic : Form
    {
        public frmBasic()
        {
        }
    }
}
