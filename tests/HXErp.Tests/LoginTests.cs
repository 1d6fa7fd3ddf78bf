/*
 * Tests the login window, the password and server dialogs, the manual update link and a full
 * program start against the shared database. The constructor resets the account, user and remember
 * keys in the temp HXErp.ini before each test. Drive is the core: it calls a blocking show action
 * and, from a 100 ms UI timer, first answers any open message box and records its text. It then
 * runs the given steps one at a time on the newest form, moving on only when a step returns true.
 * Private controls are reached through F by reflection, and label clicks go through Click so that
 * their dialogs open after the step ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLL;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace HXErp.Tests
{
    [Collection("db")]
    public class LoginTests
    {
        /// <summary>
        /// Kept so that tests which change the Erp server can restore the fixture's address.
        /// </summary>
        private readonly DbFixture oDb;
        private readonly List<string> lstMsg = new List<string>();    //消息框的文字

        /// <summary>
        /// Tests below rewrite these keys; resetting them here keeps each test independent of the
        /// order in which tests run.
        /// </summary>
        public LoginTests(DbFixture oDb)
        {
            this.oDb = oDb;
            ClsIni.WriteIni("Erp", "DataBaseNumber", "01-演示帐套", Ini);
            ClsIni.WriteIni("UserInfo", "UserName", "admin", Ini);
            ClsIni.WriteIni("UserInfo", "Remember", "0", Ini);
        }

        private static string Ini
        {
            // AppPath is the fixture's temp directory unless a test moves it.
            get { return ClsPub.AppPath + "/HXErp.ini"; }
        }

        private static T F<T>(object o, string sName)
        {
            // Reads a private instance field; the cast needs T to match the field's value.
            return (T)o.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        //如用户点了标签（放进消息队列：它打开的对话框不挡住下一步）
        private static void Click(Control c)
        {
            // OnClick is protected, so it is called by reflection; BeginInvoke returns at once, so
            // the calling step returns true before any dialog from the handler starts its loop.
            c.BeginInvoke((MethodInvoker)delegate { typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty }); });
        }

        private static T Open<T>() where T : Form
        {
            // Returns the first open form of type T, or null.
            foreach (Form f in Application.OpenForms)
                if (f is T) return (T)f;
            return null;
        }

        //登录窗口的 timer1 已查过服务器
        private static bool Checked(FrmLogin oFrm)
        {
            // Both must hold: the status text has been written and the user list is filled.
            return F<Label>(oFrm, "lblStatus").Text != "" && F<ComboBox>(oFrm, "cmbUser").Items.Count > 0;
        }

        //在窗口的消息循环里依次做 steps（返回 true 才做下一步）；消息框记下文字并按确定
        private void Drive(Action show, params Func<bool>[] steps)
        {
            // i is the index of the next step; it only advances when that step returns true.
            int i = 0;
            // bBusy stops a new step from being queued while the last one is still running, for
            // example while it is blocked in a modal dialog whose loop keeps the timer ticking.
            bool bBusy = false;
            Stopwatch sw = Stopwatch.StartNew();
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Message boxes are handled before the bBusy check, so a box opened inside a
                    // running step is still answered; setting DialogResult closes the modal box,
                    // and one box is handled per tick.
                    if (f.GetType().Name != "MessageBoxForm") continue;
                    lstMsg.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.DialogResult = DialogResult.OK;
                    return;
                }
                // A 60 s limit closes every form, so show() returns and the assert below reports
                // the stuck step.
                if (sw.Elapsed.TotalSeconds > 60)
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                    return;
                }
                if (bBusy || i >= steps.Length || Application.OpenForms.Count == 0) return;
                bBusy = true;
                // Queued on the newest form so the step runs from its message loop rather than
                // inside this tick.
                Application.OpenForms[Application.OpenForms.Count - 1].BeginInvoke((MethodInvoker)delegate
                {
                    if (steps[i]()) i++;
                    bBusy = false;
                });
            };
            t.Start();
            // show blocks until its window closes; the timer is disposed even if show throws.
            try { show(); }
            finally { t.Dispose(); }
            Assert.True(i == steps.Length, "未做完的步骤：" + i + "，消息：" + string.Join("|", lstMsg));
        }

        [Fact]
        public void Start_logs_in_the_seeded_user_and_opens_the_main_window()
        {
            string sApp = ClsPub.AppPath;
            string sBin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
            // The started program reads HXErp.ini from its own directory, which is the current
            // directory set below.
            File.Copy(Ini, sBin + "/HXErp.ini", true);
            string sMenu = null;
            Environment.CurrentDirectory = sBin;
            try
            {
                // Runs the program's entry point in-process as the show action, so Drive ends when
                // that call returns.
                Drive(() => typeof(FrmLogin).Assembly.EntryPoint.Invoke(null, null),
                    () =>
                    {
                        FrmLogin oFrm = Open<FrmLogin>();
                        if (oFrm == null || !Checked(oFrm)) return false;
                        F<TextBox>(oFrm, "txtPsd").Text = "123";
                        F<CheckBox>(oFrm, "chkRemember").Checked = true;
                        // Password 123 with remember checked; the asserts then check the saved ini
                        // keys.
                        F<Button>(oFrm, "btnOK").PerformClick();
                        return true;
                    },
                    () =>
                    {
                        FrmMain oMain = Open<FrmMain>();
                        if (oMain == null) return false;
                        sMenu = oMain.MainMenuStrip.Items[0].Text;
                        oMain.Close();
                        return true;
                    });
                Assert.Empty(lstMsg);
                Assert.Equal("即时库存", sMenu);
                Assert.Equal("admin", ClsPub.CurUserID);
                Assert.Equal("admin", ClsPub.CurUserName);
                Assert.Equal(sBin, ClsPub.AppPath);
                Assert.Equal("01-演示帐套", ClsIni.ReadIni("Erp", "DataBaseNumber", Ini));
                Assert.Equal("admin", ClsIni.ReadIni("UserInfo", "UserName", Ini));
                Assert.Equal("1", ClsIni.ReadIni("UserInfo", "Remember", Ini));
                // The remembered password is stored, but not as the plain text 123.
                Assert.NotEqual("123", ClsIni.ReadIni("UserInfo", "UserPsd", Ini));
            }
            finally
            {
                // Restored so that later tests use the fixture's temp directory again.
                ClsPub.AppPath = sApp;
                Environment.CurrentDirectory = sApp;
            }
        }

        [Fact]
        public void Login_window_fills_server_state_account_user_and_remembered_password()
        {
            // A comma-separated user list; the first entry, 张三, becomes the selected user.
            ClsIni.WriteIni("UserInfo", "UserName", "张三,admin", Ini);
            ClsIni.WriteIni("UserInfo", "Remember", "1", Ini);
            // The saved password comes from FrmLogin's own private ProtectPassword, so the form
            // should show 123 back.
            ClsIni.WriteIni("UserInfo", "UserPsd", (string)typeof(FrmLogin).GetMethod("ProtectPassword", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { "123" }), Ini);
            FrmLogin oFrm = new FrmLogin();
            Drive(() => oFrm.ShowDialog(), () =>
            {
                if (!Checked(oFrm)) return false;
                oFrm.Close();
                return true;
            });
            Assert.Equal("服务器连接成功", F<Label>(oFrm, "lblStatus").Text);
            Assert.Equal("01-演示帐套", F<ComboBox>(oFrm, "cmbAccount").Text);
            Assert.Equal(new object[] { "张三", "admin" }, F<ComboBox>(oFrm, "cmbUser").Items.Cast<object>());
            Assert.Equal("张三", F<ComboBox>(oFrm, "cmbUser").Text);
            Assert.Equal("123", F<TextBox>(oFrm, "txtPsd").Text);
            Assert.True(F<CheckBox>(oFrm, "chkRemember").Checked);
            Assert.Equal("服务器版本:" + ClsPub.VersionNew, F<Label>(oFrm, "lblVersion").Text);
            Assert.Equal("本地版本:" + ClsPub.VersionOld, F<Label>(oFrm, "lblVersion2").Text);
            Assert.Equal("IP:" + ClsPub.IPAddress + " " + ClsPub.ComputerName, F<Label>(oFrm, "lblIPAddress").Text);
        }

        [Fact]
        public void Empty_user_name_and_wrong_password_are_refused()
        {
            FrmLogin oFrm = new FrmLogin();
            Drive(() => oFrm.ShowDialog(),
                () =>
                {
                    if (!Checked(oFrm)) return false;
                    // Drive's timer answers the message box that each click raises, so both texts
                    // are recorded in order within this one step.
                    F<ComboBox>(oFrm, "cmbUser").Text = "";
                    F<Button>(oFrm, "btnOK").PerformClick();
                    F<ComboBox>(oFrm, "cmbUser").Text = "admin";
                    F<TextBox>(oFrm, "txtPsd").Text = "1234";
                    F<Button>(oFrm, "btnOK").PerformClick();
                    // Neither attempt closes the window, and isOk stays false.
                    Assert.True(oFrm.Visible);
                    oFrm.Close();
                    return true;
                });
            Assert.Equal(new[] { "用户名不能为空！", "错误的用户密码！" }, lstMsg);
            Assert.False(oFrm.isOk);
        }

        [Fact]
        public void Server_not_answering_is_shown_and_told()
        {
            // Nothing listens on loopback port 1, so the server check fails; the finally block
            // puts the fixture's server back.
            ClsIni.WriteIni("Erp", "Server", "127.0.0.1,1", Ini);
            FrmLogin oFrm = new FrmLogin();
            try
            {
                Drive(() => oFrm.ShowDialog(), () =>
                {
                    if (!Checked(oFrm)) return false;
                    oFrm.Close();
                    return true;
                });
            }
            finally
            {
                ClsIni.WriteIni("Erp", "Server", oDb.Server, Ini);
            }
            Assert.Equal("服务器连接失败", F<Label>(oFrm, "lblStatus").Text);
            Assert.Equal(new[] { "数据库测试失败,请在高级选项里设置正确的服务器信息！" }, lstMsg);
        }

        [Fact]
        public void Change_password_is_taken_by_the_next_login()
        {
            FrmLogin oFrm = new FrmLogin();
            string sUserCode = null;
            try
            {
                Drive(() => oFrm.ShowDialog(),
                    () =>
                    {
                        if (!Checked(oFrm)) return false;
                        // The password is typed before the dialog opens; FrmChangePsd then reports
                        // admin as its UserCode.
                        F<TextBox>(oFrm, "txtPsd").Text = "123";
                        Click(F<Label>(oFrm, "lblChangePsd"));
                        return true;
                    },
                    () =>
                    {
                        FrmChangePsd oChange = Open<FrmChangePsd>();
                        if (oChange == null) return false;
                        sUserCode = oChange.UserCode;
                        F<TextBox>(oChange, "txtNewPsd").Text = "456";
                        F<TextBox>(oChange, "txtNewPsd2").Text = "456";
                        F<Button>(oChange, "btnOK").PerformClick();
                        return true;
                    },
                    () =>
                    {
                        // Waits for the change dialog to close, then logs in first with the old
                        // 123, which is refused, and then with 456, which is accepted.
                        if (Open<FrmChangePsd>() != null) return false;
                        F<Button>(oFrm, "btnOK").PerformClick();
                        F<TextBox>(oFrm, "txtPsd").Text = "456";
                        F<Button>(oFrm, "btnOK").PerformClick();
                        return true;
                    });
                Assert.Equal("admin", sUserCode);
                Assert.Equal(new[] { "密码修改成功！", "错误的用户密码！" }, lstMsg);
                Assert.True(oFrm.isOk);
            }
            finally
            {
                // Puts admin's stored password back to the StrToPsd form of 123 for the other
                // tests.
                new ClsCN().RunProc("update Gy_Czygl set Czmm='" + ClsPub.StrToPsd("123") + "' where Czybm='admin'");
            }
        }

        [Fact]
        public void Change_password_when_the_user_check_fails_is_told()
        {
            FrmLogin oFrm = new FrmLogin();
            try
            {
                Drive(() => oFrm.ShowDialog(),
                    () =>
                    {
                        if (!Checked(oFrm)) return false;
                        // Pointing Erp at a missing database after the check makes the user check
                        // behind lblChangePsd fail; the finally block restores HXErp.
                        ClsIni.WriteIni("Erp", "DataBase", "无此库", Ini);
                        Click(F<Label>(oFrm, "lblChangePsd"));
                        return true;
                    },
                    () =>
                    {
                        // Waits until the message box has been answered.
                        if (lstMsg.Count == 0) return false;
                        oFrm.Close();
                        return true;
                    });
            }
            finally
            {
                ClsIni.WriteIni("Erp", "DataBase", "HXErp", Ini);
            }
            Assert.Equal(new[] { "选择的帐套不存在！" }, lstMsg);
            Assert.Null(Open<FrmChangePsd>());
        }

        [Fact]
        public void Set_server_saves_the_connections_and_the_server_is_checked_again()
        {
            FrmLogin oFrm = new FrmLogin();
            string sShown = null;
            try
            {
                Drive(() => oFrm.ShowDialog(),
                    () =>
                    {
                        if (!Checked(oFrm)) return false;
                        // Cleared so the third step can tell when the server has been checked
                        // again.
                        F<Label>(oFrm, "lblStatus").Text = "";
                        Click(F<Label>(oFrm, "lblSetServer"));
                        return true;
                    },
                    () =>
                    {
                        FrmSetServer oSet = Open<FrmSetServer>();
                        if (oSet == null) return false;
                        TextBox[,] txtValues = F<TextBox[,]>(oSet, "txtValues");
                        // Going by the asserts, row 0 column 0 holds the server, rows 1 and 2 show
                        // user and password sa, and row 2 column 1 is the K32Erp user name.
                        sShown = txtValues[0, 0].Text + ";" + txtValues[1, 1].Text + ";" + txtValues[2, 2].Text;
                        txtValues[2, 1].Text = "sa_x";
                        F<Button>(oSet, "btnOK").PerformClick();
                        return true;
                    },
                    () =>
                    {
                        if (F<Label>(oFrm, "lblStatus").Text == "") return false;
                        oFrm.Close();
                        return true;
                    });
                Assert.Equal(oDb.Server + ";sa;sa", sShown);
                Assert.Equal("服务器连接成功", F<Label>(oFrm, "lblStatus").Text);
                // Only the edited field changes; the Erp server stays the fixture's.
                Assert.Equal("sa_x", ClsIni.ReadIni("K32Erp", "UserName", Ini));
                Assert.Equal(oDb.Server, ClsIni.ReadIni("Erp", "Server", Ini));
            }
            finally
            {
                ClsIni.WriteIni("K32Erp", "UserName", "sa", Ini);
            }
        }

        [Fact]
        public void Manual_update_starts_HX_Update_and_the_program_exits()
        {
            // HX_Update.exe is copied into AppPath, which is the path the test then looks for in
            // process command lines.
            File.Copy(AppDomain.CurrentDomain.BaseDirectory + "/HX_Update.exe", ClsPub.AppPath + "/HX_Update.exe", true);
            FrmLogin oFrm = new FrmLogin();
            Drive(() => oFrm.ShowDialog(), () =>
            {
                if (!Checked(oFrm)) return false;
                // label4 asks for confirmation; Drive's OK answer leads to the update process
                // starting and the login form being hidden.
                Click(F<Label>(oFrm, "label4"));
                return true;
            });
            Assert.Equal(new[] { "确定要手动更新程序吗？本程序将自动关闭！" }, lstMsg);
            Assert.False(oFrm.Visible);
            int iPid = 0;
            // Scans /proc/<pid>/cmdline for up to 50 rounds of 100 ms; the catch skips processes
            // that end or cannot be read in the meantime.
            for (int i = 0; i < 50 && iPid == 0; i++)
            {
                foreach (string sDir in Directory.GetDirectories("/proc"))
                {
                    try
                    {
                        if (File.ReadAllText(sDir + "/cmdline").Contains(ClsPub.AppPath + "/HX_Update.exe")) iPid = int.Parse(Path.GetFileName(sDir));
                    }
                    catch (Exception) { }
                }
                System.Threading.Thread.Sleep(100);
            }
            Assert.NotEqual(0, iPid);
            // The started process is killed so that it does not outlive the test.
            Process.GetProcessById(iPid).Kill();
        }
    }
}
