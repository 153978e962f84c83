// UniBasic: the missing base assembly of the workstation's forms and pages.
// usrBasic is the base of every configuration page in SYBEVIO2.0; its pages use no member of it.
using System.Windows.Forms;

namespace UniBasic
{
    public class usrBasic : UserControl
    {
        public usrBasic()
        {
        }
    }
}
