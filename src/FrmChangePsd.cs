/*
 * Sets a user's password. The two entries must match after trimming; the trimmed text is then
 * converted with ClsPub.StrToPsd and written to Gy_Czygl.Czmm for the row whose sKeyField column
 * equals UserCode. That stored form is what ClsUser.CheckCzymc compares against.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace BLL
{
    /// <summary>
    /// 修改密码：新密码输入两次，保存到 Gy_Czygl.Czmm
    /// </summary>
    public class FrmChangePsd : Form
    {
        /// <summary>
        /// Set this before showing the form: Load puts it in the title, and the update uses it in
        /// its where clause.
        /// </summary>
        public string UserCode;     //用户名（登录窗口输入的）
        /// <summary>
        /// Protected, so a derived form can key the update on another column.
        /// </summary>
        protected string sKeyField = "Czymc";   //UserCode 对应的列
        private TextBox txtNewPsd = new TextBox();
        private TextBox txtNewPsd2 = new TextBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public FrmChangePsd()
        {
            this.Text = "修改密码";
            this.ClientSize = new Size(280, 120);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.Add(new Label { Text = "新 密 码:", Location = new Point(20, 20), AutoSize = true });
            this.Controls.Add(new Label { Text = "确认密码:", Location = new Point(20, 50), AutoSize = true });
            txtNewPsd.Location = new Point(90, 17);
            txtNewPsd2.Location = new Point(90, 47);
            txtNewPsd.Size = txtNewPsd2.Size = new Size(167, 21);
            txtNewPsd.PasswordChar = txtNewPsd2.PasswordChar = '*';
            btnOK.Text = "确定(&O)";
            btnOK.Location = new Point(90, 82);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "取消(&C)";
            btnCancel.Location = new Point(180, 82);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { txtNewPsd, txtNewPsd2, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Load += new EventHandler(FrmChangePsd_Load);
        }

        private void FrmChangePsd_Load(object sender, EventArgs e)
        {
            this.Text = "修改密码 - " + UserCode;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both boxes are trimmed before comparing and saving, so surrounding spaces never
            // become part of the password; two empty boxes pass.
            if (txtNewPsd.Text.Trim() != txtNewPsd2.Text.Trim())
            {
                MessageBox.Show("两次输入的新密码不一致！", "提示");
                txtNewPsd2.SelectAll();
                return;
            }
            string sReturn = "";
            try
            {
                ClsCN oCn = new ClsCN();
                // Success is reported whenever RunProc returns without throwing; the number of
                // changed rows isn't checked here.
                oCn.RunProc("update Gy_Czygl set Czmm='" + SqlStr(ClsPub.StrToPsd(txtNewPsd.Text.Trim())) + "' where " + sKeyField + "='" + SqlStr(UserCode) + "'", ref sReturn);
                MessageBox.Show("密码修改成功！", "提示");
                this.Close();
            }
            catch (Exception)
            {
                // sReturn holds whatever RunProc wrote through ref before it threw.
                MessageBox.Show("密码修改失败！" + sReturn, "提示");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //SQL字符串常量转义
        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }
    }
}
