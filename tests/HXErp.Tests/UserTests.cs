/*
 * Tests that drive the user-role editor, the user editor, the password dialog and two
 * grid-settings forms as live WinForms windows, each against the shared database. Each test
 * inserts its fixture rows with raw SQL through the `oCn` helper, then opens a form without
 * blocking. It reaches the form's private controls by reflection, types into them and clicks
 * buttons, and checks both the error label and the saved rows. Modal dialogs would block
 * `PerformClick`, so `Answer` must be armed before the click. Its UI timer then answers each
 * dialog that appears, in order. The constructor sets the current user to "admin", and the grid
 * test later filters saved rows by that user name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BLL;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace HXErp.Tests
{
    /// <summary>
    /// 新增角色、新增用户、修改密码、两个网格设置窗体
    /// </summary>
    [Collection("db")]
    public class UserTests
    {
        /// <summary>
        /// One helper serves both the fixture inserts and the verification queries in `Rows`, so
        /// every test reads back through the same database access it wrote with.
        /// </summary>
        private readonly ClsCN oCn = new ClsCN();

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts as "admin". The grid
        /// test relies on this when it looks up rows saved with HUserName='admin'.
        /// </summary>
        public UserTests()
        {
            ClsPub.CurUserName = "admin";
        }

        /// <summary>
        /// Designer controls are usually private fields, so the lookup includes non-public members.
        /// A misspelled name makes `GetField` return null, and the test fails with a
        /// NullReferenceException rather than an assertion. A wrong T fails the cast.
        /// </summary>
        private static T Ctl<T>(object f, string sName)
        {
            return (T)f.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(f);
        }

        /// <summary>
        /// Waits for background work such as the grid forms filling their rows. It gives up after
        /// 100 rounds of about 20 ms, roughly two seconds, and returns quietly, so a timeout
        /// surfaces as the next assertion failing.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Shows the form without blocking, then runs five message-loop passes so its Load and
        /// Shown handlers finish before the test reads any controls.
        /// </summary>
        private static Form Open(Form f)
        {
            f.Show();
            for (int i = 0; i < 5; i++) Application.DoEvents();
            return f;
        }

        /// <summary>
        /// Returns only the first table of the result; "T" is just the name given to the filled
        /// table.
        /// </summary>
        private DataTable Rows(string sSql)
        {
            return oCn.RunProcReturn(sSql, "T").Tables[0];
        }

        //依次答复接下来出现在最上面的模态窗口（消息框或对话框）；消息框的内容记入 sTexts
        private static void Answer(List<string> sTexts, params Action<Form>[] acts)
        {
            // One action per expected dialog, consumed strictly in the order the dialogs appear.
            Queue<Action<Form>> q = new Queue<Action<Form>>(acts);
            // Remembers the dialog already answered, so later ticks that fire before it closes do
            // not hand it a second action.
            Form last = null;
            // A WinForms timer ticks on the UI thread even while a dialog's own modal loop runs.
            // That is what lets it act while the test thread is stuck inside `PerformClick`.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += delegate
            {
                Form top = null;
                // If several modal forms are visible, the last one in `OpenForms` is taken as the
                // top one.
                foreach (Form f in Application.OpenForms) if (f.Modal && f.Visible) top = f;
                // Once a dialog closes and the form underneath comes back on top, it counts as new
                // again. The password test uses this to answer the same password dialog twice.
                if (top == null || top == last) return;
                last = top;
                // Only message-box forms are expected to carry this private text field. Other
                // dialogs, such as pickers, add nothing to sTexts.
                FieldInfo fi = top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (fi != null) sTexts.Add((string)fi.GetValue(top));
                Action<Form> act = q.Dequeue();
                // The timer stops as soon as the last action is handed out, so `Dequeue` is never
                // reached with an empty queue. Any further dialogs are left unanswered.
                if (q.Count == 0) t.Stop();
                // Posts the action to run after this tick returns. This keeps the tick handler
                // from being held open when the action itself opens another modal window, such as
                // a message box.
                top.BeginInvoke((MethodInvoker)delegate { act(top); });
            };
            t.Start();
        }

        private static void Close(Form f)
        {
            f.Close();
        }

        /// <summary>
        /// Depth-first walk of the control tree, listing each parent before its children, so
        /// controls nested in panels are found too.
        /// </summary>
        private static List<Control> All(Control p)
        {
            List<Control> l = new List<Control>();
            foreach (Control c in p.Controls)
            {
                l.Add(c);
                l.AddRange(All(c));
            }
            return l;
        }

        /// <summary>
        /// `Find` returns the first button captioned 确定. If there is none, the cast of null
        /// succeeds and `PerformClick` throws.
        /// </summary>
        private static void ClickOK(Form f)
        {
            ((Button)All(f).Find(c => c is Button && c.Text == "确定")).PerformClick();
        }

        //选择窗口：选中名称为 sName 的行后确定
        private static Action<Form> PickRow(string sName)
        {
            // Runs against the picker dialog. It moves the current cell to the row whose HName
            // matches. If several rows match, the last one wins; if none does, OK confirms
            // whatever row was current.
            return p =>
            {
                DataGridView g = (DataGridView)All(p).Find(c => c is DataGridView);
                foreach (DataGridViewRow r in g.Rows)
                {
                    if (ClsPub.isStrNull(r.Cells["HName"].Value) == sName) g.CurrentCell = r.Cells["HNumber"];
                }
                ClickOK(p);
            };
        }

        /// <summary>
        /// Selects the last item that starts with the prefix. The callers include the trailing "-"
        /// so that, for example, "g1-" cannot match "g10-…".
        /// </summary>
        private static void Pick(ListBox lb, string sStart)
        {
            for (int i = 0; i < lb.Items.Count; i++)
            {
                if (lb.Items[i].ToString().StartsWith(sStart)) lb.SelectedIndex = i;
            }
        }

        /// <summary>
        /// Moves g1 and g2 into the role's list, then moves g2 back out. The join must therefore
        /// return exactly one member row, g1, along with the chosen level.
        /// </summary>
        [Fact]
        public void New_role_is_saved_with_the_users_moved_into_it()
        {
            oCn.RunProc("insert into Gy_Czygl (Czybm,Czymc,Czmm) values ('g1','甲','')");
            oCn.RunProc("insert into Gy_Czygl (Czybm,Czymc,Czmm) values ('g2','乙','')");
            Xt_UserGroup f = (Xt_UserGroup)Open(new Xt_UserGroup { InputMode = ClsPub.Enum_InputMode.Add });
            ListBox LbNo = Ctl<ListBox>(f, "LbNo"), LbYes = Ctl<ListBox>(f, "LbYes");
            Assert.Contains("g1-甲", LbNo.Items.Cast());
            Ctl<TextBox>(f, "txtGroup").Text = "仓管组";
            Ctl<ComboBox>(f, "cmbHLev").Text = "5员级";
            Pick(LbNo, "g1-");
            Ctl<Button>(f, "cmdLeft").PerformClick();
            Pick(LbNo, "g2-");
            Ctl<Button>(f, "cmdLeft").PerformClick();
            Pick(LbYes, "g2-");
            Ctl<Button>(f, "cmdRight").PerformClick();
            Ctl<Button>(f, "cmdOK").PerformClick();
            Assert.Equal("* 新增成功！", Ctl<Label>(f, "lblError").Text);
            f.Close();
            DataTable t = Rows("select g.HLev,i.UserId from System_UserGroup g join System_UserGroupInfo i on i.GroupId=g.GroupID where g.GroupName='仓管组'");
            Assert.Equal(1, t.Rows.Count);
            Assert.Equal("g1", t.Rows[0]["UserId"]);
            Assert.Equal("5员级", t.Rows[0]["HLev"]);
        }

        /// <summary>
        /// Checks the empty-name message first, then the duplicate message. The final count of 1
        /// shows that neither failed save inserted a second row.
        /// </summary>
        [Fact]
        public void Role_needs_a_name_that_is_not_taken()
        {
            oCn.RunProc("insert into System_UserGroup (GroupName,HLev,Explain) values ('已有组','','')");
            Xt_UserGroup f = (Xt_UserGroup)Open(new Xt_UserGroup { InputMode = ClsPub.Enum_InputMode.Add });
            Ctl<Button>(f, "cmdOK").PerformClick();
            Assert.Equal("* 组名不能为空！", Ctl<Label>(f, "lblError").Text);
            Ctl<TextBox>(f, "txtGroup").Text = "已有组";
            Ctl<Button>(f, "cmdOK").PerformClick();
            Assert.Equal("* 组名重复！", Ctl<Label>(f, "lblError").Text);
            f.Close();
            Assert.Equal(1, Rows("select * from System_UserGroup where GroupName='已有组'").Rows.Count);
        }

        [Fact]
        public void Existing_role_shows_its_members_and_saves_changes()
        {
            oCn.RunProc("insert into Gy_Czygl (Czybm,Czymc,Czmm) values ('e1','丙','')");
            oCn.RunProc("insert into System_UserGroup (GroupName,HLev,Explain) values ('旧组','4主管级','说明')");
            long lID = ClsPub.isLong(Rows("select GroupID from System_UserGroup where GroupName='旧组'").Rows[0][0]);
            oCn.RunProc("insert into System_UserGroupInfo (GroupId,UserId) values (" + lID + ",'e1')");
            // HGroupID is set before `Open` because the form's load is what reads the existing
            // role into the controls.
            Xt_UserGroup f = new Xt_UserGroup { InputMode = ClsPub.Enum_InputMode.Update };
            f.HGroupID = lID;
            Open(f);
            Assert.Equal("旧组", Ctl<TextBox>(f, "txtGroup").Text);
            Assert.Equal("4主管级", Ctl<ComboBox>(f, "cmbHLev").Text);
            Assert.Equal(new[] { "e1-丙" }, Ctl<ListBox>(f, "LbYes").Items.Cast());
            Assert.DoesNotContain("e1-丙", Ctl<ListBox>(f, "LbNo").Items.Cast());
            Ctl<TextBox>(f, "txtGroup").Text = "新组";
            // Moving every member out must leave zero membership rows after the update, not just
            // fewer.
            Ctl<Button>(f, "cmdAllRight").PerformClick();
            Ctl<Button>(f, "cmdOK").PerformClick();
            Assert.Equal("* 修改成功！", Ctl<Label>(f, "lblError").Text);
            f.Close();
            Assert.Equal("新组", Rows("select GroupName from System_UserGroup where GroupID=" + lID).Rows[0][0]);
            Assert.Equal(0, Rows("select * from System_UserGroupInfo where GroupId=" + lID).Rows.Count);
        }

        [Fact]
        public void Role_or_user_edit_that_fails_keeps_the_old_members()
        {
            oCn.RunProc("insert into Gy_Czygl (Czybm,Czymc,Czmm) values ('f1','丁','')");
            oCn.RunProc("insert into Gy_Czygl (Czybm,Czymc,Czmm) values ('f2','戊','')");
            oCn.RunProc("insert into System_UserGroup (GroupName,HLev,Explain) values ('失败组','','')");
            oCn.RunProc("insert into System_UserGroup (GroupName,HLev,Explain) values ('戊组','','')");
            long lID = ClsPub.isLong(Rows("select GroupID from System_UserGroup where GroupName='失败组'").Rows[0][0]);
            long lID2 = ClsPub.isLong(Rows("select GroupID from System_UserGroup where GroupName='戊组'").Rows[0][0]);
            oCn.RunProc("insert into System_UserGroupInfo (GroupId,UserId) values (" + lID + ",'f1')");
            oCn.RunProc("insert into System_UserGroupInfo (GroupId,UserId) values (" + lID2 + ",'f2')");
            //服务器拒绝 f2 进第二个角色：成员的插入失败
            oCn.RunProc("create unique index ix_f2 on System_UserGroupInfo (UserId) where UserId='f2'");
            List<string> sTexts = new List<string>();
            // The index is dropped in `finally` so a failing assertion cannot leave it behind for
            // later tests.
            try
            {
                Xt_UserGroup f = (Xt_UserGroup)Open(new Xt_UserGroup { InputMode = ClsPub.Enum_InputMode.Update, HGroupID = lID });
                Ctl<TextBox>(f, "txtGroup").Text = "失败组改";
                Pick(Ctl<ListBox>(f, "LbNo"), "f2-");
                Ctl<Button>(f, "cmdLeft").PerformClick();
                // Closes the failure message box. Both saves below are expected to report through
                // a message box while the error label stays empty.
                Answer(sTexts, Close);
                Ctl<Button>(f, "cmdOK").PerformClick();
                Assert.Equal("", Ctl<Label>(f, "lblError").Text);
                f.Close();
                Xt_UserNew u = (Xt_UserNew)Open(new Xt_UserNew { InputMode = ClsPub.Enum_InputMode.Update, Czybm = "f2" });
                // The user form's role lists show "GroupID-name", so the prefix is the role's ID
                // followed by "-".
                Pick(Ctl<ListBox>(u, "LbNo"), lID + "-");
                Ctl<Button>(u, "cmdLeft").PerformClick();
                Answer(sTexts, Close);
                Ctl<Button>(u, "cmdOK").PerformClick();
                Assert.Equal("", Ctl<Label>(u, "lblError").Text);
                u.Close();
            }
            finally
            {
                oCn.RunProc("drop index ix_f2");
            }
            // One message per failed save. The later asserts expect the role's old name and its
            // member f1 to survive, and f2 to stay only in 戊组. The rename and the membership
            // change are thus expected to fail together.
            Assert.Equal(2, sTexts.Count);
            Assert.StartsWith("修改失败！", sTexts[0]);
            Assert.Equal("失败组", Rows("select GroupName from System_UserGroup where GroupID=" + lID).Rows[0][0]);
            Assert.Equal("f1", Rows("select UserId from System_UserGroupInfo where GroupId=" + lID).Rows[0][0]);
            Assert.Equal(lID2, ClsPub.isLong(Rows("select GroupId from System_UserGroupInfo where UserId='f2'").Rows[0][0]));
        }

        [Fact]
        public void New_user_is_saved_with_password_employee_K3_user_and_roles()
        {
            oCn.RunProc("insert into K3_Employee (HItemID,HNumber,HName) values (501,'E501','张三')");
            oCn.RunProc("insert into K3_User (HItemID,HNumber,HName) values (601,'U601','k3张三')");
            oCn.RunProc("insert into System_UserGroup (GroupName,HLev,Explain) values ('查找A组','','')");
            oCn.RunProc("insert into System_UserGroup (GroupName,HLev,Explain) values ('查找B组','','')");
            Xt_UserNew f = (Xt_UserNew)Open(new Xt_UserNew { InputMode = ClsPub.Enum_InputMode.Add });
            Ctl<TextBox>(f, "txtCzybm").Text = "n1";
            Ctl<TextBox>(f, "txtCzymc").Text = "张三";
            Ctl<TextBox>(f, "txtCzymm").Text = "pw1";
            Ctl<TextBox>(f, "txtCzyyz").Text = "pw1";
            List<string> sTexts = new List<string>();
            // Each picker dialog is answered by choosing the named row. The text boxes then show
            // the names, while the saved row holds the IDs 501 and 601.
            Answer(sTexts, PickRow("张三"));
            Ctl<Button>(f, "cmdHEmpID").PerformClick();
            Answer(sTexts, PickRow("k3张三"));
            Ctl<Button>(f, "cmdHK3UserID").PerformClick();
            Assert.Equal("张三", Ctl<TextBox>(f, "txtHEmpID").Text);
            Assert.Equal("k3张三", Ctl<TextBox>(f, "txtHK3UserID").Text);
            //查找：第二次找下一个含该文字的角色
            ListBox LbNo = Ctl<ListBox>(f, "LbNo");
            Ctl<TextBox>(f, "txtHGroup").Text = "查找";
            // A second search with the same text moves on to the next matching role. Only 查找B组 is
            // then moved in, so it is the single role saved for n1.
            Ctl<Button>(f, "cmdHGroup").PerformClick();
            Assert.EndsWith("-查找A组", LbNo.SelectedItem.ToString());
            Ctl<Button>(f, "cmdHGroup").PerformClick();
            Assert.EndsWith("-查找B组", LbNo.SelectedItem.ToString());
            Ctl<Button>(f, "cmdLeft").PerformClick();
            Ctl<Button>(f, "cmdOK").PerformClick();
            Assert.Equal("* 新增成功！", Ctl<Label>(f, "lblError").Text);
            // A successful add is expected to clear the code box, ready for the next user.
            Assert.Equal("", Ctl<TextBox>(f, "txtCzybm").Text);
            f.Close();
            DataRow r = Rows("select * from Gy_Czygl where Czybm='n1'").Rows[0];
            // The password is expected to be stored as `StrToPsd` of the typed text, not as plain
            // text.
            Assert.Equal(ClsPub.StrToPsd("pw1"), r["Czmm"]);
            Assert.Equal(501L, ClsPub.isLong(r["HEmpID"]));
            Assert.Equal(601L, ClsPub.isLong(r["HK3UserID"]));
            Assert.Equal("查找B组", Rows("select g.GroupName from System_UserGroupInfo i join System_UserGroup g on g.GroupID=i.GroupId where i.UserId='n1'").Rows[0][0]);
        }

        [Fact]
        public void User_save_checks_code_name_password_and_duplicates()
        {
            oCn.RunProc("insert into Gy_Czygl (Czybm,Czymc,Czmm) values ('c1','重名','')");
            Xt_UserNew f = (Xt_UserNew)Open(new Xt_UserNew { InputMode = ClsPub.Enum_InputMode.Add });
            // Columns are code, name, password, confirmation and the expected message. Each row
            // breaks exactly one check. In the last row both passwords are empty and equal, so the
            // password check passes and the duplicate-name check is the one that fires.
            string[,] cases =
            {
                { "", "某", "1", "1", "* 编码不能为空！" },
                { "c2", "", "1", "1", "* 用户名不能为空！" },
                { "c2", "某", "1", "2", "* 密码验证错误！" },
                { "c1", "某", "1", "1", "* 编码重复！" },
                { "c2", "重名", "", "", "* 用户名重复！" },
            };
            for (int i = 0; i < cases.GetLength(0); i++)
            {
                Ctl<TextBox>(f, "txtCzybm").Text = cases[i, 0];
                Ctl<TextBox>(f, "txtCzymc").Text = cases[i, 1];
                Ctl<TextBox>(f, "txtCzymm").Text = cases[i, 2];
                Ctl<TextBox>(f, "txtCzyyz").Text = cases[i, 3];
                Ctl<Button>(f, "cmdOK").PerformClick();
                Assert.Equal(cases[i, 4], Ctl<Label>(f, "lblError").Text);
            }
            f.Close();
            // None of the five attempts may have saved c2.
            Assert.Equal(0, Rows("select * from Gy_Czygl where Czybm='c2'").Rows.Count);
        }

        [Fact]
        public void Existing_user_shows_names_and_roles_saves_changes_and_password()
        {
            oCn.RunProc("insert into K3_Employee (HItemID,HNumber,HName) values (502,'E502','李四')");
            oCn.RunProc("insert into K3_User (HItemID,HNumber,HName) values (602,'U602','k3李四')");
            oCn.RunProc("insert into Gy_Czygl (Czybm,Czymc,Czmm,Explain,HEmpID,HK3UserID) values ('m1','李四','old','说明',502,602)");
            oCn.RunProc("insert into System_UserGroup (GroupName,HLev,Explain) values ('李四组','','')");
            long lID = ClsPub.isLong(Rows("select GroupID from System_UserGroup where GroupName='李四组'").Rows[0][0]);
            oCn.RunProc("insert into System_UserGroupInfo (GroupId,UserId) values (" + lID + ",'m1')");
            Xt_UserNew f = (Xt_UserNew)Open(new Xt_UserNew { InputMode = ClsPub.Enum_InputMode.Update, Czybm = "m1" });
            // In update mode the code is the key, so its box is expected to be read-only.
            Assert.True(Ctl<TextBox>(f, "txtCzybm").ReadOnly);
            Assert.Equal("李四", Ctl<TextBox>(f, "txtCzymc").Text);
            Assert.Equal("李四", Ctl<TextBox>(f, "txtHEmpID").Text);
            Assert.Equal("k3李四", Ctl<TextBox>(f, "txtHK3UserID").Text);
            Assert.Equal(new[] { lID + "-李四组" }, Ctl<ListBox>(f, "LbYes").Items.Cast());
            Ctl<TextBox>(f, "txtCzymc").Text = "李四改";
            // Clearing the K3 user text is expected to save 0 in HK3UserID. Czmm stays "old"
            // because an ordinary save does not touch the password.
            Ctl<TextBox>(f, "txtHK3UserID").Text = "";
            Ctl<Button>(f, "cmdAllRight").PerformClick();
            Ctl<Button>(f, "cmdOK").PerformClick();
            Assert.Equal("* 修改成功！", Ctl<Label>(f, "lblError").Text);
            DataRow r = Rows("select * from Gy_Czygl where Czybm='m1'").Rows[0];
            Assert.Equal("李四改", r["Czymc"]);
            Assert.Equal(0L, ClsPub.isLong(r["HK3UserID"]));
            Assert.Equal("old", r["Czmm"]);
            Assert.Equal(0, Rows("select * from System_UserGroupInfo where UserId='m1'").Rows.Count);
            //修改密码：两次不同时不存，相同时以 StrToPsd 存
            List<string> sTexts = new List<string>();
            // Four answers in order. First, mismatched passwords in the password dialog; second,
            // closing the "不一致" message. The password dialog is then on top again and receives the
            // matching pair, and the last action closes the success message.
            Answer(sTexts, p => NewPassword(p, "new1", "new2"), Close, p => NewPassword(p, "new1", "new1"), Close);
            Ctl<Button>(f, "cmdPassWord").PerformClick();
            f.Close();
            Assert.Equal(new[] { "两次输入的新密码不一致！", "密码修改成功！" }, sTexts);
            Assert.Equal(ClsPub.StrToPsd("new1"), Rows("select Czmm from Gy_Czygl where Czybm='m1'").Rows[0][0]);
        }

        /// <summary>
        /// Fills the two new-password boxes of `FrmChangePsd` through its private fields and
        /// presses its OK button.
        /// </summary>
        private static void NewPassword(Form p, string sPsd, string sPsd2)
        {
            Func<string, object> fld = sName => typeof(FrmChangePsd).GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(p);
            ((TextBox)fld("txtNewPsd")).Text = sPsd;
            ((TextBox)fld("txtNewPsd2")).Text = sPsd2;
            ((Button)fld("btnOK")).PerformClick();
        }

        /// <summary>
        /// Builds a stand-alone grid whose first column is HItemID. The settings forms are expected
        /// to list only the other three columns.
        /// </summary>
        private static DataGridView Grid()
        {
            DataGridView g = new DataGridView { Name = "grdMain" };
            foreach (string s in new[] { "HItemID", "物料代码", "数量", "单价" }) g.Columns.Add(s, s);
            return g;
        }

        /// <summary>
        /// One string per settings row: the column caption, the hidden flag written as 0 or 1, and
        /// the alignment text.
        /// </summary>
        private static string[] Layout(DataGridView grdMain)
        {
            List<string> l = new List<string>();
            foreach (DataGridViewRow r in grdMain.Rows) l.Add(r.Cells[1].Value + "|" + ClsPub.BoolToString(ClsPub.isBool(r.Cells[2].Value)) + "|" + r.Cells[3].Value);
            return l.ToArray();
        }

        [Fact]
        public void Grid_settings_list_the_columns_and_save_hide_and_alignment()
        {
            Gy_GridView_Hide f = (Gy_GridView_Hide)Open(new Gy_GridView_Hide { oGrd = Grid(), KeyItem = "网格测试" });
            DataGridView grdMain = Ctl<DataGridView>(f, "grdMain");
            Pump(() => grdMain.RowCount > 0);
            Assert.Equal(new[] { "物料代码|0|左对齐", "数量|0|左对齐", "单价|0|左对齐" }, Layout(grdMain));
            // The hidden-flag column must stay editable, because the test ticks and unticks it
            // directly.
            Assert.False(grdMain.Rows[0].Cells[2].ReadOnly);
            Ctl<ToolStripButton>(f, "xz").PerformClick();
            grdMain.Rows[0].Cells[2].Value = false;
            grdMain.Rows[2].Cells[3].Value = "右对齐";
            Ctl<TextBox>(f, "txtHFixCols").Text = "2";
            // `xz` marks every column hidden, then column 1 is unticked and column 3 set to right.
            // This gives the entries "1|0|L", "2|1|L" and "3|1|R", saved to both the ini file and
            // the alignment table.
            Ctl<ToolStripButton>(f, "fh").PerformClick();
            string sSaved = "1|0|L,2|1|L,3|1|R";
            Assert.Equal(sSaved, ClsIni.ReadIni("GridHide", "网格测试", ClsPub.AppPath + "/grdWidth.wyini"));
            DataRow r = Rows("select * from Xt_grdAlignment where HUserName='admin' and HModName='网格测试'").Rows[0];
            Assert.Equal(sSaved, r["HGridString"]);
            Assert.Equal(2, ClsPub.isInt(r["HFixCols"]));
            //再打开时按保存的设置显示；全清
            f = (Gy_GridView_Hide)Open(new Gy_GridView_Hide { oGrd = Grid(), KeyItem = "网格测试" });
            grdMain = Ctl<DataGridView>(f, "grdMain");
            Pump(() => grdMain.RowCount > 0);
            Assert.Equal(new[] { "物料代码|0|左对齐", "数量|1|左对齐", "单价|1|右对齐" }, Layout(grdMain));
            //再次显示：行不重复
            System.Windows.Forms.Timer timer1 = Ctl<System.Windows.Forms.Timer>(f, "timer1");
            // Re-enabling the form's timer repeats its fill. The unchanged layout shows that rows
            // are not added twice.
            timer1.Enabled = true;
            Pump(() => !timer1.Enabled);
            Assert.Equal(new[] { "物料代码|0|左对齐", "数量|1|左对齐", "单价|1|右对齐" }, Layout(grdMain));
            Ctl<ToolStripButton>(f, "sc").PerformClick();
            // After `sc`, column 2's hidden flag is back to 0.
            Assert.Equal("0", Layout(grdMain)[1].Split('|')[1]);
            Ctl<ToolStripButton>(f, "mrlk").PerformClick();
            // `mrlk` is expected to write a width of 100 for all four grid columns under this
            // form's own key.
            Assert.Equal("100,100,100,100", ClsIni.ReadIni("GridWidth", "Gy_GridView_Hide", ClsPub.AppPath + "/grdWidth.wyini"));
            Ctl<ToolStripButton>(f, "tc").PerformClick();
        }

        [Fact]
        public void Base_grid_settings_read_the_ini_and_save_to_it()
        {
            // Seeds the ini with entries for columns 1 and 3 only. The expected layout shows
            // column 2 with flag 0 and a blank alignment, and the entry marked X as 右对齐.
            ClsIni.WriteIni("GridHide", "基础测试", "1|1|M,3|0|X", ClsPub.AppPath + "/grdWidth.wyini");
            // Cleared first so that any error the form records while loading shows up in the next
            // assertion.
            ClsPub.sExeReturnInfo = "";
            Gy_GridView_HideToBase f = (Gy_GridView_HideToBase)Open(new Gy_GridView_HideToBase { oGrd = Grid(), KeyItem = "基础测试" });
            DataGridView grdMain = Ctl<DataGridView>(f, "grdMain");
            Pump(() => grdMain.RowCount > 0);
            Assert.Equal("", ClsPub.sExeReturnInfo);
            Assert.Equal(new[] { "物料代码|1|居中", "数量|0|", "单价|0|右对齐" }, Layout(grdMain));
            //再次显示：行不重复
            System.Windows.Forms.Timer timer1 = Ctl<System.Windows.Forms.Timer>(f, "timer1");
            timer1.Enabled = true;
            Pump(() => !timer1.Enabled);
            Assert.Equal(new[] { "物料代码|1|居中", "数量|0|", "单价|0|右对齐" }, Layout(grdMain));
            Assert.False(grdMain.Rows[0].Cells[2].ReadOnly);
            grdMain.Rows[1].Cells[2].Value = true;
            grdMain.Rows[1].Cells[3].Value = "左对齐";
            Ctl<ToolStripButton>(f, "fh").PerformClick();
            // Saving writes all three columns back to the ini, with column 2 now hidden and
            // left-aligned. No row is written to the alignment table.
            Assert.Equal("1|1|M,2|1|L,3|0|R", ClsIni.ReadIni("GridHide", "基础测试", ClsPub.AppPath + "/grdWidth.wyini"));
            Assert.Equal(0, Rows("select * from Xt_grdAlignment where HModName='基础测试'").Rows.Count);
        }
    }

    /// <summary>
    /// Turns a ListBox's items into strings so the tests can compare them with `Assert.Equal`,
    /// `Contains` and `DoesNotContain` against plain text.
    /// </summary>
    internal static class ListBoxItems
    {
        public static string[] Cast(this ListBox.ObjectCollection items)
        {
            string[] s = new string[items.Count];
            for (int i = 0; i < items.Count; i++) s[i] = items[i].ToString();
            return s;
        }
    }
}
