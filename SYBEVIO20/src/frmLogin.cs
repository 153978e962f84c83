/*
 * Provides the login dialog that checks a user ID and password and reports whether the user is an
 * administrator. Unless Common.Local is set, the constructor first registers a client TCP channel
 * and maps the TelvanorDB and UniRemoteHost types as client-activated types at
 * Common.Server:Common.Port. After that, each `new User(...)`, `new UserGroups(...)` or `new
 * UserList()` in the handlers creates its object on that server. A successful OK click sets
 * DialogResult.OK and isAdmin for the caller, while Cancel returns DialogResult.Cancel. The
 * change-password button only opens frmChangePwd after a UserList lookup finds the entered ID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using System.Reflection.Emit;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using UniRemoteHost;
using TelvanorDB;


namespace SYBEVIO2._0
{
	/// <summary>
	/// Login를 위한 Form Class입니다.
	/// 사용자의 이름과 패스워드를 입력 받아 확인합니다.
	/// </summary>
	public class frmLogin : UniBasic.frmBasic
	{
		/// <summary>
		/// The errorProvider and toolTip are constructed with this container, so Dispose releases
		/// them through it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label lblUserID;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtUserID;
		private System.Windows.Forms.TextBox txtPassword;
		private usrButton btnOK;
		private usrButton btnCancel;
		private System.Windows.Forms.ToolTip toolTip;
		private usrButton btnChangePwd;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.HelpProvider helpProvider;
		private UniLine.vLine vLine1;

		/// <summary>
		/// Is set to true only in btnOK_Click, when one of the user's groups has IntGroupLevel 0.
		/// Nothing in this class resets it to false. Callers should read it after ShowDialog
		/// returns DialogResult.OK.
		/// </summary>
		public bool isAdmin;
		
		/// <summary>
		/// The designer container is disposed only on an explicit dispose (disposing true). The
		/// base class is released in both cases.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		} 

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer Support를 위한 메소드
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
			this.lblUserID = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtUserID = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new usrButton();
			this.btnCancel = new usrButton();
			this.btnChangePwd = new usrButton();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.vLine1 = new UniLine.vLine();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// lblUserID
			// 
			resources.ApplyResources(this.lblUserID, "lblUserID");
			this.lblUserID.BackColor = System.Drawing.Color.Transparent;
			this.lblUserID.Name = "lblUserID";
			this.helpProvider.SetShowHelp(this.lblUserID, ((bool)(resources.GetObject("lblUserID.ShowHelp"))));
			// 
			// lblPassword
			// 
			resources.ApplyResources(this.lblPassword, "lblPassword");
			this.lblPassword.BackColor = System.Drawing.Color.Transparent;
			this.lblPassword.Name = "lblPassword";
			this.helpProvider.SetShowHelp(this.lblPassword, ((bool)(resources.GetObject("lblPassword.ShowHelp"))));
			// 
			// txtUserID
			// 
			resources.ApplyResources(this.txtUserID, "txtUserID");
			this.txtUserID.Name = "txtUserID";
			this.helpProvider.SetShowHelp(this.txtUserID, ((bool)(resources.GetObject("txtUserID.ShowHelp"))));
			// 
			// txtPassword
			// 
			resources.ApplyResources(this.txtPassword, "txtPassword");
			this.txtPassword.Name = "txtPassword";
			this.helpProvider.SetShowHelp(this.txtPassword, ((bool)(resources.GetObject("txtPassword.ShowHelp"))));
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.CausesValidation = false;
			this.btnOK.FlatAppearance.BorderSize = 0;
			this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnOK.Image = global::SYBEVIO2._0.Properties.Resources.btnOK_active;
			this.btnOK.Name = "btnOK";
			this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
			this.toolTip.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Enter += new System.EventHandler(this.Control_Enter);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnOK.Leave += new System.EventHandler(this.Control_Leave);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatAppearance.BorderSize = 0;
			this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnCancel.Image = global::SYBEVIO2._0.Properties.Resources.btnCancel_active;
			this.btnCancel.Name = "btnCancel";
			this.helpProvider.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
			this.toolTip.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Enter += new System.EventHandler(this.Control_Enter);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnCancel.Leave += new System.EventHandler(this.Control_Leave);
			// 
			// btnChangePwd
			// 
			this.btnChangePwd.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnChangePwd, "btnChangePwd");
			this.btnChangePwd.FlatAppearance.BorderSize = 0;
			this.btnChangePwd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnChangePwd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnChangePwd.Image = global::SYBEVIO2._0.Properties.Resources.btnChangePwd_active;
			this.btnChangePwd.Name = "btnChangePwd";
			this.helpProvider.SetShowHelp(this.btnChangePwd, ((bool)(resources.GetObject("btnChangePwd.ShowHelp"))));
			this.toolTip.SetToolTip(this.btnChangePwd, resources.GetString("btnChangePwd.ToolTip"));
			this.btnChangePwd.UseVisualStyleBackColor = false;
			this.btnChangePwd.Enter += new System.EventHandler(this.Control_Enter);
			this.btnChangePwd.Click += new System.EventHandler(this.btnChangePwd_Click);
			this.btnChangePwd.Leave += new System.EventHandler(this.Control_Leave);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// vLine1
			// 
            this.vLine1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.vLine1, "vLine1");
			this.vLine1.Name = "vLine1";
			this.helpProvider.SetShowHelp(this.vLine1, ((bool)(resources.GetObject("vLine1.ShowHelp"))));
			this.vLine1.TabStop = false;
			// 
			// frmLogin
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImage = global::SYBEVIO2._0.Properties.Resources.BG_S;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnCancel;
			this.CausesValidation = false;
			this.Controls.Add(this.vLine1);
			this.Controls.Add(this.btnChangePwd);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtUserID);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblUserID);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLogin";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = true;
			this.Load += new System.EventHandler(this.frmLogin_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// 생성자
		/// </summary>
		public frmLogin()
		{
			// Windows Form Designer 지원에 필요합니다.
			InitializeComponent();

			// Regist Remoting
			//로컬 테스트 하는 경우 원격이 안되므로....
			if(!Common.Local){				
				// Runs inside the constructor, before the form can be shown, so every TelvanorDB
				// object the click handlers construct is already mapped to the server. When
				// Common.Local is true nothing is mapped, and the same `new` calls create local
				// instances.
				RegRemoting();
				//디멘죠날 어셈블리 
				AppDomain currentDomain = AppDomain.CurrentDomain;
				// The handler is added to the whole current AppDomain, not just to this form, and
				// stays attached after the form closes.
				currentDomain.AssemblyResolve += new ResolveEventHandler (MyResolveEventHandler);
			}
		}

		/// <summary>
		/// 어셈블리 없는경우
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		private System.Reflection.Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
		{
			// Output goes to the console, so it is visible only when a console is attached. The
			// handler resolves nothing.
			Console.WriteLine("Resolving...");
			Console.WriteLine(string.Format("Assembly {0} Resolving failed", args.Name));
			// Writes the requested name, then returns null so the runtime reports the lookup
			// as unresolved.
			return null;
		}

		/// <summary>
		/// 어셈블리 없는경우
		/// </summary>
		static System.Reflection.Assembly DefineDynamicAssembly(System.AppDomain domain)
		{
			//  Create a AssemblyName object.
			AssemblyName assemblyName = new AssemblyName();
			// Builds a run-only in-memory assembly with one public type, MyDynamicType, whose
			// constructor prints a line.
			assemblyName.Name = "MyDynamicAssembly";

			// Create a dynamic assembly.
			AssemblyBuilder myAssemblyBuilder = domain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);

			//  Create a dynamic module. A dynamic assembly can one or more 
			//  dynamic modules. Each dynamic module can contain one or more
			//  dynamic classes and global methods (static).
			ModuleBuilder myModuleBuilder = myAssemblyBuilder.DefineDynamicModule("MyDynamicModule");

			// Create a type in the specified module.
			TypeBuilder myTypeBuilder = myModuleBuilder.DefineType("MyDynamicType", TypeAttributes.Public);

			// Create a default constructor.
			ConstructorBuilder constructorBuilder = myTypeBuilder.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, null);

			// Generate IL for the constructor.
			ILGenerator ILGenerator = constructorBuilder.GetILGenerator();
			// EmitWriteLine generates IL that calls Console.WriteLine with the fixed text.
			ILGenerator.EmitWriteLine("MyDynamicType instantiated!");
			// Every IL method body must end with a return. Without this Ret the constructor would
			// be invalid IL.
			ILGenerator.Emit(OpCodes.Ret);

			// Create a type.
			myTypeBuilder.CreateType();
			// AssemblyBuilder derives from Assembly, so the builder itself is returned after
			// CreateType has finished the type.
			return myAssemblyBuilder;
		}

		/// <summary>
		/// Remoting 설정
		/// </summary>
		void RegRemoting()
		{
			// Any exception shows its message and stops the remaining registrations. Mappings made
			// before the failure stay in effect, and types after it are created locally.
			try
			{
				// A TcpChannel built without a port acts only as a client and does not listen. The
				// false argument requests no channel security.
				ChannelServices.RegisterChannel(new TcpChannel(),false);
				string url = "tcp://" + Common.Server + ":" + Common.Port;

				//AlarmAction
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmAction), url));
				// Each entity is registered together with its List class. Both must be mapped, or
				// the unmapped one would be created in the client process.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmActionList), url));
				//AlarmActionType.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmActionType), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmActionTypeList), url));
				//AlarmConfig.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmConfig), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmConfigList), url));
				//AlarmEvent.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmEvent), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmEventList), url));
				//AlarmList.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmList), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmListDetail), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmListDetailList), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmListList), url));
				//AlarmPeriod
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmPeriod), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmPeriodList), url));
				//AlarmSound.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmSound), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmSoundList), url));
				//AlarmType.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmType), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlarmTypeList), url));
				//AlmVideoData.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlmVideoData), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.AlmVideoDataList), url));
				//Device.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.Device), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.DeviceDetail), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.DeviceDetailList), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.DeviceIO), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.DeviceIOList), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.DeviceList), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.DeviceType), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.DeviceTypeList), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.DeviceVideo), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.DeviceVideoList), url));
				//Function.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.Function), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.FunctionList), url));
				//Group.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.Group), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.GroupFunctions), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.GroupList), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.GroupUsers), url));
				//Holiday.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.Holiday), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.HolidayList), url));
				//ManualVideoData.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.ManualVideoData), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.ManualVideoDataList), url));
				//PresetConfig.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.PresetConfig), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.PresetConfigList), url));
				//Region.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.Region), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.RegionDevice), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.RegionDeviceList), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.RegionList), url));
				//Rotatione.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.RotaionDataList), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.RotationData), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.RotationGroup), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.RotationGroupList), url));
				//SchdVideoData.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.SchdVideoData), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.SchdVideoDataList), url));
				//Schedule.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.SchedulePeriod), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.SchedulePeriodList), url));
				//Service.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.Service), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.ServiceList), url));
				//SystemConfig.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.SystemConfig), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.SystemConfigList), url));
				//User.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.User), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.UserGroups), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(TelvanorDB.UserList), url));

				// The UniRemoteHost types are mapped to the same URL as the database types.
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(UniRemoteHost.uDriveInfo), url));
				RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(UniRemoteHost.uEnvironment), url));
			}
			catch(Exception e){ MessageBox.Show(e.Message); }
		}
		/// <summary>
		/// btnOK 클릭 이벤트 핸들러
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Only an exactly empty ID is rejected here. An ID of spaces passes on to the User
			// lookup.
			if(txtUserID.Text.Equals(""))
			{
				// The error icon stays next to the box until a later click with a non-empty ID
				// clears it in the else branch.
				errorProvider.SetError(txtUserID, "User ID must input!");
				txtUserID.Focus();
				return;
			}
			else
				errorProvider.SetError(txtUserID, "");

			// An IntOID of 0 is treated as "no such user". Because of the && it short-circuits, so
			// CheckPassword is never called for an unknown ID.
			User user = new User(txtUserID.Text);
			
			//비밀번호 체크.
			if(user.IntOID != 0 && user.CheckPassword(txtPassword.Text))	//Login Success.
			{
				//만기 체크.
				if(user.AccountExpired == "Y")
				{
					// Each bound is checked only when its string is non-empty. For example, a
					// StartTime of tomorrow or an EndTime of yesterday rejects the login.
					// DateTime.Parse throws FormatException on text it cannot read, and nothing
					// here catches it.
					if((user.StartTime != "" && DateTime.Parse(user.StartTime) > DateTime.Now)
						||	(user.EndTime != "" && DateTime.Parse(user.EndTime) < DateTime.Now))
					{
                        // The login form stays open and DialogResult is not set, so the user can
                        // try again.
                        MessageBox.Show(UniMessage.ResourceManager.GetString("E032"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);		//User's account expired.
						return;
					}
				}

				//Admin 권한 체크.
				UserGroups userGroups = new UserGroups(user.IntOID);
				// Stops at the first group with level 0. One such group among any number of groups
				// is enough for admin rights. With no groups, isAdmin keeps its prior value.
				for(int i=0;i < userGroups.Count;i++)
				{
					Group group = userGroups.Item(i);
					if(group.IntGroupLevel == 0)
					{
						isAdmin = true;
						break;
					}
				}
				
				// Setting DialogResult on a modal form already ends ShowDialog with that value.
				// Close also closes the form when it was shown modelessly.
				DialogResult = DialogResult.OK;
				Close();
			}
			else	//Login Fail.
			{
                // An unknown ID and a wrong password give the same message. The entered password
                // text is left in place.
                MessageBox.Show(UniMessage.ResourceManager.GetString("E008"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);//Error Password.
				txtUserID.Focus();
			}
		}

		/// <summary>
		/// btnCancel 클릭 이벤트 핸들러
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Matches the designer setting of btnCancel.DialogResult and CancelButton, so Esc and
			// a click both end with Cancel.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// btnChagePwd 클릭 이벤트 핸들러
		/// </summary>
		private void btnChangePwd_Click(object sender, System.EventArgs e)
		{
			// Unlike btnOK_Click, an empty ID here is reported in a message box rather than
			// through the errorProvider.
			if(txtUserID.Text == "")
			{
                MessageBox.Show(UniMessage.ResourceManager.GetString("E009"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); //Enter user id!
				txtUserID.Focus();
			}
			else
			{
				UserList ul = new UserList();
				// Single quotes are doubled so the ID stays one string literal in the filter. For
				// example, O'Neil becomes UserID='O''Neil'.
				ul.Filter = "UserID='" + txtUserID.Text.Replace("'", "''") + "'";
				ul.Execute();
				// Only checks that the ID exists. No password is verified before the change dialog
				// opens.
				if(ul.Count > 0)
				{
					frmChangePwd frm = new frmChangePwd();
                    frm.SetUserID(txtUserID.Text);
					// Shown modally. The login form stays open and its DialogResult is unchanged
					// afterwards.
					frm.ShowDialog();
				}
				else
				{
                    MessageBox.Show(UniMessage.ResourceManager.GetString("E010"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);	//Error ID!
					txtUserID.Focus();
				}
			}
		}

		/// <summary>
		/// 초기화 이벤트 핸들러
		/// </summary>
		private void frmLogin_Load(object sender, System.EventArgs e)
		{
			// Pre-fills the ID each time the form loads, so the user usually only types the
			// password.
			txtUserID.Text = "Admin";
		}

        /// <summary>
        /// Picks the hover image by naming convention: the button's Name plus "_over", for example
        /// btnOK gives btnOK_over. If no resource has that name, GetObject returns null and the
        /// button shows no image. The cast requires sender to be a Button.
        /// </summary>
        private void Control_Enter(object sender, EventArgs e)
        {
            ((Button)sender).Image = (System.Drawing.Image)global::SYBEVIO2._0.Properties.Resources.ResourceManager.GetObject(((Button)sender).Name + "_over");
        }
        /// <summary>
        /// Restores the normal image named Name plus "_active", matching the image the designer
        /// assigns to each button at startup.
        /// </summary>
        private void Control_Leave(object sender, EventArgs e)
        {
            ((Button)sender).Image = (System.Drawing.Image)global::SYBEVIO2._0.Properties.Resources.ResourceManager.GetObject(((Button)sender).Name + "_active");
        }
	}
}
