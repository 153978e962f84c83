/*
 * Lets the user edit a camera's motion detection settings: a live video player with an 8 by 8
 * motion grid, plus two sliders for sensitivity and frequency. Setting deviceDetailOID runs
 * ReadData, which starts the video and loads the stored mask and slider values from a DeviceVideo
 * record. Grid clicks and slider moves mark the control as changed and report it to the
 * frmNewConfiguration set through SetParent2. btnOK_Click writes the mask and slider values back
 * to that record. oDeviceVideo is assigned only in ReadData, so deviceDetailOID must be set before
 * btnOK_Click runs.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using UniLine;
using TelvanorDB;
using UniBasic;

namespace SYBEVIO2._0
{
    public partial class usrMD_S : usrBasic
    {
        /// <summary>
        /// Changed only through the deviceDetailOID setter, so every new value reloads the player
        /// and the record.
        /// </summary>
        private int m_deviceDetailOID;
        private DeviceVideo oDeviceVideo;
        private usrDeviceConfig oDeviceConfig;
        private frmNewConfiguration oNewConfiguration;
        private Boolean isChanged;

        public int deviceDetailOID
        {
            get { return m_deviceDetailOID; }
            set 
            { 
                m_deviceDetailOID = value;
                ReadData(); 
            }
        }

        public void SetParent(usrDeviceConfig usr)
        {
            oDeviceConfig = usr;
        }

        public void SetParent2(frmNewConfiguration frm)
        {
            oNewConfiguration = frm;
        }

        /// <summary>
        /// Current motion mask as a character string, one character per grid cell; it starts empty
        /// until ReadData loads the stored mask.
        /// </summary>
        private String m_MotionBlock = "";

        public usrMD_S()
        {
            InitializeComponent();
            // An 8 by 8 grid has 64 cells, the same length that ReadData and btnOK_Click cut mask
            // strings to.
            playerVideoMQ.SetupMotionWindow(8, 8);
        }

        public usrMD_S(int intDeviceDetailOID)
        {
            InitializeComponent();
            playerVideoMQ.SetupMotionWindow(8, 8);
            // Assigned through the property, not the field, so ReadData runs and starts the video
            // here.
            deviceDetailOID = intDeviceDetailOID;
        }

        private void trkSensitivity_ValueChanged(object sender, EventArgs e)
        {
            lblSensitivityText.Text = trkSensitivity.value.ToString();
            if (oDeviceConfig != null)
            {
                oDeviceConfig.setMotionSen(trkSensitivity.value);
                oDeviceConfig.SetViewStatus();
            }
        }

        private void trkFrequency_ValueChanged(object sender, EventArgs e)
        {
            lblFrequencyText.Text = trkFrequency.value.ToString();
            if (oDeviceConfig != null)
            {
                oDeviceConfig.setMontionFre(trkFrequency.value);
                oDeviceConfig.SetViewStatus();
            }
        }

        private void usrMD_S_Load(object sender, EventArgs e)
        {
        }

        private void ReadData()
        {
            // Resets the player's camera list and motion blocks before adding this device, so the
            // previous device's video and mask are not kept.
            playerVideoMQ.DeleteCamList();
            playerVideoMQ.AddCam(deviceDetailOID);
            playerVideoMQ.ClearMotionBlocks();
            playerVideoMQ.Play = true;
            playerVideoMQ.ShowTools = false;

            oDeviceVideo = new DeviceVideo(m_deviceDetailOID);

            trkSensitivity.value = oDeviceVideo.MotionSen;
            trkFrequency.value = oDeviceVideo.MotionFreq;
            lblFrequencyText.Text = oDeviceVideo.MotionFreq.ToString();
            lblSensitivityText.Text = oDeviceVideo.MotionSen.ToString();

            SystemConfig oCf = new SystemConfig("MotionRect");
            m_MotionBlock = oDeviceVideo.MotionBlk;
            // A 64-character string of '0' is added before the stored mask. The stored mask is
            // then cut to at most 64 characters: for example, a 70-character value keeps its first
            // 64, while a shorter one is passed as is.
            String s = new String('0', 64);
            playerVideoMQ.AddMotionBlocks(s);
            if (m_MotionBlock.Length > 64)
            {
                playerVideoMQ.AddMotionBlocks(m_MotionBlock.Substring(0, 64));
            }
            else
            {
                playerVideoMQ.AddMotionBlocks(m_MotionBlock);
            }
            playerVideoMQ.EnableMotion = true;

            // After a fresh load nothing counts as edited, and the attached configuration form is
            // told so.
            isChanged = false;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }

        /// <summary>
        /// Public so other code can save the settings; passing a null EventArgs saves without
        /// showing the confirmation box.
        /// </summary>
        public void btnOK_Click(object sender, EventArgs e)
        {
            // Cuts the mask to 64 characters, matching the limit used when it is loaded.
            if (m_MotionBlock.Length > 64)
            {
                m_MotionBlock = m_MotionBlock.Substring(0, 64);
            }
            oDeviceVideo.MotionBlk = m_MotionBlock;
            oDeviceVideo.MotionSen = trkSensitivity.value;
            oDeviceVideo.MotionFreq = trkFrequency.value;
            // The record is saved first, so the device configuration parent refreshes from values
            // that are already stored.
            oDeviceVideo.Save();

            // Updates the device configuration parent when SetParent has been called.
            if (oDeviceConfig != null)
            {
                oDeviceConfig.UpdateToControl();
            }

            if (e != null)
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("I001"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            isChanged = false;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }

        private void playerVideoMQ_OnMotionClicked(string MotionBlock)
        {
            // The player passes the whole mask after each click; it is kept only in memory until
            // btnOK_Click saves it.
            m_MotionBlock = MotionBlock;
            isChanged = true;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }

        private void trkSensitivity_valChange(object sender, UniScrollBar.valChangeArgs e)
        {
            // The label follows the value in the event, and the slider's own value is read when OK
            // saves.
            lblSensitivityText.Text = e.value.ToString();
            isChanged = true;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }

        private void trkFrequency_valChange(object sender, UniScrollBar.valChangeArgs e)
        {
            // Works like trkSensitivity_valChange, but for the frequency slider and its label.
            lblFrequencyText.Text = e.value.ToString();
            isChanged = true;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }
    }
}
