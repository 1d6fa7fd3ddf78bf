/*
 * A dialog for creating a new user or editing an existing one, together with the roles that user
 * belongs to. The caller sets InputMode and Czybm before showing it. On Load, Init fills or locks
 * the input fields and Display loads the role lists from System_UserGroup, with LbYes holding
 * assigned roles and LbNo the rest. The arrow buttons move "GroupID-GroupName" entries between the
 * two lists, and the find box steps through LbNo. On OK, Sub_AllowSave checks the inputs, then one
 * transaction writes the Gy_Czygl row and rebuilds the user's System_UserGroupInfo links from
 * LbYes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
namespace BLL
{
	/// <summary>
	/// Summary description for Xt_UserNew.
	/// </summary>
	public class Xt_UserNew : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.TextBox txtExplain;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtCzyyz;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtCzymm;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtCzybm;
		private System.Windows.Forms.TextBox txtCzymc;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdAllRight;
		private System.Windows.Forms.Button cmdRight;
		private System.Windows.Forms.Button cmdAllLeft;
		private System.Windows.Forms.Button cmdLeft;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblError;
		/// <summary>
		/// Assigned roles; cmdOK_Click saves exactly the entries in this list.
		/// </summary>
		private System.Windows.Forms.ListBox LbYes;
		/// <summary>
		/// Unassigned roles; cmdHGroup_Click searches only this list.
		/// </summary>
		private System.Windows.Forms.ListBox LbNo;
		private System.Windows.Forms.Button cmdPassWord;
		private System.Windows.Forms.Button cmdHEmpID;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Text shows the employee name while Tag holds its item ID, starting at "0"; cmdOK_Click
		/// stores the Tag, not the text, as HEmpID.
		/// </summary>
		private System.Windows.Forms.TextBox txtHEmpID;
		private System.Windows.Forms.Button cmdHK3UserID;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// Same Text/Tag split as txtHEmpID; cmdOK_Click stores the Tag as HK3UserID.
		/// </summary>
		private System.Windows.Forms.TextBox txtHK3UserID;
		private System.Windows.Forms.Button cmdHGroup;
		private System.Windows.Forms.TextBox txtHGroup;
		private System.Windows.Forms.Label label10;

		//用户输入方式
		public Pub_Class.ClsPub.Enum_InputMode InputMode;
		//需显示的用户ID
		public string Czybm;
		/// <summary>
		/// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Xt_UserNew));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cmdHK3UserID = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.txtHK3UserID = new System.Windows.Forms.TextBox();
			this.cmdHEmpID = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.txtHEmpID = new System.Windows.Forms.TextBox();
			this.cmdPassWord = new System.Windows.Forms.Button();
			this.lblError = new System.Windows.Forms.Label();
			this.txtExplain = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtCzyyz = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtCzymm = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtCzybm = new System.Windows.Forms.TextBox();
			this.txtCzymc = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.LbNo = new System.Windows.Forms.ListBox();
			this.LbYes = new System.Windows.Forms.ListBox();
			this.cmdAllRight = new System.Windows.Forms.Button();
			this.cmdRight = new System.Windows.Forms.Button();
			this.cmdAllLeft = new System.Windows.Forms.Button();
			this.cmdLeft = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdHGroup = new System.Windows.Forms.Button();
			this.txtHGroup = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cmdHK3UserID);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.txtHK3UserID);
			this.groupBox1.Controls.Add(this.cmdHEmpID);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.txtHEmpID);
			this.groupBox1.Controls.Add(this.cmdPassWord);
			this.groupBox1.Controls.Add(this.lblError);
			this.groupBox1.Controls.Add(this.txtExplain);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.txtCzyyz);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.txtCzymm);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txtCzybm);
			this.groupBox1.Controls.Add(this.txtCzymc);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(355, 222);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "基本信息";
			// 
			// cmdHK3UserID
			// 
			this.cmdHK3UserID.BackColor = System.Drawing.Color.Transparent;
			this.cmdHK3UserID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHK3UserID.Image")));
			this.cmdHK3UserID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			this.cmdHK3UserID.Location = new System.Drawing.Point(228, 184);
			this.cmdHK3UserID.Name = "cmdHK3UserID";
			this.cmdHK3UserID.Size = new System.Drawing.Size(22, 22);
			this.cmdHK3UserID.TabIndex = 59;
			this.cmdHK3UserID.UseVisualStyleBackColor = false;
			this.cmdHK3UserID.Click += new System.EventHandler(this.cmdHK3UserID_Click);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.ForeColor = System.Drawing.Color.Black;
			this.label9.Location = new System.Drawing.Point(8, 187);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(65, 12);
			this.label9.TabIndex = 57;
			this.label9.Text = "对应K3用户";
			// 
			// txtHK3UserID
			// 
			this.txtHK3UserID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtHK3UserID.Location = new System.Drawing.Point(78, 184);
			this.txtHK3UserID.Name = "txtHK3UserID";
			this.txtHK3UserID.Size = new System.Drawing.Size(145, 21);
			this.txtHK3UserID.TabIndex = 58;
			this.txtHK3UserID.Tag = "0";
			this.txtHK3UserID.TextChanged += new System.EventHandler(this.txtHK3UserID_TextChanged);
			// 
			// cmdHEmpID
			// 
			this.cmdHEmpID.BackColor = System.Drawing.Color.Transparent;
			this.cmdHEmpID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEmpID.Image")));
			this.cmdHEmpID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			this.cmdHEmpID.Location = new System.Drawing.Point(228, 157);
			this.cmdHEmpID.Name = "cmdHEmpID";
			this.cmdHEmpID.Size = new System.Drawing.Size(22, 22);
			this.cmdHEmpID.TabIndex = 56;
			this.cmdHEmpID.UseVisualStyleBackColor = false;
			this.cmdHEmpID.Click += new System.EventHandler(this.cmdHEmpID_Click);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.ForeColor = System.Drawing.Color.Black;
			this.label8.Location = new System.Drawing.Point(18, 159);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(53, 12);
			this.label8.TabIndex = 54;
			this.label8.Text = "对应职员";
			// 
			// txtHEmpID
			// 
			this.txtHEmpID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtHEmpID.Location = new System.Drawing.Point(78, 157);
			this.txtHEmpID.Name = "txtHEmpID";
			this.txtHEmpID.Size = new System.Drawing.Size(145, 21);
			this.txtHEmpID.TabIndex = 55;
			this.txtHEmpID.Tag = "0";
			this.txtHEmpID.TextChanged += new System.EventHandler(this.txtHEmpID_TextChanged);
			// 
			// cmdPassWord
			// 
			this.cmdPassWord.Location = new System.Drawing.Point(231, 103);
			this.cmdPassWord.Name = "cmdPassWord";
			this.cmdPassWord.Size = new System.Drawing.Size(77, 21);
			this.cmdPassWord.TabIndex = 53;
			this.cmdPassWord.Text = "修改密码";
			this.cmdPassWord.UseVisualStyleBackColor = true;
			this.cmdPassWord.Click += new System.EventHandler(this.cmdPassWord_Click);
			// 
			// lblError
			// 
			this.lblError.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblError.ForeColor = System.Drawing.Color.Red;
			this.lblError.Location = new System.Drawing.Point(229, 56);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(120, 72);
			this.lblError.TabIndex = 52;
			this.lblError.Text = "* 错误信息";
			// 
			// txtExplain
			// 
			this.txtExplain.Location = new System.Drawing.Point(78, 130);
			this.txtExplain.Name = "txtExplain";
			this.txtExplain.Size = new System.Drawing.Size(262, 21);
			this.txtExplain.TabIndex = 5;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(18, 133);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(41, 12);
			this.label5.TabIndex = 51;
			this.label5.Text = "说  明";
			// 
			// txtCzyyz
			// 
			this.txtCzyyz.Location = new System.Drawing.Point(78, 103);
			this.txtCzyyz.Name = "txtCzyyz";
			this.txtCzyyz.PasswordChar = '*';
			this.txtCzyyz.Size = new System.Drawing.Size(145, 21);
			this.txtCzyyz.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(18, 106);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 12);
			this.label4.TabIndex = 44;
			this.label4.Text = "验  证";
			// 
			// txtCzymm
			// 
			this.txtCzymm.Location = new System.Drawing.Point(78, 76);
			this.txtCzymm.Name = "txtCzymm";
			this.txtCzymm.PasswordChar = '*';
			this.txtCzymm.Size = new System.Drawing.Size(145, 21);
			this.txtCzymm.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(18, 79);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(41, 12);
			this.label3.TabIndex = 33;
			this.label3.Text = "密  码";
			// 
			// txtCzybm
			// 
			this.txtCzybm.Location = new System.Drawing.Point(78, 22);
			this.txtCzybm.Name = "txtCzybm";
			this.txtCzybm.Size = new System.Drawing.Size(145, 21);
			this.txtCzybm.TabIndex = 1;
			// 
			// txtCzymc
			// 
			this.txtCzymc.Location = new System.Drawing.Point(78, 49);
			this.txtCzymc.Name = "txtCzymc";
			this.txtCzymc.Size = new System.Drawing.Size(145, 21);
			this.txtCzymc.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(18, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 12);
			this.label2.TabIndex = 22;
			this.label2.Text = "用户名";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(18, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 12;
			this.label1.Text = "编  码";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.LbNo);
			this.groupBox2.Controls.Add(this.LbYes);
			this.groupBox2.Controls.Add(this.cmdAllRight);
			this.groupBox2.Controls.Add(this.cmdRight);
			this.groupBox2.Controls.Add(this.cmdAllLeft);
			this.groupBox2.Controls.Add(this.cmdLeft);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Location = new System.Drawing.Point(12, 272);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(355, 162);
			this.groupBox2.TabIndex = 54;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "所属角色";
			// 
			// LbNo
			// 
			this.LbNo.FormattingEnabled = true;
			this.LbNo.ItemHeight = 12;
			this.LbNo.Location = new System.Drawing.Point(211, 30);
			this.LbNo.Name = "LbNo";
			this.LbNo.Size = new System.Drawing.Size(137, 124);
			this.LbNo.TabIndex = 80;
			// 
			// LbYes
			// 
			this.LbYes.FormattingEnabled = true;
			this.LbYes.ItemHeight = 12;
			this.LbYes.Location = new System.Drawing.Point(10, 30);
			this.LbYes.Name = "LbYes";
			this.LbYes.Size = new System.Drawing.Size(137, 124);
			this.LbYes.TabIndex = 79;
			// 
			// cmdAllRight
			// 
			this.cmdAllRight.Location = new System.Drawing.Point(160, 126);
			this.cmdAllRight.Name = "cmdAllRight";
			this.cmdAllRight.Size = new System.Drawing.Size(38, 22);
			this.cmdAllRight.TabIndex = 9;
			this.cmdAllRight.Text = ">>";
			this.cmdAllRight.UseVisualStyleBackColor = true;
			this.cmdAllRight.Click += new System.EventHandler(this.cmdAllRight_Click);
			// 
			// cmdRight
			// 
			this.cmdRight.Location = new System.Drawing.Point(160, 97);
			this.cmdRight.Name = "cmdRight";
			this.cmdRight.Size = new System.Drawing.Size(38, 22);
			this.cmdRight.TabIndex = 8;
			this.cmdRight.Text = ">";
			this.cmdRight.UseVisualStyleBackColor = true;
			this.cmdRight.Click += new System.EventHandler(this.cmdRight_Click);
			// 
			// cmdAllLeft
			// 
			this.cmdAllLeft.Location = new System.Drawing.Point(160, 68);
			this.cmdAllLeft.Name = "cmdAllLeft";
			this.cmdAllLeft.Size = new System.Drawing.Size(38, 22);
			this.cmdAllLeft.TabIndex = 7;
			this.cmdAllLeft.Text = "<<";
			this.cmdAllLeft.UseVisualStyleBackColor = true;
			this.cmdAllLeft.Click += new System.EventHandler(this.cmdAllLeft_Click);
			// 
			// cmdLeft
			// 
			this.cmdLeft.Location = new System.Drawing.Point(160, 39);
			this.cmdLeft.Name = "cmdLeft";
			this.cmdLeft.Size = new System.Drawing.Size(38, 22);
			this.cmdLeft.TabIndex = 6;
			this.cmdLeft.Text = "<";
			this.cmdLeft.UseVisualStyleBackColor = true;
			this.cmdLeft.Click += new System.EventHandler(this.cmdLeft_Click);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(209, 15);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(53, 12);
			this.label7.TabIndex = 77;
			this.label7.Text = "用户不属";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(8, 15);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(53, 12);
			this.label6.TabIndex = 66;
			this.label6.Text = "用户所属";
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(307, 440);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(61, 24);
			this.cmdCancel.TabIndex = 11;
			this.cmdCancel.Text = "取消";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(240, 440);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(61, 24);
			this.cmdOK.TabIndex = 10;
			this.cmdOK.Text = "确定";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdHGroup
			// 
			this.cmdHGroup.BackColor = System.Drawing.Color.Transparent;
			this.cmdHGroup.Image = ((System.Drawing.Image)(resources.GetObject("cmdHGroup.Image")));
			this.cmdHGroup.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			this.cmdHGroup.Location = new System.Drawing.Point(240, 240);
			this.cmdHGroup.Name = "cmdHGroup";
			this.cmdHGroup.Size = new System.Drawing.Size(22, 22);
			this.cmdHGroup.TabIndex = 58;
			this.cmdHGroup.UseVisualStyleBackColor = false;
			this.cmdHGroup.Click += new System.EventHandler(this.cmdHGroup_Click);
			// 
			// txtHGroup
			// 
			this.txtHGroup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtHGroup.Location = new System.Drawing.Point(90, 240);
			this.txtHGroup.Name = "txtHGroup";
			this.txtHGroup.Size = new System.Drawing.Size(145, 21);
			this.txtHGroup.TabIndex = 57;
			this.txtHGroup.Tag = "0";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.Location = new System.Drawing.Point(30, 243);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(53, 12);
			this.label10.TabIndex = 59;
			this.label10.Text = "查找角色";
			// 
			// Xt_UserNew
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(380, 477);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.cmdHGroup);
			this.Controls.Add(this.txtHGroup);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "Xt_UserNew";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新增用户";
			this.Load += new System.EventHandler(this.Xt_UserNew_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

         private System.ComponentModel.IContainer components = null;

        //查询按钮起点
        public int iFindStart = 0;
        //从最后一条查找时
        public bool bFound = false;

		public Xt_UserNew()
		{
			// 
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// InputMode and Czybm are read here, so they must be set before the form loads. Init runs
		/// before Display: on the first load its cmdAllRight call finds LbYes empty and does
		/// nothing, and Display then fills the lists.
		/// </summary>
		private void Xt_UserNew_Load(object sender, System.EventArgs e)
		{
			lblError.Text  ="";
			LbYes.Items.Clear();
			LbNo.Items.Clear();

			Init();
			Display();
		}
        /// <summary>
        /// 显示列表
        /// </summary>
		private void Display()
		{

			// Add mode offers every group as unassigned. Edit mode splits the groups by whether a
			// System_UserGroupInfo row links them to Czybm.
			if (InputMode ==ClsPub.Enum_InputMode.Add) 
			{
				//新增记录，显示全部
				try
				{ 
					SQLHelper.ClsCN  oConn = new SQLHelper.ClsCN();
					DataSet oDataSet = new DataSet();

					oDataSet=oConn.RunProcReturn("select GroupID,GroupName from  System_UserGroup order by GroupName","System_UserGroup",ref ClsPub.sExeReturnInfo);
			
					// RunProcReturn signals failure with a null DataSet and leaves the reason in
					// ClsPub.sExeReturnInfo, which is shown before returning.
					if( oDataSet==null)
					{
						MessageBox.Show("显示失败！原因："+ClsPub.sExeReturnInfo); 
						return; 
					}
		
					for(int i=0;i<=oDataSet.Tables[0].Rows.Count-1;i++)
					{
						// Each entry is built from the trimmed ID and name, e.g. ID 3 and name
						// "Sales" give "3-Sales". Get_Code depends on this shape to recover the ID
						// on save.
						LbNo.Items.Add(oDataSet.Tables[0].Rows[i][0].ToString().Trim()+"-"+oDataSet.Tables[0].Rows[i][1].ToString().Trim());
					}
				}
				catch (Exception Ex)
				{
					MessageBox.Show (Ex.Message, "提示");
				}
			}
			else
			{

				//编辑
				try
				{ 
					SQLHelper.ClsCN  oConn = new SQLHelper.ClsCN();
					DataSet oDataSet = new DataSet();
					DataSet oDataSet1 = new DataSet();

					oDataSet=oConn.RunProcReturn("select GroupID,GroupName from  System_UserGroup where Groupid not IN (select Groupid " + 
						" from  system_UserGroupInfo where userid='" + SqlStr(Czybm) + "')" ,"System_UserGroup",ref ClsPub.sExeReturnInfo);
			
					// If this first query fails, the member query is never run and LbYes stays
					// empty.
					if( oDataSet==null)
					{
						MessageBox.Show("显示失败！原因："+ClsPub.sExeReturnInfo); 
						return; 
					}
		
					if (oDataSet.Tables[0].Rows.Count != 0)
					{
						for(int i=0;i<=oDataSet.Tables[0].Rows.Count-1;i++)
						{
							LbNo.Items.Add(oDataSet.Tables[0].Rows[i][0].ToString().Trim()+"-"+oDataSet.Tables[0].Rows[i][1].ToString().Trim());
						}
					}

					oDataSet1=oConn.RunProcReturn("select GroupID,GroupName from  System_UserGroup where Groupid IN (" + 
						"select Groupid " + 
						" from   system_UserGroupInfo where userid='" + SqlStr(Czybm) + "')","System_UserGroup",ref ClsPub.sExeReturnInfo);
			
					if( oDataSet1==null)
					{
						MessageBox.Show("显示失败！原因："+ClsPub.sExeReturnInfo); 
						return; 
					}
		
					if (oDataSet1.Tables[0].Rows.Count != 0)
					{
						for(int i=0;i<=oDataSet1.Tables[0].Rows.Count-1;i++)
						{
							LbYes.Items.Add(oDataSet1.Tables[0].Rows[i][0].ToString().Trim()+"-"+oDataSet1.Tables[0].Rows[i][1].ToString().Trim());
						}
					}
				}
				catch (Exception Ex)
				{
					MessageBox.Show (Ex.Message, "提示");
				}
			}
		}

		private void Init()
		{
			// After a successful add, cmdOK_Click calls Init again. The cmdAllRight click then
			// moves the roles just saved from LbYes back into LbNo, so the form is ready for
			// another user without re-querying.
			if (InputMode ==ClsPub.Enum_InputMode.Add)
			{
				txtCzybm.Text = "";
				txtCzymc.Text = "";
				txtCzymm.Text = "";
				txtCzyyz.Text = "";
				txtExplain.Text = "";
				txtHEmpID.Text = "";
				txtHK3UserID.Text = "";

				cmdAllRight.PerformClick();
			}
			else
			{
				// The code and both password boxes are locked in edit mode; the password is
				// changed only through the Xt_Password dialog.
				txtCzybm.ReadOnly = true;
				txtCzymm.ReadOnly = true;
				txtCzyyz.ReadOnly = true;
				
				ShowData(Czybm);
			}
		}

		private void ShowData(string sCzybm)
		{
			DataSet oDataSet = new DataSet();
            DAL.ClsK3_User_View oK3_User_V = new DAL.ClsK3_User_View();
            DAL.ClsK3_Employee_View oK3_Employee_V = new DAL.ClsK3_Employee_View();
			
			SQLHelper.ClsCN  oConn = new SQLHelper.ClsCN();

			try
			{
				oDataSet=oConn.RunProcReturn("select Czybm,Czymc,Explain,HEmpID,HK3UserID from  Gy_Czygl where Czybm='"+SqlStr(sCzybm)+"'","Gy_Czygl",ref ClsPub.sExeReturnInfo);
			
				if( oDataSet==null)
				{
					MessageBox.Show("显示失败！原因："+ClsPub.sExeReturnInfo); 
					return; 
				}
		
				// When no row matches the code, the fields keep whatever they already held.
				if (oDataSet.Tables[0].Rows.Count != 0)
				{
					txtCzybm.Text = oDataSet.Tables[0].Rows[0]["Czybm"].ToString().Trim();
					txtCzymc.Text = oDataSet.Tables[0].Rows[0]["Czymc"].ToString().Trim();
					// Both boxes get the same placeholder, so Sub_AllowSave's match check passes
					// in edit mode; the update statement never writes the password.
					txtCzymm.Text = "*****";
					txtCzyyz.Text = "*****";
					txtExplain.Text = oDataSet.Tables[0].Rows[0]["Explain"].ToString().Trim();
                    // The stored IDs are turned into display names by the lookup objects, with the
                    // ID kept in Tag; a failed lookup clears the text.
                    if (oK3_Employee_V.GetInfoByID(ClsPub.isLong(oDataSet.Tables[0].Rows[0]["HEmpID"])))
                    {
                        txtHEmpID.Text = ClsPub.isStrNull(oK3_Employee_V.omodel.HName);
                        txtHEmpID.Tag = ClsPub.isLong(oK3_Employee_V.omodel.HItemID);
                    }
                    else
                    {
                        txtHEmpID.Text = "";
                    }

                    if (oK3_User_V.GetInfoByID(ClsPub.isLong(oDataSet.Tables[0].Rows[0]["HK3UserID"])))
                    {
                        txtHK3UserID.Text = ClsPub.isStrNull(oK3_User_V.omodel.HName);
                        txtHK3UserID.Tag = ClsPub.isLong(oK3_User_V.omodel.HItemID);
                    }
                    else
                    {
                        // Clearing this box fires txtHK3UserID_TextChanged, which resets its Tag
                        // to "0".
                        txtHK3UserID.Text = "";
                    }
				}
			}
			catch (Exception Ex)
			{
				MessageBox.Show (Ex.Message, "提示");
			}
		}
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();

		}

		private void cmdLeft_Click(object sender, System.EventArgs e)
		{
			// Only the item at SelectedIndex moves; the count check stops a click with nothing
			// selected.
			if (LbNo.SelectedItems.Count > 0)
			{
				int j=LbNo.SelectedIndex;
				LbYes.Items.Add(LbNo.SelectedItem.ToString());
				LbNo.Items.RemoveAt(j);
			}
		}

		private void cmdAllLeft_Click(object sender, System.EventArgs e)
		{
			if (LbNo.Items.Count > 0)
			{
				// Removing item j shifts the rest down, so j is stepped back to stay at index 0.
				// For [A,B,C] the loop moves A, then B, then C, keeping their order.
				for (int j=0;j<=LbNo.Items.Count-1;j++)
				{
					LbYes.Items.Add(LbNo.Items[j].ToString());
					LbNo.Items.RemoveAt(j);
					j = j -1;
				}
			}
		}

		private void cmdRight_Click(object sender, System.EventArgs e)
		{
			if (LbYes.SelectedItems.Count > 0)
			{
				int j=LbYes.SelectedIndex;
				LbNo.Items.Add(LbYes.SelectedItem.ToString());
				LbYes.Items.RemoveAt(j);
			}
		}

		private void cmdAllRight_Click(object sender, System.EventArgs e)
		{
			if (LbYes.Items.Count > 0)
			{
				// Same index step-back as cmdAllLeft_Click, moving every assigned role back to
				// LbNo.
				for (int j=0;j<=LbYes.Items.Count-1;j++)
				{
					LbNo.Items.Add(LbYes.Items[j].ToString());
					LbYes.Items.RemoveAt(j);
					j = j -1;
				}
			}
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			lblError.Text = "";
			DataSet oDataSet = new DataSet();
			SQLHelper.ClsCN  oConn = new SQLHelper.ClsCN();
	
			// Validation runs before the transaction opens, so a failed check touches no data and
			// leaves its message in lblError.
			if (Sub_AllowSave() == false) return;
			if (InputMode ==ClsPub.Enum_InputMode.Add )
			{
				try
				{
					oConn.BeginTran();
					// Text values pass through SqlStr, the password through ClsPub.StrToPsd, and
					// the two linked IDs come from the text boxes' Tag values via ClsPub.isLong.
					oConn.RunProc("insert into  Gy_Czygl (Czybm,Czymc,Czmm,Explain,HempID,HK3UserID)values ('"+
						SqlStr(txtCzybm.Text) + "','" +
						SqlStr(txtCzymc.Text) + "','" + 
						SqlStr(ClsPub.StrToPsd(txtCzymm.Text)) + "','" +
						SqlStr(txtExplain.Text)+"'," +
						ClsPub.isLong(txtHEmpID.Tag) + "," + 
						ClsPub.isLong(txtHK3UserID.Tag) + ")"
					);
									
					// Reading the row back inside the transaction confirms the insert; with no
					// row, everything is rolled back.
					oDataSet=oConn.RunProcReturn("Select * from  Gy_Czygl where Czybm='"+SqlStr(txtCzybm.Text)+"'","Gy_Czygl");
				
					if( oDataSet==null ||oDataSet.Tables[0].Rows.Count==0)
					{oConn.RollBack(); MessageBox.Show("新增失败！","提示"); return; }

					Czybm=oDataSet.Tables[0].Rows[0]["Czybm"].ToString();

					// Any existing links for this code are deleted first, so the inserted set
					// matches LbYes exactly.
					oConn.RunProc("delete from  System_UserGroupInfo where UserId='" + SqlStr(Czybm)+"'");

					for (int i=0;i<=LbYes.Items.Count-1;i++)
					{
						// Get_Code extracts the GroupID from each "GroupID-GroupName" entry.
						oConn.RunProc("insert into  System_UserGroupInfo (GroupId,UserId) values (" + 
							ClsPub.isLong(Get_Code(LbYes.Items[i].ToString()))+",'" +
							SqlStr(Czybm)+"')");
					}			
					oConn.Commit();
				}
				catch (Exception Ex)
				{
					oConn.RollBack();
					MessageBox.Show("新增失败！原因：" + Ex.Message, "提示");
					return;
				}

				lblError.Text = "* 新增成功！";
				Init();
			}
			else
			{
				try
				{
					oConn.BeginTran();
					// The update is keyed on the Czybm field set by the caller, not on the
					// read-only text box, and leaves the password column alone.
					oConn.RunProc( "update  Gy_Czygl set Czymc='" + SqlStr(txtCzymc.Text) + "'," + 
						"Explain='" + SqlStr(txtExplain.Text) + "'," +
						"HEmpID=" + ClsPub.isLong(txtHEmpID.Tag) + "," +
						"HK3UserID=" + ClsPub.isLong(txtHK3UserID.Tag) + " " +
						"where Czybm='"+SqlStr(Czybm)+"'");

					// Role links are replaced as a whole: old links are deleted and one row is
					// inserted per LbYes entry, all in the same transaction as the update.
					oConn.RunProc("delete from  System_UserGroupInfo where UserId='" + SqlStr(Czybm) + "'");
					for (int i=0;i<=LbYes.Items.Count-1;i++)
					{
						oConn.RunProc("insert into  System_UserGroupInfo (GroupId,UserId) values (" +
							ClsPub.isLong(Get_Code(LbYes.Items[i].ToString())) + ",'" +
							SqlStr(Czybm) + "')");
					}			
					oConn.Commit();
				}
				catch (Exception Ex)
				{
					oConn.RollBack();
					MessageBox.Show("修改失败！原因：" + Ex.Message, "提示");
					return;
				}
				lblError.Text = "* 修改成功！";
			}
		}

		private bool Sub_AllowSave()
		{
			if (txtCzybm.Text.Trim() == "")
			{
				lblError.Text = "* 编码不能为空！";
				return false;
			}

			if (txtCzymc.Text.Trim() =="")
			{
				lblError.Text = "* 用户名不能为空！";
				return false;
			}
			
			// The confirm box is compared only when a password is typed; a blank password skips
			// the check.
			if (txtCzymm.Text.Trim() != "") 
			{
				if (txtCzymm.Text.Trim() != txtCzyyz.Text.Trim())
				{
					lblError.Text = "* 密码验证错误！";
					return false;
				}
			}
			// Duplicate checks apply only to new users. An existing row with the same code, or
			// with the same user name, blocks the save, and the code check is reported first.
			if (InputMode==ClsPub.Enum_InputMode.Add)
			{
				DataSet oDataSet = new DataSet();
				DataSet oDataSet1 = new DataSet();
				SQLHelper.ClsCN  oConn = new SQLHelper.ClsCN();
	
				oDataSet = oConn.RunProcReturn("select * from  Gy_Czygl where Czybm='" + SqlStr(txtCzybm.Text) + "'","Gy_Czygl");
				oDataSet1 = oConn.RunProcReturn("select * from  Gy_Czygl where Czymc='" + SqlStr(txtCzymc.Text) + "'","Gy_Czygl");
				if (oDataSet == null || oDataSet1 == null)
				{
					MessageBox.Show("新增失败！","提示");
					return false;
				}
				if ( oDataSet .Tables[0].Rows.Count != 0 )
				{
					lblError.Text = "* 编码重复！";						
					return false;			
				}
				if ( oDataSet1 .Tables[0].Rows.Count != 0 )
				{
					lblError.Text = "* 用户名重复！";						
					return false;			
				}
			}

			return true;
		}

		/// <summary>
		/// Splits on every dash and keeps the first part: "12-Admin" gives "12" and "5-A-B" gives
		/// "5", while text with no dash gives "0".
		/// </summary>
		private string Get_Code(string sCode)
		{
			sCode = sCode.Trim () ;

			char ch = System.Convert.ToChar("-");
			string[] sArray = sCode.Split(ch);
			if (sArray.Length >1 ) 
			{
				return sArray[0].Trim ();
			}
			else 
			{
				return "0";
			}
		}

		/// <summary>
		/// Null becomes an empty string and each single quote is doubled, so it's becomes it''s
		/// inside a quoted SQL literal.
		/// </summary>
		private static string SqlStr(string sValue)
		{
			if (sValue == null)
			{
				return "";
			}
			return sValue.Replace("'", "''");
		}

		private void cmdPassWord_Click(object sender, System.EventArgs e)
		{
			Xt_Password frmXtPassword = new Xt_Password();
			// A successful add overwrites Czybm with the new code, so after one the dialog targets
			// that new user.
			frmXtPassword.Czybm = Czybm;
			frmXtPassword.ShowDialog();
		}

		private void cmdHEmpID_Click(object sender, System.EventArgs e)
		{
			ClsBaseSelect_K3.SetTextByEmp_K3(txtHEmpID);
		}

		private void txtHEmpID_TextChanged(object sender, System.EventArgs e)
		{
			ClsPub_BLL.Sub_ClearText(txtHEmpID);
		}

		private void cmdHK3UserID_Click(object sender, System.EventArgs e)
		{
            DAL.ClsK3_User_View oK3_User_V = new DAL.ClsK3_User_View();
            // When RefreshView reports no choice, the text is cleared; if that changes the text,
            // txtHK3UserID_TextChanged sets Tag back to "0".
            if (oK3_User_V.RefreshView())
            {
                txtHK3UserID.Tag = ClsPub.isLong(oK3_User_V.oModel.HItemID);
                txtHK3UserID.Text = ClsPub.isStrNull(oK3_User_V.oModel.HName);
            }
            else
            {
                txtHK3UserID.Text = "";
            }
		}

		private void txtHK3UserID_TextChanged(object sender, System.EventArgs e)
		{
			// Keeps Tag in step with Text: an empty box means no linked K3 user, which is saved as
			// 0.
			if (txtHK3UserID.Text.Trim() == "")
			{
				txtHK3UserID.Tag = "0";
			}
		}

		/// <summary>
		/// Finds the next LbNo entry containing the typed text, starting at iFindStart. Each hit
		/// selects that entry and moves iFindStart just past it. When the scan reaches the end
		/// after a hit, the search restarts once from 0 with bFound cleared, so a second miss shows
		/// the not-found message instead of recursing again. For example, with matches at 1 and 4,
		/// successive clicks select 1, then 4, then 1 again.
		/// </summary>
		private void cmdHGroup_Click(object sender, System.EventArgs e)
		{
			string sGroup;
			string sItem;
			sGroup = txtHGroup.Text.Trim();
			sItem  = "";
			for(int i = this.iFindStart;i<= LbNo.Items.Count - 1;i++)
			{
				sItem=LbNo.Items[i].ToString();
				// An empty search text matches every entry, so each click simply moves to the next
				// item.
				if (sItem.IndexOf(sGroup) != -1) 
				{
					LbNo.SelectedIndex =i;
					this.iFindStart = i+1;
					this.bFound=true;
					return;
				}
			}
			if(this.bFound )
			{
				this.iFindStart=0;
				this.bFound=false;
				cmdHGroup_Click(sender,e);
			}
			else
			MessageBox.Show("未找到！！");
		}
	}
}
