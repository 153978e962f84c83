/*
 * Shows a device's web page in a WebBrowser, built from the device's account, password, IP and
 * port, and goes to about:blank when the form closes.
 */
using System.Windows.Forms;
using TelvanorDB;

namespace SYBEVIO2._0
{
    public partial class frmBrowser : Form
    {
        public frmBrowser()
        {
            InitializeComponent();
        }

        public void Init(int DeviceDetailOID)
        {
            DeviceDetail oDD = new DeviceDetail(DeviceDetailOID);
            Device oD = new Device(oDD.DeviceOID);
            string strUrl;
            strUrl = "Http://" + oD.DeviceAccount + ":" + oD.DevicePassword + "@" + oD.NetworkIP + ":" + oD.NetworkPort;
            webBrowser.Navigate(strUrl);
        }

        private void frmBrowser_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Going to a blank page on close unloads the device page from the browser control.
            webBrowser.Navigate("about:blank");
        }
    }
}
