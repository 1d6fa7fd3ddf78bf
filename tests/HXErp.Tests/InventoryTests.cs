/*
 * Exercises the inventory list forms and picker classes against the shared database. Because xUnit
 * builds a new instance per test, the constructor reseeds the same materials, warehouses, mould
 * and stock rows before each test. The helpers drive the forms without a user: Show opens a form
 * and pumps messages until its grid fills, Answer arms a UI timer that finds a popup and acts on
 * it, Click presses toolbar items by name, and ClickNode calls the form's private tree handler by
 * reflection. Tests then read grid columns by header through Col and compare them with the seeded
 * values.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BLL;
using DBUtility;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace HXErp.Tests
{
    /// <summary>
    /// Joining the "db" collection gives these tests the DbFixture server and keeps them from
    /// running in parallel with LoginTests.
    /// </summary>
    [Collection("db")]
    public class InventoryTests
    {
        // 每个测试前：物料组 I4（下有 I4.001、I4.002），仓库 I4A、I4B；库存三行：100.5 + 2000 + 12；模具 I4M 在仓位 I4S
        public InventoryTests()
        {
            // The deletes empty both stock tables and the 4000–4099 id range, so grid totals come
            // out at exactly 100.5 + 2000 + 12 = 2112.5.
            ClsCN oCn = new ClsCN();
            foreach (string s in new[] {
                "delete from K3_Material where HItemID between 4000 and 4099", "delete from K3_Warehouse where HItemID between 4000 and 4099",
                "delete from IF_Mould where HItemID between 4000 and 4099", "delete from IF_MouldStock where HItemID between 4000 and 4099",
                "delete from Kf_ICInventory", "delete from Kf_ICInventory_Mould",
                "insert into K3_Material (HItemID,HNumber,HName,HStopflag,HParentID,HModel) values (4000,'I4','库存组',0,0,'')",
                "insert into K3_Material (HItemID,HNumber,HName,HStopflag,HParentID,HModel) values (4001,'I4.001','钢板',0,4000,'2mm')",
                "insert into K3_Material (HItemID,HNumber,HName,HStopflag,HParentID,HModel) values (4002,'I4.002','螺丝',0,4000,'M6')",
                "insert into K3_Warehouse (HItemID,HNumber,HName,HStopflag,HParentID) values (4011,'I4A','原料仓',0,0)",
                "insert into K3_Warehouse (HItemID,HNumber,HName,HStopflag,HParentID) values (4012,'I4B','成品仓',0,0)",
                "insert into IF_Mould (HItemID,HNumber,HName,HStopflag,HParentID) values (4021,'I4M','冲压模',0,0)",
                "insert into IF_MouldStock (HItemID,HNumber,HName,HStopflag,HParentID) values (4031,'I4S','A区',0,0)",
                "insert into Kf_ICInventory (HMaterID,HWHID,HSPID,HBatchNo,HQty) values (4001,4011,7,'B01',100.5)",
                "insert into Kf_ICInventory (HMaterID,HWHID,HSPID,HBatchNo,HQty) values (4002,4011,0,'B02',2000)",
                "insert into Kf_ICInventory (HMaterID,HWHID,HSPID,HBatchNo,HQty) values (4002,4012,0,'',12)",
                "insert into Kf_ICInventory_Mould (HMouldID,HMouldStockID,HQty) values (4021,4031,3)" })
            {
                oCn.RunProc(s);
            }
        }

        #region 辅助
        /// <summary>
        /// Pumps the message loop until fDone holds or 200 rounds of 20 ms (about 4 s) have passed;
        /// a timeout returns quietly and the asserts that follow report it.
        /// </summary>
        private static void Pump(Func<bool> fDone)
        {
            for (int i = 0; i < 200 && !fDone(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // 弹出的窗体（对话框、消息框）出现后由 act 作答
        private static void Answer<T>(Action<T> act, Form oExcept = null) where T : Form
        {
            // A WinForms timer ticks on the UI thread whenever messages are pumped, including
            // inside a modal dialog's loop, so act can reach a form that a later blocking call
            // opens.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // oExcept keeps a generic T = Form from matching the form under test itself.
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && x != oExcept);
                if (f == null) return;
                // Stopped before act so that act runs once, even if it pumps messages or closes
                // the form.
                t.Stop();
                act(f);
            };
            t.Start();
        }

        private static void Click(Form f, string sButton)
        {
            ((ToolStrip)f.Controls["ToolBar"]).Items[sButton].PerformClick();
        }

        private static T Show<T>(T f) where T : Form
        {
            f.Show();
            // Find searches nested controls, and indexing [0] throws if the grid is missing;
            // waiting for rows gives the load time to finish.
            DataGridView grd = (DataGridView)f.Controls.Find("grdMain", true)[0];
            Pump(() => grd.RowCount > 0);
            return f;
        }

        private static void ClickNode(Form f, string sKey)
        {
            TreeView tv = (TreeView)f.Controls.Find("tv", true)[0];
            // Node keys are "T" plus the seeded HItemID, for example T4000 for group I4.
            TreeNode oNode = tv.Nodes.Find(sKey, true)[0];
            // The handler is private, so it is invoked directly with a synthetic left click on
            // that node.
            f.GetType().GetMethod("tv_NodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f, new object[] { tv, new TreeNodeMouseClickEventArgs(oNode, MouseButtons.Left, 1, 0, 0) });
        }

        private static string[] Col(DataGridView grd, string sCol)
        {
            // Fun_GetCol maps a header text to a column index; each cell goes through
            // ClsPub.isStrNull, which gives one string per grid row.
            int i = Xt_BaseBillFun.Fun_GetCol(sCol, grd);
            return grd.Rows.Cast<DataGridViewRow>().Select(r => ClsPub.isStrNull(r.Cells[i].Value)).ToArray();
        }

        private static void Select(DataGridView grd, params int[] iRows)
        {
            // Cleared first so that only the listed rows end up selected.
            grd.ClearSelection();
            foreach (int i in iRows) grd.Rows[i].Selected = true;
        }
        #endregion

        [Fact]
        public void K3_list_shows_tree_and_rows_with_totals_and_switches_to_warehouses()
        {
            KF_ICInventoryList_K3 f = Show(new KF_ICInventoryList_K3());
            TreeView tv = (TreeView)f.Controls.Find("tv", true)[0];
            Assert.Equal("物料资料", tv.Nodes[0].Text);
            Assert.Contains("I4~库存组", tv.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            // There is one row per seeded stock line, so I4.002 appears twice.
            Assert.Equal(new[] { "I4.001", "I4.002", "I4.002" }, Col(f.grdMain, "物料代码"));
            Assert.False(f.grdMain.Columns[Xt_BaseBillFun.Fun_GetCol("hmaterid", f.grdMain)].Visible);
            DataGridView grdSum = (DataGridView)f.Controls.Find("grdSum", true)[0];
            int iQty = Xt_BaseBillFun.Fun_GetCol("数量", f.grdMain);
            // The sum grid uses the main grid's column indexes: 100.5 + 2000 + 12 = 2112.5 under
            // 数量, and nothing under the code column.
            Assert.Equal(2112.5, ClsPub.isDoule(grdSum.Rows[0].Cells[iQty].Value));
            Assert.Null(grdSum.Rows[0].Cells[Xt_BaseBillFun.Fun_GetCol("物料代码", f.grdMain)].Value);

            ClickNode(f, "T4000");
            // The toolbar item ck switches the tree to warehouses; the grid still lists all three
            // stock rows.
            Click(f, "ck");
            Assert.Equal("仓库资料", tv.Nodes[0].Text);
            Assert.Equal(3, f.grdMain.RowCount);
            ClickNode(f, "T4012");
            Assert.Equal(new[] { "I4B" }, Col(f.grdMain, "仓库代码"));
            // Only the 12-unit row lies in I4B (HItemID 4012).
            Assert.Equal(12, ClsPub.isDoule(grdSum.Rows[0].Cells[iQty].Value));
            Click(f, "tc");
            Assert.True(f.IsDisposed);
        }

        [Fact]
        public void Material_node_filters_by_code_prefix_and_loads_its_children()
        {
            KF_ICInventoryList_K3 f = Show(new KF_ICInventoryList_K3());
            ClickNode(f, "T4000");
            Assert.Equal(new[] { "I4.001", "I4.002", "I4.002" }, Col(f.grdMain, "物料代码"));
            TreeView tv = (TreeView)f.Controls.Find("tv", true)[0];
            // Clicking the group loads its two seeded children, I4.001 and I4.002, into the tree.
            Assert.Equal(2, tv.Nodes.Find("T4000", true)[0].Nodes.Count);
            DataGridView grdSum = (DataGridView)f.Controls.Find("grdSum", true)[0];
            int iQty = Xt_BaseBillFun.Fun_GetCol("数量", f.grdMain);
            Assert.Equal(2112.5, ClsPub.isDoule(grdSum.Rows[0].Cells[iQty].Value));
            ClickNode(f, "T4001");
            // The leaf node I4.001 yields no rows here, and the quantity cell of the sum row is
            // then empty.
            Assert.Equal(0, f.grdMain.RowCount);
            Assert.Null(grdSum.Rows[0].Cells[iQty].Value);
            f.Close();
        }

        [Fact]
        public void Query_condition_replaces_the_list_and_restore_clears_it()
        {
            KF_ICInventoryList_K3 f = Show(new KF_ICInventoryList_K3());
            // Armed before the click so the timer is already running when the condition dialog
            // opens.
            Answer<frmBillQueryCondition_New>(d =>
            {
                ((ComboBox)d.Controls["cmbField0"]).SelectedItem = "数量";
                ((ComboBox)d.Controls["cmbOper0"]).SelectedItem = ">";
                d.Controls["txtValue0"].Text = "50";
                ((ComboBox)d.Controls["cmbField1"]).SelectedItem = "批次";
                ((ComboBox)d.Controls["cmbOper1"]).SelectedItem = "包含";
                // The single quote checks escaping: the generated SQL doubles it.
                d.Controls["txtValue1"].Text = "B0'";
                ((Button)d.Controls["btnOK"]).PerformClick();
            });
            Click(f, "cx");
            Assert.Equal("Select top 1000 * from h_v_KF_ICInventoryList_K3 where 1=1 and [数量] > 50 and [批次] like '%B0''%'", f.frmCondition.SqlStr);
            // No batch contains B0', so the grid empties.
            Assert.Equal(0, f.grdMain.RowCount);

            Answer<frmBillQueryCondition_New>(d =>
            {
                ((ComboBox)d.Controls["cmbField0"]).SelectedItem = "数量";
                ((ComboBox)d.Controls["cmbOper0"]).SelectedItem = ">";
                d.Controls["txtValue0"].Text = "50";
                ((Button)d.Controls["btnOK"]).PerformClick();
            });
            Click(f, "cx");
            // Only 100.5 and 2000 exceed 50, so the 12-unit I4.002 row drops out.
            Assert.Equal(new[] { "I4.001", "I4.002" }, Col(f.grdMain, "物料代码"));

            Answer<frmBillQueryCondition_New>(d => ((Button)d.Controls["btnReset"]).PerformClick());
            Click(f, "cx");
            // btnReset empties SqlStr, and the list returns to all three rows.
            Assert.Equal("", f.frmCondition.SqlStr);
            Assert.Equal(3, f.grdMain.RowCount);
            f.Close();
        }

        [Fact]
        public void Saved_column_widths_are_read_back_and_default_widths_forget_them()
        {
            KF_ICInventoryList_K3 f = Show(new KF_ICInventoryList_K3());
            // iCol is reused on the reopened forms, so the column order must be the same on each
            // open.
            int iCol = Xt_BaseBillFun.Fun_GetCol("物料名称", f.grdMain);
            f.grdMain.Columns[iCol].Width = 173;
            // bclk saves the widths, so the reopened form reads back 173.
            Click(f, "bclk");
            f.Close();
            f = Show(new KF_ICInventoryList_K3());
            Assert.Equal(173, f.grdMain.Columns[iCol].Width);
            // mrlk puts the column back to 100, and the next open also reads 100, so the saved 173
            // is gone.
            Click(f, "mrlk");
            Assert.Equal(100, f.grdMain.Columns[iCol].Width);
            f.Close();
            f = Show(new KF_ICInventoryList_K3());
            Assert.Equal(100, f.grdMain.Columns[iCol].Width);
            f.Close();
        }

        [Fact]
        public void Material_warehouse_list_refuses_rows_of_different_primary_column_then_confirms()
        {
            KF_ICInventoryList f = Show(new KF_ICInventoryList());
            ClickNode(f, "T4000");
            Click(f, "ck");
            Assert.Equal(3, f.grdMain.RowCount);
            // In seed order, rows 0 and 1 share warehouse I4A and row 2 is in I4B; with the
            // default primary column this pair is still accepted, and fh confirms and hides the
            // form.
            Select(f.grdMain, 0, 2);
            Click(f, "fh");
            Assert.Equal(ClsPub.Enum_OKTag.OK, f.OKTag);
            Assert.False(f.Visible);

            f = Show(new KF_ICInventoryList());
            // With 仓库代码 as the primary column, the same two rows differ, so fh shows a message box
            // titled 提示 and keeps the form open with OKTag unset (0).
            f.sPrimaryCol = "仓库代码";
            Select(f.grdMain, 0, 2);
            string sTitle = null;
            // Answer<Form> would match any form, so f is excluded to reach the message box.
            Answer<Form>(m => { sTitle = m.Text; m.Close(); }, f);
            Click(f, "fh");
            Assert.Equal("提示", sTitle);
            Assert.Equal((ClsPub.Enum_OKTag)0, f.OKTag);
            Assert.True(f.Visible);
            // Rows 0 and 1 share I4A and are accepted.
            Select(f.grdMain, 0, 1);
            Click(f, "fh");
            Assert.Equal(ClsPub.Enum_OKTag.OK, f.OKTag);
            f.Close();
        }

        [Fact]
        public void Mould_list_shows_moulds_and_places_and_confirms()
        {
            KF_ICInventoryList_Mould_BLL f = Show(new KF_ICInventoryList_Mould_BLL());
            TreeView tv = (TreeView)f.Controls.Find("tv", true)[0];
            Assert.Equal("模具资料", tv.Nodes[0].Text);
            Assert.Equal(new[] { "I4M" }, Col(f.grdMain, "模具代码"));
            // ck moves the tree from moulds to places, and node T4031 keeps the single I4S row.
            ClickNode(f, "T4021");
            Click(f, "ck");
            Assert.Equal("仓位资料", tv.Nodes[0].Text);
            Assert.Equal(new[] { "I4S" }, Col(f.grdMain, "模具仓位代码"));
            ClickNode(f, "T4031");
            Assert.Equal(new[] { "I4S" }, Col(f.grdMain, "模具仓位代码"));
            Select(f.grdMain, 0);
            Click(f, "fh");
            Assert.Equal(ClsPub.Enum_OKTag.OK, f.OKTag);
            f.Close();
        }

        [Fact]
        public void Pickers_return_the_rows_confirmed_and_nothing_when_closed()
        {
            // A visible caller form lets the test check that it is enabled again after the picker
            // returns.
            Form oCaller = new Form();
            oCaller.Show();
            Cls_S_K3_ICInventoryList oSel = new Cls_S_K3_ICInventoryList();
            // Refresh shows the picker and returns after it closes; the armed timer picks row 0
            // and confirms.
            Answer<KF_ICInventoryList_K3>(f =>
            {
                Pump(() => f.grdMain.RowCount > 0);
                Select(f.grdMain, 0);
                Click(f, "fh");
            });
            Assert.True(oSel.Refresh());
            Assert.True(oCaller.Enabled);
            oCaller.Close();
            BillSelect o = oSel.oBillSelectColl.Single();
            // Row 0 is the first seed line, mapped as material 4001, warehouse 4011, HSPID 7 and
            // batch B01, as long ids, plus a fixed title and type.
            Assert.Equal(new object[] { 4001L, 4011L, 7L, "B01", "即时库存", "JSKC" },
                new object[] { o.BillMainID, o.BillSubID, o.SPID, o.BatchNo, o.BillTitle, o.BillType });
            // 再次打开后退出：不算选中
            Answer<KF_ICInventoryList_K3>(f => Click(f, "tc"));
            Assert.False(oSel.Refresh());

            Cls_S_KF_ICInventoryList_K3 oSel2 = new Cls_S_KF_ICInventoryList_K3();
            KF_ICInventoryList_K3 oFrm = null;
            // oFrm is captured so its grid can still be read after Refresh has returned.
            Answer<KF_ICInventoryList_K3>(f =>
            {
                oFrm = f;
                Pump(() => f.grdMain.RowCount > 0);
                Click(f, "tc");
            });
            // The extra condition limits the list to I4B, while closing with tc makes Refresh
            // return false.
            Assert.False(oSel2.Refresh(" and 仓库代码='I4B'"));
            Assert.Equal(new[] { "I4B" }, Col(oFrm.grdMain, "仓库代码"));
        }
    }
}
