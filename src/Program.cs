/*
 * Starts the app: records the program folder, shows the login dialog, and runs the main form only
 * if login succeeded. FrmMain builds a menu where each item creates a new form through a factory
 * delegate.
 */
using System;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Trailing separators are trimmed because callers append "\\file" to AppPath.
            ClsPub.AppPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
            Application.EnableVisualStyles();
            FrmLogin oLogin = new FrmLogin();
            oLogin.ShowDialog();
            if (oLogin.isOk)
                Application.Run(new FrmMain());
        }
    }

    /// <summary>
    /// 主窗口：菜单里每个画面一项
    /// </summary>
    public class FrmMain : Form
    {
        private MenuStrip mnuMain = new MenuStrip();

        public FrmMain()
        {
            this.Text = "主控台 - " + ClsPub.CurUserName;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.StartPosition = FormStartPosition.CenterScreen;
            //画面：每个一行
            Sub_AddMenu("即时库存", delegate { return new KF_ICInventoryList_K3(); });
            Sub_AddMenu("物料仓库资料", delegate { return new KF_ICInventoryList(); });
            Sub_AddMenu("模具仓位资料", delegate { return new KF_ICInventoryList_Mould_BLL(); });
            Sub_AddMenu("新增角色", delegate { return new Xt_UserGroup { InputMode = ClsPub.Enum_InputMode.Add }; });
            Sub_AddMenu("新增用户", delegate { return new Xt_UserNew { InputMode = ClsPub.Enum_InputMode.Add }; });
            this.MainMenuStrip = mnuMain;
            this.Controls.Add(mnuMain);
        }

        private void Sub_AddMenu(string sText, Func<Form> fnNew)
        {
            // Each click calls the factory again and shows the form modelessly, so repeated clicks
            // open separate windows.
            mnuMain.Items.Add(new ToolStripMenuItem(sText, null, delegate { fnNew().Show(); }));
        }
    }
}
