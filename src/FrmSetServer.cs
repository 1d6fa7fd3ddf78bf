/*
 * Edits the Server, UserName and PassWord keys of the Erp, K3Erp and K32Erp sections of HXErp.ini
 * in the program folder through a 3 by 3 grid of text boxes built in code, one row per section and
 * one column per key. The boxes are loaded when the form is built. Saving writes all nine trimmed
 * values back one key at a time and then closes, while cancelling closes without writing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    /// <summary>
    /// 服务器设置：HXErp.ini 中各连接的服务器、用户名、密码
    /// </summary>
    public class FrmSetServer : Form
    {
        private static readonly string[] sSections = { "Erp", "K3Erp", "K32Erp" };
        private static readonly string[] sKeys = { "Server", "UserName", "PassWord" };
        /// <summary>
        /// Indexed [section, key] in the order of sSections and sKeys.
        /// </summary>
        private TextBox[,] txtValues = new TextBox[3, 3];
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public FrmSetServer()
        {
            string[] sNames = { "帐套数据库", "K3数据库", "附件数据库" };
            string[] sHeads = { "服务器", "用户名", "密码" };
            this.Text = "服务器设置";
            this.ClientSize = new Size(460, 170);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            for (int j = 0; j < 3; j++)
            {
                // Headers use the same x formula, 90 + j * 120, as the box columns below them.
                this.Controls.Add(new Label { Text = sHeads[j], Location = new Point(90 + j * 120, 12), AutoSize = true });
            }
            for (int i = 0; i < 3; i++)
            {
                this.Controls.Add(new Label { Text = sNames[i] + ":", Location = new Point(12, 37 + i * 30), AutoSize = true });
                for (int j = 0; j < 3; j++)
                {
                    TextBox txt = new TextBox();
                    txt.Location = new Point(90 + j * 120, 34 + i * 30);
                    txt.Size = new Size(112, 21);
                    if (j == 2) txt.PasswordChar = '*';
                    string sValue = ClsIni.ReadIni(sSections[i], sKeys[j], ClsPub.AppPath + "/HXErp.ini");
                    // A missing key shows as empty, so the NotFound sentinel text is never
                    // displayed or saved back.
                    txt.Text = sValue == ClsIni.NotFound ? "" : sValue;
                    txtValues[i, j] = txt;
                    this.Controls.Add(txt);
                }
            }
            btnOK.Text = "保存(&S)";
            btnOK.Location = new Point(250, 132);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "取消(&C)";
            btnCancel.Location = new Point(340, 132);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // Each call rereads and rewrites the whole file.
                    if (!ClsIni.WriteIni(sSections[i], sKeys[j], txtValues[i, j].Text.Trim(), ClsPub.AppPath + "/HXErp.ini"))
                    {
                        MessageBox.Show("保存失败！原因：" + ClsPub.sExeReturnInfo, "提示");
                        // Keys written before the failure stay written and the form stays open.
                        return;
                    }
                }
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
