/*
 * Login form: a timer tick after load tests the server connection, fills the account list from
 * HDSystem_DataBases, and restores the recent user names and any remembered password from
 * HXERP.ini. The OK button checks the inputs and resolves the databases for the chosen account,
 * writing them to the ini. It then checks the user and password and requires the current
 * accounting period. On success it closes with isOk true and saves the recent-user list and the
 * password choice. Remembered passwords are encrypted with Windows DPAPI for the current Windows
 * user.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using SQLHelper;
using Pub_Class;
using DAL;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;


namespace BLL
{
	/// <summary>
	/// Summary description for frmLogin.
	/// </summary>
	public class FrmLogin : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.TextBox txtPsd;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbAccount;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.CheckBox chkRemember;
		private System.Windows.Forms.Label lblChangePsd;
		private System.Windows.Forms.Label lblSetServer;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblVersion2;
		private System.Windows.Forms.Label label4;
        private Label lblIPAddress;
        private ComboBox cmbUser;
		/// <summary>
		/// Holds the comma-separated list of recent user names read from the ini, not only the user
		/// who logs in.
		/// </summary>
		public string UserName;		//保存用的变量
		/// <summary>
		/// Read by the caller after the form closes; it is set to true only when the password
		/// matches and the current period can be read.
		/// </summary>
		public bool isOk;

		public FrmLogin()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
			this.label1 = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.txtPsd = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbAccount = new System.Windows.Forms.ComboBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.chkRemember = new System.Windows.Forms.CheckBox();
			this.lblChangePsd = new System.Windows.Forms.Label();
			this.lblSetServer = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblVersion2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblIPAddress = new System.Windows.Forms.Label();
			this.cmbUser = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(279, 260);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(59, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "用 户 名:";
			// 
			// txtUser
			// 
			this.txtUser.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtUser.Location = new System.Drawing.Point(347, 181);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(167, 21);
			this.txtUser.TabIndex = 1;
			this.txtUser.Visible = false;
			this.txtUser.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtUser_KeyUp);
			// 
			// txtPsd
			// 
			this.txtPsd.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtPsd.Location = new System.Drawing.Point(347, 290);
			this.txtPsd.Name = "txtPsd";
			this.txtPsd.PasswordChar = '*';
			this.txtPsd.Size = new System.Drawing.Size(167, 21);
			this.txtPsd.TabIndex = 3;
			this.txtPsd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPsd_KeyDown);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(279, 293);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(59, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "密  \u3000码:";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(391, 339);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(81, 25);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "确定(&O)";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(502, 339);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(81, 25);
			this.button2.TabIndex = 5;
			this.button2.Text = "取消(&C)";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(279, 222);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(59, 12);
			this.label3.TabIndex = 6;
			this.label3.Text = "当前帐套:";
			// 
			// cmbAccount
			// 
			this.cmbAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAccount.FormattingEnabled = true;
			this.cmbAccount.ImeMode = System.Windows.Forms.ImeMode.On;
			this.cmbAccount.Location = new System.Drawing.Point(347, 219);
			this.cmbAccount.Name = "cmbAccount";
			this.cmbAccount.Size = new System.Drawing.Size(167, 20);
			this.cmbAccount.TabIndex = 7;
			// 
			// lblStatus
			// 
			this.lblStatus.BackColor = System.Drawing.Color.Transparent;
			this.lblStatus.Location = new System.Drawing.Point(240, 339);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(145, 21);
			this.lblStatus.TabIndex = 8;
			this.lblStatus.Click += new System.EventHandler(this.lblStatus_Click);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// chkRemember
			// 
			this.chkRemember.AutoSize = true;
			this.chkRemember.BackColor = System.Drawing.Color.White;
			this.chkRemember.Location = new System.Drawing.Point(520, 295);
			this.chkRemember.Name = "chkRemember";
			this.chkRemember.Size = new System.Drawing.Size(72, 16);
			this.chkRemember.TabIndex = 9;
			this.chkRemember.Text = "保存密码";
			this.chkRemember.UseVisualStyleBackColor = false;
			// 
			// lblChangePsd
			// 
			this.lblChangePsd.BackColor = System.Drawing.Color.Transparent;
			this.lblChangePsd.Location = new System.Drawing.Point(547, 6);
			this.lblChangePsd.Name = "lblChangePsd";
			this.lblChangePsd.Size = new System.Drawing.Size(66, 21);
			this.lblChangePsd.TabIndex = 10;
			this.lblChangePsd.Text = "修改密码";
			this.lblChangePsd.Click += new System.EventHandler(this.lblChangePsd_Click);
			// 
			// lblSetServer
			// 
			this.lblSetServer.BackColor = System.Drawing.Color.Transparent;
			this.lblSetServer.Location = new System.Drawing.Point(459, 6);
			this.lblSetServer.Name = "lblSetServer";
			this.lblSetServer.Size = new System.Drawing.Size(66, 21);
			this.lblSetServer.TabIndex = 11;
			this.lblSetServer.Text = "设置服务器";
			this.lblSetServer.Click += new System.EventHandler(this.lblSetServer_Click);
			// 
			// lblVersion
			// 
			this.lblVersion.BackColor = System.Drawing.Color.Transparent;
			this.lblVersion.Location = new System.Drawing.Point(454, 130);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.lblVersion.Size = new System.Drawing.Size(150, 15);
			this.lblVersion.TabIndex = 12;
			// 
			// lblVersion2
			// 
			this.lblVersion2.BackColor = System.Drawing.Color.Transparent;
			this.lblVersion2.Location = new System.Drawing.Point(451, 152);
			this.lblVersion2.Name = "lblVersion2";
			this.lblVersion2.Size = new System.Drawing.Size(150, 15);
			this.lblVersion2.TabIndex = 13;
			this.lblVersion2.Visible = false;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label4.ForeColor = System.Drawing.Color.Yellow;
			this.label4.Location = new System.Drawing.Point(486, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(49, 10);
			this.label4.TabIndex = 14;
			this.label4.Text = "手动更新";
			this.label4.Click += new System.EventHandler(this.label4_Click);
			// 
			// lblIPAddress
			// 
			this.lblIPAddress.AutoSize = true;
			this.lblIPAddress.BackColor = System.Drawing.Color.Transparent;
			this.lblIPAddress.Location = new System.Drawing.Point(389, 380);
			this.lblIPAddress.Name = "lblIPAddress";
			this.lblIPAddress.Size = new System.Drawing.Size(0, 12);
			this.lblIPAddress.TabIndex = 15;
			// 
			// cmbUser
			// 
			this.cmbUser.FormattingEnabled = true;
			this.cmbUser.Location = new System.Drawing.Point(347, 257);
			this.cmbUser.Name = "cmbUser";
			this.cmbUser.Size = new System.Drawing.Size(167, 20);
			this.cmbUser.TabIndex = 16;
			// 
			// FrmLogin
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(613, 401);
			this.Controls.Add(this.cmbUser);
			this.Controls.Add(this.lblIPAddress);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblVersion2);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblSetServer);
			this.Controls.Add(this.lblChangePsd);
			this.Controls.Add(this.chkRemember);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.cmbAccount);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtPsd);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.ImeMode = System.Windows.Forms.ImeMode.On;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmLogin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "主控台";
			this.Load += new System.EventHandler(this.FrmLogin_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		

		//set 系统 帐套号(dm)和帐套名称
		private void SetCmbAccount(string sServer)
		{
			ClsCNmaster sCNmaster =new ClsCNmaster();

			try
			{
        				
				DataSet ds=sCNmaster.RunProcReturn("select * from HDSystem_DataBases where YNuse=1 ","HDSystem_DataBases",ref ClsPub.sExeReturnInfo);
					
				if (ds==null)
				{
					MessageBox.Show("读取帐套信息失败2！"+ClsPub.sExeReturnInfo); 
					return;
				}

				cmbAccount.Items.Clear();
				for (int i=0;i<ds.Tables[0].Rows.Count ;i++)
				{
					cmbAccount.Items.Add(ds.Tables[0].Rows[i]["Number"].ToString()+"-"+ds.Tables[0].Rows[i]["CountingRoomName"].ToString());
				}
				

				if (cmbAccount.Items.Count>0)
  				{
					cmbAccount.SelectedIndex =0;
					ClsIni sini = new ClsIni(); 
					string sNumber =	ClsIni.ReadIni("Erp","DataBaseNumber",ClsPub.AppPath +"/HXErp.ini"); 
					for (int i=0;i<cmbAccount.Items.Count ;i++)
					{  
						if (sNumber.Trim()==cmbAccount.Items[i].ToString().Trim())
							cmbAccount.SelectedIndex =i;
					}
				}

			}
			catch (Exception e)
			{
				MessageBox.Show("读取帐套信息失败！"+e.Message);
			}
		}

		private bool CheckServer()
		{ 
			// The account list is loaded only when the connection opens, so a failed check leaves
			// cmbAccount as it was.
			ClsCN sCN =new ClsCN();
			if (sCN.CheckOpen()) 
			{
				lblStatus.Text = "服务器连接成功";
				SetCmbAccount(sCN.sServer); //set 帐套
				return true; 
			}
			else
			{
				lblStatus.Text="服务器连接失败";
				return false;
				
			}
						
		}


		private void button2_Click(object sender, System.EventArgs e)
		{
			Close();		
		}

        //验证密码
        private bool AllowLogin()
        {

            // Only emptiness is checked here; an empty password is allowed through to the database
            // check.
            if (cmbUser.Text == string.Empty)
            {
                MessageBox.Show("用户名不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbUser.Focus();
                return false;
            }
            else if (cmbAccount.Text == string.Empty)
            {
                MessageBox.Show("错误的帐套！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
                return true;
        }


		private void btnOK_Click(object sender, System.EventArgs e)
		{  
			if (!AllowLogin()) return;

			DataSet ds = null;  
			//帐户设置
			ClsCNmaster sCNmaster =new ClsCNmaster();
			ClsCN sCN=new ClsCN();
			string ssDB; 
			string ssDB1="";
			string ssAI=""; 
			string ssPeriodYear="";
			string ssPeriodMonth="";
			
			// Returns the main database name and puts a second name in ssDB1; both are written to
			// the ini before the password check, so they change even when the login then fails.
			ssDB=sCNmaster.GetDataBase(cmbAccount.Text.Trim(),ref ssDB1);
             
			//***** 将数据库包.ini 写入到HXERP.ini
				ClsIni sini=new ClsIni();
                ClsIni.WriteIni("Erp", "DataBase", ssDB.Trim(), ClsPub.AppPath + "/HXERP.ini");
                ClsIni.WriteIni("K3Erp", "DataBase", ssDB1.Trim(), ClsPub.AppPath + "/HXERP.ini");

			//用户设置
			ClsUser sCzyzl = new ClsUser();
			// The typed password goes through ClsPub.StrToPsd before it is compared, so the stored
			// value must be in that same form.
			ds =sCzyzl.CheckCzymc(cmbUser.Text.Trim(),ClsPub.StrToPsd(txtPsd.Text.Trim()));
			if (ds==null)
			{
				MessageBox.Show("选择的帐套不存在！","提示");  
			}
			else
			{
			if (ds.Tables[0].Rows.Count>0)
			{
				ClsPub.CurUserID=ds.Tables[0].Rows[0]["Czybm"].ToString();
			}
			else
			{
				MessageBox.Show("错误的用户密码！","提示", MessageBoxButtons.OK, MessageBoxIcon.Error); 
				return; 
			}
 
 
			int sYear=0;
			int sPeriod=0;
			// Login is refused when no current accounting period can be read, even after a correct
			// password.
			if (!ClsPub.Sub_GetCurPeriod(ref sYear,ref sPeriod))
			{
				MessageBox.Show("得到当前会计期间失败！","提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
				isOk=false;
			}
			else
			{
				// Close does not end this handler, so the ini writes below still run.
				Close();
				isOk=true; 
				ClsIni.WriteIni("Erp","DataBaseNumber", cmbAccount.Text.Trim(), ClsPub.AppPath  +"/HXERP.ini"); 
			    //用户保存
                UserName = cmbUser.Text.Trim() + "," + UserName;
                string[] UserNames = UserName.Split(',');
                List<string> list = new List<string>();
                foreach (string item in UserNames)
                {
                    if (list.Contains(item) == false)
                        list.Add(item);
                }
                UserName = "";
                if (list.Count>10)
                {
                    list.RemoveAt(10);
                }
                foreach (string s in list)
                {
                    UserName += s + ",";
                }
                // Removes the trailing comma; the list is never empty because the current user is
                // always added first.
                UserName = UserName.Remove(UserName.LastIndexOf(","), 1);
                ClsIni.WriteIni("UserInfo", "UserName", UserName, ClsPub.AppPath + "/HXERP.ini"); 
				ClsPub.CurUserName =cmbUser.Text.Trim();
				// AppPath is reset to the working directory only after the ini writes above, which
				// used the old value.
				ClsPub.AppPath=System.Environment.CurrentDirectory;	
				if (chkRemember.Checked)
				{
					ClsIni.WriteIni("UserInfo","UserPsd",ProtectPassword(txtPsd.Text.Trim()), ClsPub.AppPath  +"/HXERP.ini");
					ClsIni.WriteIni("UserInfo","Remember","1",ClsPub.AppPath  +"/HXERP.ini");
				}
				else
				{
					ClsIni.WriteIni("UserInfo","UserPsd","", ClsPub.AppPath  +"/HXERP.ini");
					ClsIni.WriteIni("UserInfo","Remember","0", ClsPub.AppPath  +"/HXERP.ini");
				}
 
				
			}
		 
			}
		}

		private void txtUser_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.Enter)
				txtPsd.Focus();
		}

		private void txtPsd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.Enter)
				btnOK_Click(sender,e);
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Turning the timer off makes this run once per enable; lblSetServer_Click turns it on
			// again so that the check reruns with the new server settings.
			this.timer1.Enabled=false;
			if (!CheckServer()) 
			{
                MessageBox.Show("数据库测试失败,请在高级选项里设置正确的服务器信息！", "提示！");
			}
				ClsIni si =new ClsIni(); 
                UserName = ClsIni.ReadIni("UserInfo", "UserName", ClsPub.AppPath + "/HXERP.ini");
                string[] UserNames=UserName.Split(',');
                cmbUser.Items.Clear();
                foreach (string s in UserNames)
                {
                    cmbUser.Items.Add(s); 
                }
                // Split always returns at least one element, so index 0 exists even when the ini
                // value is empty.
                cmbUser.SelectedIndex = 0;
                txtUser.Text = ClsIni.ReadIni("UserInfo", "UserName", ClsPub.AppPath + "/HXERP.ini");


                if (ClsIni.ReadIni("UserInfo", "Remember", ClsPub.AppPath + "/HXERP.ini") == "1")
				{
                    // The stored value is DPAPI-encrypted text in base64 (see ProtectPassword), so
                    // it must be decoded before it is shown.
                    txtPsd.Text = UnprotectPassword(ClsIni.ReadIni("UserInfo", "UserPsd", ClsPub.AppPath + "/HXERP.ini"));
					chkRemember.Checked=true;
				}
				else
				{
					txtPsd.Text="";
					chkRemember.Checked=false;
				}

			 
		}
 
		/// <summary>
		/// Checks the credentials in the same way as the login before it lets the user open the
		/// change dialog.
		/// </summary>
		private void lblChangePsd_Click(object sender, System.EventArgs e)
		{
			if (!AllowLogin()) return;

			DataSet ds=null;
			ClsCNmaster sCNmaster =new ClsCNmaster();
			//用户设置
			ClsUser sCzyzl = new ClsUser();
			ds =sCzyzl.CheckCzymc(cmbUser.Text.Trim(),ClsPub.StrToPsd(txtPsd.Text.Trim()));
			if (ds==null)
			{
				MessageBox.Show("选择的帐套不存在！","提示");
				return;
			}
			
			if (ds.Tables[0].Rows.Count>0)
			{
				FrmChangePsd sForm = new FrmChangePsd();
				sForm.UserCode =cmbUser.Text.Trim();
				sForm.ShowDialog();
			}
			else
			{
				MessageBox.Show("错误的用户密码！","提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
				txtPsd.SelectAll();
				return;  
			}
			
		}

		private void lblSetServer_Click(object sender, System.EventArgs e)
		{
			FrmSetServer frm= new FrmSetServer();
			frm.ShowDialog(); 
			this.timer1.Enabled=true;
		}

		private void FrmLogin_Load(object sender, System.EventArgs e)
		{
			lblVersion.Text="服务器版本:"+ClsPub.VersionNew;
			lblVersion2.Text="本地版本:"+ClsPub.VersionOld;
            //显示IP
            lblIPAddress.Text = "IP:" + ClsPub.IPAddress+" "+ClsPub.ComputerName;
		}





		private void lblStatus_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Encrypts with DPAPI in CurrentUser scope with no extra entropy and stores the result as
		/// base64, so only the same Windows user can decrypt it; a null or empty password is
		/// returned unchanged.
		/// </summary>
		private static string ProtectPassword(string sPsd)
		{
			if (string.IsNullOrEmpty(sPsd)) return sPsd;
			byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(sPsd), null, DataProtectionScope.CurrentUser);
			return Convert.ToBase64String(data);
		}

		/// <summary>
		/// When the stored value is not valid base64 or cannot be decrypted for this user, it is
		/// returned unchanged instead of throwing.
		/// </summary>
		private static string UnprotectPassword(string sStored)
		{
			if (string.IsNullOrEmpty(sStored)) return sStored;
			try
			{
				byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(sStored), null, DataProtectionScope.CurrentUser);
				return Encoding.UTF8.GetString(data);
			}
			catch (FormatException)
			{
				return sStored;
			}
			catch (CryptographicException)
			{
				return sStored;
			}
		}


		private void label4_Click(object sender, System.EventArgs e)
		{
			DialogResult dr=MessageBox.Show("确定要手动更新程序吗？本程序将自动关闭！","提示",MessageBoxButtons.OKCancel);
 
			if (dr==DialogResult.OK)
			{
                // Starts HX_Update.exe from AppPath and then exits, so the updater can run without
                // this program open.
                Process.Start(Pub_Class.ClsPub.AppPath + "/HX_Update.exe");
                Application.Exit();
			}
		}
	}

}
