/*
 * Loads a snapshot image file into memory and shows a copy of it. The user can stamp the snapshot
 * time and camera name on that copy in a chosen color, save it as a JPEG, or print it through a
 * preview. init must run before the form loads, because the Load handler opens strSnapshotFile.
 * Saving and printing both use picVideo.Image, so they include whatever overlay is shown at the
 * moment. The save folder is read from the SnapshotPath config entry and written back to it after
 * a successful save.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data.Sql;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace SYBEVIO2._0
{
    public partial class frmSnapshot : UniBasic.frmBasic
    {
        /// <summary>
        /// One document is reused for every preview. Its PrintPage handler is attached in the
        /// constructor, and its orientation is set again before each preview.
        /// </summary>
        private PrintDocument printDoc = new PrintDocument();
        /// <summary>
        /// Base overlay font size. DrawImage multiplies it by the image-to-box height ratio.
        /// </summary>
        private int iemSize = 8;
        /// <summary>
        /// Overlay brush. It stays blue until a color is picked in btnOSDColor_Click.
        /// </summary>
        private Brush mBrush = new SolidBrush(Color.Blue);
        private string strCameraName = "";
        private string strSnapshotTime = "";
        private string strSnapshotFile = "";
        /// <summary>
        /// Unmarked copy of the snapshot. It is never drawn on, so it is the source for each
        /// redraw.
        /// </summary>
        private Bitmap m_OImage;
        private string strSavePath = "";
        public frmSnapshot()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            InitializeComponent();
            printDoc.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);
        }
        /// <summary>
        /// Only stores the values and clears both overlay checkboxes. The file is not read until
        /// the Load handler runs.
        /// </summary>
        public void init(string CameraName, string SnapshotFile, string SnapshotTime)
        {
            strCameraName = CameraName;
            strSnapshotTime = SnapshotTime;
            strSnapshotFile = SnapshotFile;
            chkDateTime.Checked = false;
            chkCameraName.Checked = false;
        }
        private void frmSnapshot_Load(object sender, EventArgs e)
        {
            // The file is read through a stream that is closed straight away, so m_OImage is a
            // copy that needs no open stream. It stays the clean source for every later redraw.
            FileStream fs = new System.IO.FileStream(strSnapshotFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.Drawing.Bitmap oFileImage = new System.Drawing.Bitmap(fs);
            m_OImage = new System.Drawing.Bitmap(oFileImage);
            oFileImage.Dispose();
            fs.Close();

            // Shows a copy, so drawing on the shown image leaves m_OImage unchanged. (A copy made
            // through an HBITMAP is not painted by Mono's PictureBox.)
            picVideo.Image = new Bitmap(m_OImage);
            // If the config value is empty, the folder falls back to the folder browser's root
            // folder.
            TelvanorDB.SystemConfig cf = new TelvanorDB.SystemConfig("SnapshotPath");
            strSavePath = cf.Value;
            if (strSavePath != "")
            {
                txtSanpshotURL.Text = strSavePath;
            }
            else
                txtSanpshotURL.Text = Environment.GetFolderPath(folderBrowserDialog.RootFolder);

            // Without a camera name, the camera-name overlay cannot be enabled and the default
            // file name is used.
            if (strCameraName == "")
            {
                chkCameraName.Enabled = false;
                txtFileName.Text = "Snapshot.jpg";
               }
            else
                txtFileName.Text = strCameraName + ".jpg";

            // Any exception while querying printers is handled like having no printers: all print
            // controls are disabled.
            try
            {
                if (PrinterSettings.InstalledPrinters.Count == 0)
                {
                    chkPrint.Enabled = false;
                    btnPrint.Enabled = false;
                    grpPrint.Enabled = false;
                }
                else
                {
                    chkPrint.Enabled = true;
                    chkPrint.Checked = true;
                }
                // Called directly so that btnPrint and grpPrint match chkPrint even when setting
                // Checked raised no event.
                chkPrint_CheckedChanged(null, null);
            }
            catch 
            {
                chkPrint.Enabled = false;
                btnPrint.Enabled = false;
                grpPrint.Enabled = false;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The dialog starts at the configured folder. The chosen folder only goes into the
            // text box; it is stored in config only after a successful save.
            if (strSavePath != "")
            {
                folderBrowserDialog.SelectedPath = strSavePath;
            }
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                txtSanpshotURL.Text = folderBrowserDialog.SelectedPath;
        }

        private void btnOSDColor_Click(object sender, EventArgs e)
        {
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                btnOSDColor.BackColor = colorDialog.Color;
                // Redraws only when an overlay is visible. Otherwise the new brush is just kept
                // for the next redraw.
                mBrush = new SolidBrush(colorDialog.Color);
                if (chkDateTime.Checked || chkCameraName.Checked)
                {
                    DrawImage();
                }
            }

        }

        private void chkDateTime_CheckedChanged(object sender, EventArgs e)
        {
            DrawImage();
        }

        private void chkCameraName_CheckedChanged(object sender, EventArgs e)
        {
            DrawImage();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult rect;
                // Joins the parts with a backslash. Save then swaps backslashes for the platform
                // separator, so "/home/u/shots" and "Cam1.jpg" become "/home/u/shots/Cam1.jpg".
                string fileName = txtSanpshotURL.Text + @"\" + txtFileName.Text;

                if (File.Exists(txtSanpshotURL.Text + @"\" + txtFileName.Text))
                {
                    rect = MessageBox.Show(UniMessage.ResourceManager.GetString("W017"), Common.strTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No returns without saving and without storing the folder.
                    if (rect == DialogResult.No)
                    {
                        return;
                    }
                }
                picVideo.Image.Save(fileName.Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Jpeg);    
                MessageBox.Show(UniMessage.ResourceManager.GetString("I022"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Runs only if the save did not throw. An exception from the save or the config
                // write shows the error message instead.
                TelvanorDB.SystemConfig cf = new TelvanorDB.SystemConfig("SnapshotPath");
                cf.Value = txtSanpshotURL.Text;
                cf.Save();
            }
            catch
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E019"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void DrawImage()
        {
            // Starts from a fresh copy of m_OImage, so clearing a checkbox removes its text
            // instead of leaving earlier text behind.
            picVideo.Image = new Bitmap(m_OImage);
            Image image = picVideo.Image;
            float sc = 1.0f;
            // Scales the font from box pixels to image pixels. An image 480 high in a box 240 high
            // gives sc = 2, so the font is 16 and looks size 8 on screen.
            sc = (float)image.Height / (float)picVideo.Height;
            Font fnOSD = new Font("System", iemSize * sc);
            if (chkDateTime.Checked)
            {
                Graphics gGraphics = Graphics.FromImage(image);
                gGraphics.SmoothingMode = SmoothingMode.HighQuality;
                gGraphics.DrawString(strSnapshotTime, fnOSD, mBrush, 2, 2);
                IntPtr ipGraphics = gGraphics.GetHdc();
                gGraphics.ReleaseHdc(ipGraphics);
                gGraphics.Dispose();
                gGraphics = null;
            }
            if (chkCameraName.Checked)
            {
                Graphics gGraphics = Graphics.FromImage(image);
                gGraphics.SmoothingMode = SmoothingMode.HighQuality;

                if (chkDateTime.Checked)
                {
                    gGraphics.DrawString(strCameraName, fnOSD, mBrush, 2, 12*sc);
                }
                else
                    gGraphics.DrawString(strCameraName, fnOSD, mBrush, 2, 2);
                IntPtr ipGraphics = gGraphics.GetHdc();
                gGraphics.ReleaseHdc(ipGraphics);
                gGraphics.Dispose();
                gGraphics = null;
            }
            // Only images wider than 320 are switched to StretchImage. Narrower ones keep the
            // designer's SizeMode.
            if (image.Width > 320)
                picVideo.SizeMode = PictureBoxSizeMode.StretchImage;
            picVideo.Image = image;

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Disposes the displayed bitmap before the form closes.
            picVideo.Image.Dispose();
            picVideo.Image = null;
          
            this.Close();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.PrintPreviewDialog ppvc = new PrintPreviewDialog();
            ppvc.Document = printDoc;
            // Read from the radio button on each click, so every preview uses the current
            // orientation choice.
            printDoc.DefaultPageSettings.Landscape = rdoLandscape.Checked;
            ppvc.ShowDialog();
        }

        private void chkPrint_CheckedChanged(object sender, EventArgs e)
        {
            btnPrint.Enabled = chkPrint.Checked;
            grpPrint.Enabled = chkPrint.Checked;
        }

        private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            int iLocY, iLocX;

            iLocY = e.PageSettings.Margins.Top;
            iLocX= e.PageSettings.Margins.Left;
            // Original size draws the image at its own size. With rdoTop it sits at the top-left
            // margin. Otherwise y is (MarginBounds.Height - image height)/2, so a margin height of
            // 900 and an image height of 480 give y = 210.
            if (rdoOriginalSize.Checked)
            {
                if (rdoTop.Checked)
                {
                    e.Graphics.DrawImage(picVideo.Image, iLocX, iLocY);
                }
                else
                    e.Graphics.DrawImage(picVideo.Image, iLocX, (e.MarginBounds.Height - picVideo.Image.Height) / 2);
                return;
            }
            
            // Landscape fit stretches the image to fill the margin rectangle, without keeping its
            // aspect ratio.
            if (e.PageSettings.Landscape)
            {
                e.Graphics.DrawImage(picVideo.Image, e.MarginBounds);

            }
            else
            {
                // Portrait fit scales the height by the ratio of page width to image width,
                // rounded to two decimals. A page width of 850 and a 640x480 image give 1.33 and
                // iSize 638, while the drawn width is the margin width.
                int iSize = (int)(picVideo.Image.Height * Math.Round((double)e.PageBounds.Width / (double)picVideo.Image.Width, 2));
                if (rdoTop.Checked)
                {
                    Rectangle rect = new Rectangle(e.MarginBounds.X, e.MarginBounds.Y, e.MarginBounds.Width, iSize);
                    e.Graphics.DrawImage(picVideo.Image, rect);
                }
                else
                {
                    // Centering uses the full page height: a page height of 1100 and iSize 638
                    // give y = 231.
                    Rectangle rect = new Rectangle(e.MarginBounds.X, (e.PageBounds.Height - iSize) / 2, e.MarginBounds.Width, iSize);
                    e.Graphics.DrawImage(picVideo.Image, rect);

                }
            }

        }

        /// <summary>
        /// Returns a new bitmap of the requested size with oSource scaled into it using bicubic
        /// interpolation. The source image is left unchanged.
        /// </summary>
        private Image GenerateImage(Image oSource, int newWidth, int newHeight)
        {
            Bitmap bmpProcessed = new Bitmap(newWidth, newHeight);
            Graphics gGraphics = Graphics.FromImage(bmpProcessed);
            gGraphics.CompositingQuality = CompositingQuality.HighQuality;
            gGraphics.SmoothingMode = SmoothingMode.HighQuality;
            gGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            gGraphics.DrawImage(oSource, 0, 0, newWidth, newHeight);
            gGraphics.Dispose();

            return bmpProcessed;
        }


    }
}
