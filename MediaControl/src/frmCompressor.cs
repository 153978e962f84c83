/*
 * Shows a borderless dialog where the user picks a video compression format and a quality, then
 * passes them to the owning Player. On load the format list gets four entries, each with its own
 * quality range and default. Choosing an entry enables or disables the quality controls and resets
 * the scroll bar. OK sends the selected entry's Value and the scroll bar value to
 * Player.SetCompressor and closes the form, while Cancel closes it without calling the player.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MediaControl
{
  public class frmCompressor : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;      
    private System.Windows.Forms.Label lblFormat;
    private System.Windows.Forms.Label lblQuality;
    private System.Windows.Forms.ComboBox cboFormat;
    private System.Windows.Forms.HScrollBar oQuality;
    private System.Windows.Forms.Label txtQuality;
    private usrButton btnOK;
    private usrButton btnCancel;
    private System.Windows.Forms.GroupBox grpCompression;
    private Player oPlayer;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCompressor));
      this.lblFormat = new System.Windows.Forms.Label();
      this.lblQuality = new System.Windows.Forms.Label();
      this.cboFormat = new System.Windows.Forms.ComboBox();
      this.oQuality = new System.Windows.Forms.HScrollBar();
      this.txtQuality = new System.Windows.Forms.Label();
      this.btnOK = new usrButton();
      this.btnCancel = new usrButton();
      this.grpCompression = new System.Windows.Forms.GroupBox();
      this.grpCompression.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblFormat
      // 
      resources.ApplyResources(this.lblFormat, "lblFormat");
      this.lblFormat.Name = "lblFormat";
      // 
      // lblQuality
      // 
      resources.ApplyResources(this.lblQuality, "lblQuality");
      this.lblQuality.Name = "lblQuality";
      // 
      // cboFormat
      // 
      this.cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboFormat.FormattingEnabled = true;
      resources.ApplyResources(this.cboFormat, "cboFormat");
      this.cboFormat.Name = "cboFormat";
      this.cboFormat.SelectedIndexChanged += new System.EventHandler(this.cboFormat_SelectedIndexChanged);
      // 
      // oQuality
      // 
      this.oQuality.LargeChange = 1;
      resources.ApplyResources(this.oQuality, "oQuality");
      this.oQuality.Name = "oQuality";
      this.oQuality.Value = 50;
      this.oQuality.ValueChanged += new System.EventHandler(this.oQuality_ValueChanged);
      // 
      // txtQuality
      // 
      resources.ApplyResources(this.txtQuality, "txtQuality");
      this.txtQuality.Name = "txtQuality";
      // 
      // btnOK
      // 
      this.btnOK.FlatAppearance.BorderSize = 0;
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Image = global::MediaControl.Properties.Resources.btnOK_active;
      this.btnOK.Name = "btnOK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.FlatAppearance.BorderSize = 0;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.Image = global::MediaControl.Properties.Resources.btnCancel_active;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // grpCompression
      // 
      this.grpCompression.BackColor = System.Drawing.Color.Transparent;
      this.grpCompression.Controls.Add(this.lblFormat);
      this.grpCompression.Controls.Add(this.lblQuality);
      this.grpCompression.Controls.Add(this.cboFormat);
      this.grpCompression.Controls.Add(this.txtQuality);
      this.grpCompression.Controls.Add(this.oQuality);
      resources.ApplyResources(this.grpCompression, "grpCompression");
      this.grpCompression.Name = "grpCompression";
      this.grpCompression.TabStop = false;
      // 
      // frmCompressor
      // 
      this.AllowDrop = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = global::MediaControl.Properties.Resources.BG_S;
      this.Controls.Add(this.grpCompression);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.DoubleBuffered = true;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "frmCompressor";
      this.ShowIcon = false;
      this.Load += new System.EventHandler(this.frmCompressor_Load);
      this.grpCompression.ResumeLayout(false);
      this.grpCompression.PerformLayout();
      this.ResumeLayout(false);

    }

    public frmCompressor(Player oParent)
    {
      InitializeComponent();
      oPlayer = oParent;
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      CompressItem item = (CompressItem)cboFormat.SelectedItem;
      // For the "0000" entry the range and value were set to 0, so quality 0 is passed.
      oPlayer.SetCompressor(item.Value, oQuality.Value);
      this.Close();
    }

    private void frmCompressor_Load(object sender, EventArgs e)
    {
      cboFormat.Items.Add(new CompressItem(MediaMessage.IDS_MSMP4, "mp42", true, 0, 100, 50));
      cboFormat.Items.Add(new CompressItem(MediaMessage.IDS_CVID, "cvid", true, 0, 100, 50));
      cboFormat.Items.Add(new CompressItem(MediaMessage.IDS_MSVIDEO, "msvc", true, 0, 100, 30));
      cboFormat.Items.Add(new CompressItem(MediaMessage.IDS_NOCOMPRESS, "0000", false, 0, 0, 0));
      cboFormat.DisplayMember = "Display";
      cboFormat.ValueMember = "Value";
      // Setting the index raises SelectedIndexChanged, which sets up the scroll bar for the first
      // entry.
      cboFormat.SelectedIndex = 0;
    }

    private void oQuality_ValueChanged(object sender, EventArgs e)
    {
      // Keeps the label in step with the scroll bar, including changes made when the format
      // changes.
      txtQuality.Text = oQuality.Value.ToString();
    }

    private void cboFormat_SelectedIndexChanged(object sender, EventArgs e)
    {
      CompressItem item = (CompressItem)cboFormat.SelectedItem;
      this.lblQuality.Enabled = this.txtQuality.Enabled = this.oQuality.Enabled = item.QualityEnable;
      oQuality.Maximum = item.QualityEnd;
      oQuality.Minimum = item.QualityStart;
      // Value is set after the new bounds, so the entry's default, for example 30 for "msvc", lies
      // inside 0 to 100.
      oQuality.Value = item.Quality;
    }
  }
}
