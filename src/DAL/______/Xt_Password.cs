using System;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace BLL
{
    /// <summary>
    /// 修改用户密码：新密码输入两次，以 ClsPub.StrToPsd 的形式保存
    /// </summary>
    public class Xt_Password : System.Windows.Forms.Form
    {
        //需修改密码的用户编码
        public string Czybm;

        private TextBox txtCzymm = new TextBox();
        private TextBox txtCzyyz = new TextBox();
        private Button cmdOK = new Button();
        private Button cmdCancel = new Button();

        public Xt_Password()
        {
            this.Text = "修改密码";
            this.ClientSize = new Size(260, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            Sub_AddRow("新密码", txtCzymm, 15);
            Sub_AddRow("确认密码", txtCzyyz, 45);
            cmdOK.Text = "确定";
            cmdOK.SetBounds(110, 78, 61, 24);
            cmdOK.Click += new EventHandler(cmdOK_Click);
            cmdCancel.Text = "取消";
            cmdCancel.SetBounds(180, 78, 61, 24);
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            this.Controls.Add(cmdOK);
            this.Controls.Add(cmdCancel);
            this.AcceptButton = cmdOK;
            this.CancelButton = cmdCancel;
        }

        private void Sub_AddRow(string sLabel, TextBox txt, int iTop)
        {
            Label lbl = new Label();
            lbl.Text = sLabel;
            lbl.AutoSize = true;
            lbl.Location = new Point(18, iTop + 3);
            txt.PasswordChar = '*';
            txt.SetBounds(80, iTop, 160, 21);
            this.Controls.Add(lbl);
            this.Controls.Add(txt);
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (txtCzymm.Text.Trim() != txtCzyyz.Text.Trim())
            {
                MessageBox.Show("密码验证错误！", "提示");
                return;
            }
            try
            {
                ClsCN oCn = new ClsCN();
                oCn.RunProc("update Gy_Czygl set Czmm='" + SqlStr(ClsPub.StrToPsd(txtCzymm.Text.Trim())) + "' where Czybm='" + SqlStr(Czybm) + "'", ref ClsPub.sExeReturnInfo);
                MessageBox.Show("修改成功！", "提示");
                this.Close();
            }
            catch (Exception)
            {
                MessageBox.Show("修改失败！原因：" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private static string SqlStr(string sValue)
        {
            if (sValue == null)
            {
                return "";
            }
            return sValue.Replace("'", "''");
        }
    }
}
