/*
 * Edits one device detail, meaning its name and, for some device types, the normal state of a
 * digital input or output. Init must run first, because every other method reads the DeviceDetail
 * and Device it loads. Init reads the device type's detail XML to decide whether state editing is
 * offered, then asks the task server for the current normal state. btnOK_Click saves the name,
 * renames the selected node of the tree that SetParent found, and sends a Set command only when
 * the chosen state differs from the one last read. The edit handlers raise isChanged and report it
 * to the parent configuration form.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using UniXML;
using UniBasic;
using TelvanorDB;
using UniMap;
using uniTree;
using UNITASKLib;

namespace SYBEVIO2._0
{
    public partial class usrDeviceIO : usrBasic
    {
        #region "Private Variable"
        /// <summary>
        /// Loaded by Init from the OID it is given; its DeviceOID then selects oDevice.
        /// </summary>
        private DeviceDetail oDeviceDetail = null;
        /// <summary>
        /// Supplies the connection fields (library, IP, port, account, password) that
        /// SubmitParameter sends.
        /// </summary>
        private Device oDevice = null;

        /// <summary>
        /// True only when the device type allows state editing and the server returned a
        /// NormalState; btnOK_Click sends Set commands only when it is true.
        /// </summary>
        private bool bStateEnable = false;
        private string helpString = "";
        /// <summary>
        /// Host and port of the task server that every SubmitParameter call goes to.
        /// </summary>
        private string m_strLogonServer = "127.0.0.1";
        private int m_intLogonPort = 8000;
        private frmNewConfiguration oNewConfiguration = null;
        /// <summary>
        /// Tree taken from the parent form; btnOK_Click renames its selected node and sends the
        /// update notification through it.
        /// </summary>
        private uniTree.Map uniMap = null;
        /// <summary>
        /// Holds "0" or "1" as last read from or sent to the device. It stays empty when no
        /// NormalState was read, and then neither comparison in btnOK_Click matches, so no Set
        /// command is sent.
        /// </summary>
        private string oldActiveStatus = "";

        /// <summary>
        /// Raised by either edit handler and cleared after a successful OK.
        /// </summary>
        private Boolean isChanged = false;
        #endregion

        #region "Method"
        public usrDeviceIO()
        {
            this.InitializeComponent();
            // The resource text holds literal backslash-r-backslash-n pairs, which are turned into
            // real line breaks here.
            helpString = helpProvider.GetHelpString(this).Replace("\\r\\n", "\r\n");
        }

        public string HelpString
        {
            get
            {
                return helpString;
            }
        }



        public void SetParent(Form frm)
        {
            // Only a form with this exact name is kept; for any other form both references stay
            // null and change reports to the parent are skipped.
            if (frm.Name == "frmNewConfiguration")
            {
                oNewConfiguration = (frmNewConfiguration)frm;
                // Looks the tree up by name among the form's direct child controls.
                uniMap = (uniTree.Map)frm.Controls["trvSysConfig"];
            }
        }
        
        /// <summary>
        /// 回傳異動狀態
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return isChanged;
            }
        }

        /// <summary>
        /// 初始化畫面
        /// </summary>
        public void Init(int DeviceDetailOID)
        {
            oDeviceDetail = new DeviceDetail(DeviceDetailOID);
            oDevice = new Device(oDeviceDetail.DeviceOID);
            // Assigning Text raises TextChanged, which sets isChanged to true during loading.
            txtName.Text = oDeviceDetail.DeviceName;

            UniXML.uXML XML = new uXML();
            TelvanorDB.DeviceType DType = new DeviceType(oDevice.DeviceKey);
            XML.LoadXML(DType.DetailXML);

            // When the GPIO node has no attributes, state editing is off; otherwise only a
            // StateEnable value of exactly "Y" turns it on.
            if (XML.ChildNodes.Item(0).ChildNodes.Item("GPIO").Attributes == null)
            {
                bStateEnable = false;
            }
            else
            {
                if (XML.ChildNodes.Item(0).ChildNodes.Item("GPIO").Attributes.Item("StateEnable").Text == "Y")
                {
                    bStateEnable = true;
                }
                else
                {
                    bStateEnable = false;
                }
            }
            // Hides the state label and combo before the early return, so devices without state
            // editing show only the name.
            EnableState(bStateEnable);

            if (!bStateEnable)
                return;

            cmbActiveStatus.Items.Clear();
            string strRetXML = "";

            // The detail's key chooses the pair of choices: 201 offers Low/High and queries with
            // GetDI, 203 offers Open/Grounded and queries with GetDO.
            switch (oDeviceDetail.DeviceKey)
            {
                case 201:
                    lblNormalStatus.Visible = true;
                    cmbActiveStatus.Visible = true;
                    lblActive.Visible = false;
                    lblInactive.Visible = false;
                    cmbActiveStatus.Items.Add(lblLow.Text);
                    cmbActiveStatus.Items.Add(lblHigh.Text);

                    strRetXML = SubmitParameter("GetDI", "");
                    XML.LoadXML(strRetXML);

                    // A reply without NormalState hides the combo again and clears bStateEnable,
                    // so OK later saves only the name.
                    if (XML.ChildNodes.Item(0).ChildNodes.Item("NormalState") == null)
                    {
                        bStateEnable = false;
                        EnableState(bStateEnable);
                        break;
                    }
                    cmbActiveStatus.Enabled = true;

                    // "0" selects index 0 and any other text selects index 1; for example "1"
                    // shows High for key 201. Setting SelectedIndex also raises the change
                    // handler.
                    if (XML.ChildNodes.Item(0).ChildNodes.Item("NormalState").Text == "0")
                        cmbActiveStatus.SelectedIndex = 0;
                    else
                        cmbActiveStatus.SelectedIndex = 1;
                    oldActiveStatus = XML.ChildNodes.Item(0).ChildNodes.Item("NormalState").Text;
                    break;
                case 202:
                    break;
                case 203:
                    lblActive.Visible = false;
                    lblInactive.Visible = false;
                    lblNormalStatus.Visible = true;
                    cmbActiveStatus.Visible = true;
                    cmbActiveStatus.Items.Add(lblOpen.Text);
                    cmbActiveStatus.Items.Add(lblGrounded.Text);

                    strRetXML = SubmitParameter("GetDO", "");
                    XML.LoadXML(strRetXML);

                    if (XML.ChildNodes.Item(0).ChildNodes.Item("NormalState") == null)
                    {
                        bStateEnable = false;
                        EnableState(bStateEnable);
                        break;
                    }
                    if (XML.ChildNodes.Item(0).ChildNodes.Item("NormalState").Text == "0")
                        cmbActiveStatus.SelectedIndex = 0;
                    else
                        cmbActiveStatus.SelectedIndex = 1;
                    oldActiveStatus = XML.ChildNodes.Item(0).ChildNodes.Item("NormalState").Text;
                    break;
            }
        }

        /// <summary>
        /// 按下「確認鈕」
        /// </summary>
        public void btnOK_Click(object sender, EventArgs e)
        {
            // The name is saved and shown in the tree before any state command, so a rename needs
            // no server call.
            oDeviceDetail.DeviceName = txtName.Text;
            oDeviceDetail.Save();
            uniMap.SelectedNode.Text = txtName.Text;
            // The control server reloads the sensor or relay (and its new name) from the database.
            uniMap.SubmitMessage(oDeviceDetail.OID.ToString(), "I", uniTree.Map.Dispatch_Notification.DISPATCH_UPDATE_IO);

            // A command goes out only when the selection differs from the stored state. For
            // example, with a stored "1" and index 0 selected, SetDI "0" is sent and the stored
            // state becomes "0"; if index 1 is still selected, nothing is sent.
            if (bStateEnable)
            {
                switch (oDeviceDetail.DeviceKey)
                {
                    case 201:               //DI
                        if (cmbActiveStatus.SelectedIndex == 0)
                        {
                            if (oldActiveStatus == "1")
                            {
                                SubmitParameter("SetDI", "0");
                                oldActiveStatus = "0";
                            }
                        }
                        else
                        {
                            if (oldActiveStatus == "0")
                            {
                                SubmitParameter("SetDI", "1");
                                oldActiveStatus = "1";
                            }
                        }
                        break;
                    case 203:               //DO
						if (cmbActiveStatus.SelectedIndex == 0)
						{
							if (oldActiveStatus == "1")
							{
								SubmitParameter("SetDO", "0");
								oldActiveStatus = "0";
							}
						}
						else
						{
							if (oldActiveStatus == "0")
							{
								SubmitParameter("SetDO", "1");
								oldActiveStatus = "1";
							}
                        }

                        break;
                }
            }

            // After the confirmation message, the change flag is cleared and reported, so the
            // parent no longer sees unsaved edits.
            MessageBox.Show(UniMessage.ResourceManager.GetString("I001"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            isChanged = false;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }

        /// <summary>
        /// Builds the device message, wraps its XML text as the Parameter of an ExecParameter
        /// envelope, submits it to the task server and returns the reply as a string. Get commands
        /// pass an empty NormalState, which leaves that node out.
        /// </summary>
        public string SubmitParameter(string Command, string NormalState)
        {
            string strRetXML = "";
            UNITASKLib.Task oTask = new UNITASKLib.TaskClass();
            UniXML.uXML XML;

            #region "Service Paramter"
            XML = new UniXML.uXML();
            XML.LoadXML("<UniMSG></UniMSG>");
            XML.ChildNodes.Item(0).AddNode("DeviceDetailOID", oDeviceDetail.OID.ToString());
            XML.ChildNodes.Item(0).AddNode("Command", Command);
            XML.ChildNodes.Item(0).AddNode("ServiceID", "V");

            XML.ChildNodes.Item(0).AddNode("DeviceLib", oDevice.DeviceLib);
            XML.ChildNodes.Item(0).AddNode("NetworkIP", oDevice.NetworkIP);
            XML.ChildNodes.Item(0).AddNode("NetworkPort", oDevice.NetworkPort.ToString());
            XML.ChildNodes.Item(0).AddNode("DeviceAccount", oDevice.DeviceAccount);
            XML.ChildNodes.Item(0).AddNode("DevicePassword", oDevice.DevicePassword);

            XML.ChildNodes.Item(0).AddNode("DeviceNode", oDeviceDetail.DeviceNode.ToString());
            // Carries the Device's key, which is separate from the detail key that Init and
            // btnOK_Click switch on.
            XML.ChildNodes.Item(0).AddNode("CameraType", oDevice.DeviceKey.ToString());
            if (NormalState != "")
                XML.ChildNodes.Item(0).AddNode("NormalState", NormalState);

            string strXML = XML.xml;
            #endregion

            #region "TaskServer Paramter"
            XML = new UniXML.uXML();
            XML.LoadXML("<UniMSG></UniMSG>");
            XML.ChildNodes.Item(0).AddNode("MsgType", "ExecParameter");
            XML.ChildNodes.Item(0).AddNode("Parameter", strXML);
            #endregion

            strRetXML = oTask.Submit(m_strLogonServer, m_intLogonPort, XML.xml).ToString();

            oTask = null;
            return strRetXML;
        }

        /// <summary>
        /// Enable各項輸入的欄位
        /// </summary>
        private void EnableState(bool VisibleFlag)
        {
            // Changes only visibility; the Enabled state of the combo is left as it is.
            lblNormalStatus.Visible = VisibleFlag;
            cmbActiveStatus.Visible = VisibleFlag;
        }

        /// <summary>
        /// 在編輯輸入「檢視名稱」時，回傳異動狀態
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Any edit, including the text set by Init, marks the control as changed.
            isChanged = true;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }

        /// <summary>
        /// 按下狀態下拉式選單時，回傳異動狀態
        /// </summary>
        private void cmbActiveStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            isChanged = true;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }
        #endregion
    }
}
