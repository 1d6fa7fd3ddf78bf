/*
 * xUnit tests that seed tables through ClsCN with raw SQL and then drive the selection, lookup,
 * grid and export helpers against them. Helpers that open modal windows block the test thread, so
 * each test first queues an answer with Later or Pick and only then makes the call. A WinForms
 * Timer, ticking inside the modal window's message loop, finds that window and clicks or closes
 * it. Pick also copies the number of listed rows into the static iListed, which the test reads
 * after the call returns.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BLL;
using DAL;
using DBUtility;
using Model;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace HXErp.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, which these need since they share
    /// tables and the static iListed.
    /// </summary>
    [Collection("db")]
    public class BaseDataTests
    {
        private static void Sql(params string[] sSql)
        {
            // Statements run in order on one connection; their results are not checked.
            ClsCN oCn = new ClsCN();
            foreach (string s in sSql) oCn.RunProc(s);
        }

        private static DataGridView Grid(int iCols, int iRows)
        {
            // Without the new-row placeholder, Rows.Count equals iRows and every Rows[i] is a data
            // row.
            DataGridView grd = new DataGridView { AllowUserToAddRows = false };
            for (int i = 0; i < iCols; i++) grd.Columns.Add("c" + i, "c" + i);
            for (int i = 0; i < iRows; i++) grd.Rows.Add();
            return grd;
        }

        private static object[] Row(DataGridView grd, int i)
        {
            // Cell values become strings, so numbers compare as text; empty cells stay null.
            return grd.Rows[i].Cells.Cast<DataGridViewCell>().Select(c => c.Value == null ? null : c.Value.ToString()).ToArray();
        }

        // 等下一个窗口打开后对它做 a（选择窗口、日期窗口、消息框都由测试自己回答）
        private static void Later(Action<Form> a)
        {
            // A Windows Forms Timer ticks on the UI thread, so its Tick runs while ShowDialog or
            // MessageBox.Show pumps messages for the waiting window.
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                // The newest visible open form is taken; until one is visible the tick returns and
                // retries 50 ms later.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Visible);
                if (f == null) return;
                // Stopped before acting, so the action runs once; a nested Later starts its own
                // timer.
                t.Stop();
                a(f);
            };
            t.Start();
        }

        // 选择窗口/下拉列表：记下列出的行数，选第 iRow 行确认（iRow < 0：关闭不选）
        private static int iListed;
        private static void Pick(int iRow)
        {
            Later(f =>
            {
                FrmBaseSelect o = (FrmBaseSelect)f;
                // Counted after the helper's filtering, so it shows which rows the search let
                // through.
                iListed = o.grdMain.Rows.Count;
                if (iRow < 0) { o.Close(); return; }
                o.grdMain.CurrentCell = o.grdMain.Rows[iRow].Cells["HNumber"];
                // If cmdOK is hidden, Sub_OK is called directly to confirm.
                if (o.cmdOK.Visible) o.cmdOK.PerformClick(); else o.Sub_OK();
            });
        }

        [Fact]
        public void DropDown_lists_matching_rows_and_the_pick_fills_TextBox_unit_and_grid_else_clears()
        {
            // Material 2 refers to unit 9, which has no row, material 4 is stopped and material 5
            // has another name.
            Sql("delete from K3_Material", "delete from K3_Unit", "delete from Gy_Currency",
                "insert into K3_Unit (HItemID,HNumber,HName) values (3,'PCS','个')",
                "insert into K3_Material (HItemID,HNumber,HName,HModel,HUnitID) values (1,'01.001','螺丝','M3',3)",
                "insert into K3_Material (HItemID,HNumber,HName,HModel,HUnitID) values (2,'01.002','螺丝刀','十字',9)",
                "insert into K3_Material (HItemID,HNumber,HName,HStopflag) values (4,'01.004','螺丝旧',1)",
                "insert into K3_Material (HItemID,HNumber,HName) values (5,'02.001','垫片')",
                "insert into Gy_Currency (HItemID,HNumber,HName,HExchangeRate) values (1,'USD','美元',6.5)");
            TextBox txtNumber = new TextBox(), txtName = new TextBox { Text = "螺丝" }, txtModel = new TextBox(), txtUnit = new TextBox();

            // Queued before the call, since SetTextByMater_K3 blocks until the list is answered.
            Pick(0);
            ClsBaseDownSelect_K3.SetTextByMater_K3(txtNumber, txtName, txtModel, txtUnit, 100, 100);
            Assert.Equal(2, iListed);   //代码、型号框为空：只按名称查；停用的不列出
            // Tags carry IDs as text: material 1 and its unit 3.
            Assert.Equal(new object[] { "01.001", "1", "螺丝", "M3", "个", "3" }, new object[] { txtNumber.Text, txtNumber.Tag, txtName.Text, txtModel.Text, txtUnit.Text, txtUnit.Tag });
            Assert.Equal(Color.Blue, txtNumber.ForeColor);

            txtName.Text = "螺丝刀";
            Pick(1);   //单位内码找不到：单位清空
            ClsBaseDownSelect_K3.SetTextByMater_K3(txtNumber, txtName, txtModel, txtUnit, 100, 100);
            // The unit tag falls back to "0" while the material number is still filled.
            Assert.Equal(new object[] { "01.002", "", "0" }, new object[] { txtNumber.Text, txtUnit.Text, txtUnit.Tag });

            // Closing the list without a pick clears all four boxes and resets both tags to "0".
            Pick(-1);
            ClsBaseDownSelect_K3.SetTextByMater_K3(txtNumber, txtName, txtModel, txtUnit, 100, 100);
            Assert.Equal(new object[] { "", "0", "", "", "", "0" }, new object[] { txtNumber.Text, txtNumber.Tag, txtName.Text, txtModel.Text, txtUnit.Text, txtUnit.Tag });
            // The number's colour goes back to black.
            Assert.Equal(Color.Black, txtNumber.ForeColor);

            DataGridView grd = Grid(1, 1);
            Pick(0);
            ClsBaseDownSelect_K3.SetGridByMater_K3(grd, "垫", 0, 0, 100, 100);
            // Only 垫片, ID 5, matches "垫"; its ID lands in the given cell.
            Assert.Equal("5", grd.Rows[0].Cells[0].Value);
            Pick(-1);
            ClsBaseDownSelect_K3.SetGridByMater_K3(grd, "垫", 0, 0, 100, 100);
            // After a cancel the cell holds the integer 0, not the text "0"; Row() is not used
            // here.
            Assert.Equal(0, grd.Rows[0].Cells[0].Value);

            TextBox txtCur = new TextBox { Text = "美" }, txtRate = new TextBox();
            Pick(0);
            ClsBaseDownSelect.SetTextByCurrency(txtCur, txtRate, 100, 100);
            // The currency's HExchangeRate 6.5 is copied into the rate box as text.
            Assert.Equal(new object[] { "美元", "1", "6.5" }, new object[] { txtCur.Text, txtCur.Tag, txtRate.Text });
        }

        [Fact]
        public void DropDown_searches_by_the_filled_boxes_only_and_a_miss_clears_the_ID()
        {
            // Two materials that differ in number prefix and two currencies that differ in name.
            Sql("delete from IF_Material", "delete from Gy_Currency",
                "insert into IF_Material (HItemID,HNumber,HName,HModel) values (1,'01.001','螺丝','M3')",
                "insert into IF_Material (HItemID,HNumber,HName) values (2,'02.001','垫片')",
                "insert into Gy_Currency (HItemID,HNumber,HName,HExchangeRate) values (1,'USD','美元',6.5)",
                "insert into Gy_Currency (HItemID,HNumber,HName,HExchangeRate) values (2,'HKD','港币',0.9)");
            // Only the number box is filled, with "02", which matches 02.001 alone.
            TextBox txtNumber = new TextBox { Text = "02" }, txtName = new TextBox(), txtModel = new TextBox(), txtUnit = new TextBox();
            Pick(0);
            ClsBaseDownSelect_InterFace.SetTextByMater(txtNumber, txtName, txtModel, txtUnit, 100, 100);
            Assert.Equal(1, iListed);   //名称、型号框为空：只按代码查
            Assert.Equal(new object[] { "02.001", "2", "垫片" }, new object[] { txtNumber.Text, txtNumber.Tag, txtName.Text });

            // "美" matches 美元 but not 港币.
            TextBox txtCur = new TextBox { Text = "美" }, txtRate = new TextBox();
            Pick(0);
            ClsBaseDownSelect.SetTextByCurrency(txtCur, txtRate, 100, 100);
            Assert.Equal(1, iListed);   //汇率框为空：只按名称、代码查
            Pick(-1);   //未选：内码一并清空
            ClsBaseDownSelect.SetTextByCurrency(txtCur, txtRate, 100, 100);
            Assert.Equal(new object[] { "", "0" }, new object[] { txtCur.Text, txtCur.Tag });

            // Single-box form: only text and tag are set.
            TextBox txt = new TextBox { Text = "螺" };
            Pick(0);
            ClsBaseDownSelect_InterFace.SetTextByMater(txt, 100, 100);
            // Tag "1" is 螺丝's ID.
            Assert.Equal("1", txt.Tag);
            Pick(-1);
            ClsBaseDownSelect_InterFace.SetTextByMater(txt, 100, 100);
            // Closing clears the text and resets the tag to "0".
            Assert.Equal(new object[] { "", "0" }, new object[] { txt.Text, txt.Tag });
        }

        [Fact]
        public void Dialog_pick_fills_the_grid_row_over_the_narrowed_set_else_clears()
        {
            // Material 1 sits in warehouse 20 and has unit 3; places 1 and 2 are in warehouse 10,
            // place 3 in 20; group 1 is top-level and group 2 its child.
            Sql("delete from K3_Material", "delete from K3_Unit", "delete from K3_StockPlace", "delete from K3_MaterGroup", "delete from K3_Currency",
                "insert into K3_Unit (HItemID,HNumber,HName) values (3,'PCS','个')",
                "insert into K3_Material (HItemID,HNumber,HName,HModel,HUnitID,HQtyDecimal,HPriceDecimal,HWHID) values (1,'01.001','螺丝','M3',3,2,4,20)",
                "insert into K3_StockPlace (HItemID,HNumber,HName,HWHID) values (1,'A01','一号位',10)",
                "insert into K3_StockPlace (HItemID,HNumber,HName,HWHID) values (2,'A02','二号位',10)",
                "insert into K3_StockPlace (HItemID,HNumber,HName,HWHID) values (3,'B01','三号位',20)",
                "insert into K3_MaterGroup (HItemID,HNumber,HName,HParentID) values (1,'01','原材料',0)",
                "insert into K3_MaterGroup (HItemID,HNumber,HName,HParentID) values (2,'01.01','五金',1)",
                "insert into K3_Currency (HItemID,HNumber,HName,HExRate) values (1,'HKD','港币',0.9)");
            DataGridView grd = Grid(9, 1);

            Pick(0);
            // Per the assertion, columns 0 to 8 get ID, number, name, model, unit ID, unit number,
            // unit name, HQtyDecimal and HPriceDecimal.
            ClsBaseSelect_K3.SetGridByMater_K3(grd, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8);
            Assert.Equal(new object[] { "1", "01.001", "螺丝", "M3", "3", "PCS", "个", "2", "4" }, Row(grd, 0));
            Pick(-1);
            ClsBaseSelect_K3.SetGridByMater_K3(grd, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8);
            // IDs and decimal counts clear to "0", texts to "".
            Assert.Equal(new object[] { "0", "", "", "", "0", "", "", "0", "0" }, Row(grd, 0));

            grd = Grid(3, 1);
            // Of warehouse 10's two places, listed A01 then A02, index 1 picks A02.
            Pick(1);
            ClsBaseSelect_K3.SetGridByStockPlaceToWH_K3(grd, 0, 10, 0, 1, 2);
            Assert.Equal(2, iListed);
            Assert.Equal(new object[] { "2", "A02", "二号位" }, Row(grd, 0));
            Pick(0);   //物料 1 的仓库 20 下的仓位
            ClsBaseSelect_K3.SetGridByStockPlace_K3(grd, 0, 1L, 0, 1, 2);
            Assert.Equal(1, iListed);
            Assert.Equal(new object[] { "3", "B01", "三号位" }, Row(grd, 0));
            Pick(0);   //大类：顶层分组
            ClsBaseSelect_K3.SetGridByMaterGroup_K3(grd, 0, 0, 1, 2);
            // Only group 1 has HParentID 0; group 2 is left out.
            Assert.Equal(1, iListed);
            Assert.Equal(new object[] { "1", "01", "原材料" }, Row(grd, 0));
            Pick(-1);
            ClsBaseSelect_K3.SetGridByMaterGroup_K3(grd, 0, 0, 1, 2);
            Assert.Equal(new object[] { "0", "", "" }, Row(grd, 0));

            TextBox txt = new TextBox(), txtRate = new TextBox();
            Pick(0);
            ClsBaseSelect_K3.SetTextByCur_K3(txt, txtRate);
            // The rate comes from K3_Currency's HExRate column.
            Assert.Equal(new object[] { "港币", "1", "0.9" }, new object[] { txt.Text, txt.Tag, txtRate.Text });
            Pick(-1);
            ClsBaseSelect_K3.SetTextByCur_K3(txt, txtRate);
            // Only the text is checked after a cancel.
            Assert.Equal("", txt.Text);
        }

        [Fact]
        public void GetInfo_and_the_area_by_ID_name_and_number_found_or_cleared()
        {
            Sql("delete from Gy_AreaSet", "insert into Gy_AreaSet (HItemID,HNumber,HName) values (7,'GD','广东')");
            ClsGy_AreaSet_View oView = new ClsGy_AreaSet_View();
            // ID 7 is seeded and ID 8 is not, so the second lookup returns false.
            Assert.True(oView.GetInfoByID(7));
            Assert.Equal("广东", oView.omodel.HName);
            Assert.False(oView.GetInfoByID(8));

            // Each lookup mode in turn, with sType spelled exactly as the helpers receive it.
            foreach (string sType in new[] { "ID", "Name", "number" })
            {
                // oFound matches the seeded row on ID, name and number and oMissing on none of
                // them, so the mode cannot change the outcome.
                ClsGy_AreaSet_Model oFound = new ClsGy_AreaSet_Model { HItemID = 7, HName = "广东", HNumber = "GD" };
                ClsGy_AreaSet_Model oMissing = new ClsGy_AreaSet_Model { HItemID = 8, HName = "广西", HNumber = "GX" };
                TextBox txt = new TextBox();
                ClsBaseShow.ShowTextByAreaSet(txt, oFound, sType);
                Assert.Equal(new object[] { "广东", "7" }, new object[] { txt.Text, txt.Tag });
                ClsBaseShow.ShowTextByAreaSet(txt, oMissing, sType);
                Assert.Equal("", txt.Text);
                Assert.Equal("0", txt.Tag);   //找不到：内码一并清空
                DataGridView grd = Grid(4, 1);
                ClsBaseShow.ShowGridByAreaSet(grd, 0, 1, 2, 3, oFound, sType);
                // Column 0 is untouched; columns 1 to 3 get ID, number and name.
                Assert.Equal(new object[] { null, "7", "GD", "广东" }, Row(grd, 0));
                ClsBaseShow.ShowGridByAreaSet(grd, 0, 1, 2, 3, oMissing, sType);
                // A miss resets the ID to "0" and blanks number and name.
                Assert.Equal(new object[] { null, "0", "", "" }, Row(grd, 0));
            }
        }

        [Fact]
        public void Grid_setters_fill_the_rows_with_a_material_or_the_given_row_from_the_view()
        {
            // Each entry names the table, a setter call and whether it fills row 0 (true) or row 1
            // (false); the false variants take one more argument, and argument order varies by
            // setter, though the assertions always read ID, name and number in columns 1 to 3.
            Tuple<string, Action<long, DataGridView>, bool>[] oSetters =
            {
                Tuple.Create("Gy_Warehouse", (Action<long, DataGridView>)((id, g) => ClsPub_BLL.SetGridWarehouse(id, g, 0, 1, 2, 3)), true),
                Tuple.Create("Gy_Warehouse", (Action<long, DataGridView>)((id, g) => ClsPub_BLL.SetGridWarehouse(id, g, 0, 1, 1, 2, 3)), false),
                Tuple.Create("K3_Warehouse", (Action<long, DataGridView>)((id, g) => ClsPub_BLL.SetGridWarehouse_K3(id, g, 0, 1, 2, 3)), true),
                Tuple.Create("K3_Warehouse", (Action<long, DataGridView>)((id, g) => ClsPub_BLL.SetGridWarehouse_K3(id, g, 0, 1, 1, 2, 3)), false),
                Tuple.Create("Gy_VirtualWarehouse", (Action<long, DataGridView>)((id, g) => ClsPub_BLL.SetGridVirtualWarehouse(id, g, 0, 1, 2, 3)), true),
                Tuple.Create("Gy_VirtualWarehouse", (Action<long, DataGridView>)((id, g) => ClsPub_BLL.SetGridVirtualWarehouse(id, g, 0, 1, 1, 2, 3)), false),
                Tuple.Create("IF_Warehouse", (Action<long, DataGridView>)((id, g) => ClsPub_BLL.SetGridWarehouse_IF(id, g, 0, 1, 2, 3)), true),
                Tuple.Create("Gy_DuSubsidyItem", (Action<long, DataGridView>)((id, g) => ClsPub_BLL.SetGridDuSubsidyItem(id, g, 0, 1, 3, 2)), true),
                Tuple.Create("Gy_DuSubsidyItem", (Action<long, DataGridView>)((id, g) => ClsPub_BLL.SetGridDuSubsidyItem(id, g, 0, 1, 1, 3, 2)), false),
                Tuple.Create("IF_MouldStock", (Action<long, DataGridView>)((id, g) => ClsPub_BLL.SetGridMouldStock(id, g, 0, 1, 2, 3)), true),
                Tuple.Create("IF_MouldStock", (Action<long, DataGridView>)((id, g) => ClsPub_BLL.SetGridMouldStock(id, g, 0, 1, 1, 2, 3)), false),
            };
            foreach (var o in oSetters)
            {
                // Each table gets a single row with ID 7.
                Sql("delete from " + o.Item1, "insert into " + o.Item1 + " (HItemID,HNumber,HName) values (7,'W07','成品仓')");
                DataGridView grd = Grid(4, 2);
                // Marks row 0 so the checks show it is kept.
                grd.Rows[0].Cells[0].Value = "1";
                // ID 0 and the unseeded ID 8 must write nothing into row 1.
                o.Item2(0, grd);
                o.Item2(8, grd);
                Assert.Equal(new object[] { null, null, null }, Row(grd, 1).Skip(1).ToArray());
                o.Item2(7, grd);
                // Row 0 keeps its "1" in column 0 either way.
                Assert.Equal(o.Item3 ? new object[] { "1", "7", "成品仓", "W07" } : new object[] { "1", null, null, null }, Row(grd, 0));
                Assert.Equal(o.Item3 ? new object[] { null, null, null, null } : new object[] { null, "7", "成品仓", "W07" }, Row(grd, 1));
            }
        }

        [Fact]
        public void Prices_bill_sources_OA_texts_and_the_use_check_come_from_their_tables()
        {
            Sql("delete from Gy_MaterProPrice", "delete from Gy_MaterSelPrice", "delete from Xt_BillSourceSet", "delete from OA_WorkLinkBillMod",
                "delete from OA_FieldToChange", "delete from Gy_Employee",
                "insert into Gy_MaterProPrice (HMaterID,HSupID,HPrice) values (1,5,12.345678)",
                "insert into Gy_MaterSelPrice (HMaterID,HCusID,HPrice) values (1,6,20.5)");
            DataGridView grd = Grid(4, 1);   //物料、数量、单价、税率
            grd.Rows[0].Cells[0].Value = "1";
            grd.Rows[0].Cells[1].Value = "10";
            // Supplier 5's price 12.345678 is written with four decimals, 12.3457, and column 3
            // gets 17.
            ClsPub_BLL.SetGridMaterProPrice(5, DateTime.Today, 1, grd, 0, 0, 2, 3);
            Assert.Equal(new object[] { "12.3457", "17" }, Row(grd, 0).Skip(2).ToArray());
            // Customer 6's sale price replaces the cell with 20.5.
            ClsPub_BLL.SetGridMaterSelPrice(6, DateTime.Today, 1, grd, 0, 0, 2);
            Assert.Equal("20.5", Row(grd, 0)[2]);
            ClsPub_BLL.SetGridMaterProPrice(6, DateTime.Today, 1, grd, 0, 0, 2);   //没有价格：单价不变
            ClsPub_BLL.SetGridMaterSelPrice(5, DateTime.Today, 1, grd, 0, 0, 2);
            // Both calls with swapped supplier and customer IDs find no price, so 20.5 remains.
            Assert.Equal("20.5", Row(grd, 0)[2]);

            ComboBox cmb = new ComboBox();
            cmb.Items.Add("旧");
            // With no source rows for bill 1201 the combo keeps its item.
            ClsPub_BLL.GetBillSource("1201", true, cmb);
            Assert.Equal(new object[] { "旧" }, cmb.Items.Cast<object>().ToArray());
            Sql("insert into Xt_BillSourceSet (HNumber,HRedBlueFlag,HSourceBillTypeName) values ('1201',1,'采购订单')",
                "insert into Xt_BillSourceSet (HNumber,HRedBlueFlag,HSourceBillTypeName) values ('1201',0,'蓝字来源')");
            ClsPub_BLL.GetBillSource("1201", true, cmb);
            // Passing true lists only the row with HRedBlueFlag 1, then appends 手工录入; the old item
            // is gone.
            Assert.Equal(new object[] { "采购订单", "手工录入" }, cmb.Items.Cast<object>().ToArray());

            // sReturn starts as "x" to show the call overwrites it; the global user is saved for
            // the finally block.
            string sUser = ClsPub.CurUserName, sReturn = "x";
            ClsPub.CurUserName = "admin";
            try
            {
                ClsPub_BLL.GetOA_SendMessage(1, "1101", ref sReturn);
                // No template row exists yet, so the message is empty.
                Assert.Equal("", sReturn);
                Sql("create table T_OABill (HInterID int, HBillNo varchar(20), HEmpID int)",
                    "insert into T_OABill values (1,'PO001',3)",
                    "insert into Gy_Employee (HItemID,HNumber,HName) values (3,'E03','王五')",
                    "insert into OA_WorkLinkBillMod (HBillType,HUser,HSendMessage,HReceiveMan) values ('1101','admin','单号{单号}，业务员{业务员}','张三;李四')",
                    "insert into OA_FieldToChange (HBillType,HText,HTableName,HFieldName,HType) values ('1101','{单号}','T_OABill','HBillNo','')",
                    "insert into OA_FieldToChange (HBillType,HText,HTableName,HFieldName,HType,HBaseTable,HShowFieldName) values ('1101','{业务员}','T_OABill','HEmpID','基础资料','h_v_Gy_Employee','HName')");
                // {单号} is filled from the seeded bill's HBillNo, and {业务员} maps its HEmpID 3
                // through h_v_Gy_Employee to HName.
                ClsPub_BLL.GetOA_SendMessage(1, "1101", ref sReturn);
                Assert.Equal("单号PO001，业务员王五", sReturn);
                ClsPub_BLL.GetOA_ReceiveMan(1, "1101", ref sReturn);
                Assert.Equal("张三;李四", sReturn);
                // Bill type 1102 has no template, so the receivers come back empty.
                ClsPub_BLL.GetOA_ReceiveMan(1, "1102", ref sReturn);
                Assert.Equal("", sReturn);
            }
            finally
            {
                // Restores the global user so later tests see the old value.
                ClsPub.CurUserName = sUser;
            }

            // The procedure records each HInterID it is called with in T_Check.
            Sql("create table T_Check (HID int)", "create procedure h_p_T_Check @HInterID int as insert into T_Check (HID) values (@HInterID)");
            Form frm = new Form();
            DataGridView grdList = Grid(1, 3);
            frm.Controls.Add(grdList);
            frm.Show();
            grdList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // IDs 11, 12 and 13; only rows 0 and 2 are selected, so 12 is not passed to the
            // procedure.
            for (int i = 0; i < 3; i++) grdList.Rows[i].Cells[0].Value = 11 + i;
            grdList.ClearSelection();
            grdList.Rows[0].Selected = true;
            grdList.Rows[2].Selected = true;
            ClsPub_BLL.Sub_CheckUseStatus(grdList, 0, "h_p_T_Check");
            Assert.Equal(new object[] { "11", "13" }, new ClsCN().RunProcReturn("select HID from T_Check order by HID", "T").Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).ToArray());
            string sBox = null;
            // Calling a procedure that does not exist must show a window; its caption is captured
            // and it is closed.
            Later(f => { sBox = f.Text; f.Close(); });
            ClsPub_BLL.Sub_CheckUseStatus(grdList, 0, "h_p_T_NoSuch");
            Assert.NotNull(sBox);
            frm.Close();
        }

        [Fact]
        public void Export_writes_the_grid_tab_separated_in_gb2312_to_the_file_named_in_the_save_dialog()
        {
            // Row 1 stays empty and exports as a lone tab.
            DataGridView grd = Grid(2, 2);
            grd.Columns[1].HeaderText = "名称";
            grd.Rows[0].Cells[0].Value = "01";
            grd.Rows[0].Cells[1].Value = "螺丝";
            // Both export functions must write the same file.
            foreach (bool bToExcel2 in new[] { false, true })
            {
                // A fresh temp name, so no earlier file is overwritten.
                string sFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls"), sDone = null;
                Later(f =>
                {
                    // The save dialog's editable combo takes the file name.
                    f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = sFile;
                    // After the save dialog is accepted, the next window is accepted too, and the
                    // one after it is recorded and closed; each Later is queued before the click
                    // that opens its window.
                    Later(fCreate => { Later(fDone => { sDone = fDone.Controls.Count + ""; fDone.Close(); }); fCreate.AcceptButton.PerformClick(); });
                    f.AcceptButton.PerformClick();
                });
                if (bToExcel2) ClsPub_BLL.DataGridViewToExcel2(grd, "物料"); else ClsPub_BLL.DataToExcel(grd);
                Assert.NotNull(sDone);   //导出后提示耗时
                // Headers come from HeaderText, c0 and 名称, cells are joined by tabs, and the file
                // is read back as GB2312.
                Assert.Equal(new[] { "c0\t名称", "01\t螺丝", "\t" }, System.IO.File.ReadAllLines(sFile, System.Text.Encoding.GetEncoding("gb2312")));
                System.IO.File.Delete(sFile);
            }
            Later(f => f.Close());   //取消保存：不导出
            ClsPub_BLL.DataToExcel(grd);
        }

        [Fact]
        public void Select_date_puts_the_picked_day_in_the_cell_and_editor_and_nothing_when_closed()
        {
            DataGridView grd = Grid(2, 1);
            // A separately created editing control receives the date text too.
            DataGridViewTextBoxEditingControl oEdit = new DataGridViewTextBoxEditingControl();
            DateTime d = new DateTime(2026, 12, 5);
            // Sets the calendar date, then confirms.
            Later(f => { FrmSelectDate o = (FrmSelectDate)f; o.MC1.SetDate(d); o.cmdOK.PerformClick(); });
            ClsPub_BLL.Sub_SelectDate(grd, 0, 1);
            // The cell holds ToShortDateString text, so its format follows the current culture.
            Assert.Equal(d.ToShortDateString(), grd.Rows[0].Cells[1].Value);
            Later(f => { FrmSelectDate o = (FrmSelectDate)f; o.MC1.SetDate(d.AddDays(1)); o.cmdOK.PerformClick(); });
            ClsPub_BLL.Sub_SelectDate(grd, 0, 1, oEdit);
            Assert.Equal(new object[] { d.AddDays(1).ToShortDateString(), d.AddDays(1).ToShortDateString() }, new object[] { grd.Rows[0].Cells[1].Value, oEdit.Text });
            Later(f => f.Close());
            ClsPub_BLL.Sub_SelectDate(grd, 0, 0);
            // Closing the date window leaves the target cell empty.
            Assert.Null(grd.Rows[0].Cells[0].Value);
        }

        [Fact]
        public void Row_count_recomputes_the_line_from_the_edited_column()
        {
            DataGridView grd = Grid(3, 1);   //数量、单价、金额
            grd.Rows[0].SetValues(0, 2, 9);
            ClsPub_BLL.Sub_RowCount(grd, 0, 0, 0, 1, 2);   //数量为 0：不算
            Assert.Equal(new object[] { "0", "2", "9" }, Row(grd, 0));
            grd.Rows[0].SetValues(3, 2.5, 9);
            ClsPub_BLL.Sub_RowCount(grd, 0, 0, 0, 1, 2);
            // Editing the quantity: amount = 3 × 2.5 = 7.5.
            Assert.Equal("7.5", Row(grd, 0)[2]);
            grd.Rows[0].Cells[2].Value = 10;
            ClsPub_BLL.Sub_RowCount(grd, 0, 2, 0, 1, 2);
            // Editing the amount recomputes the price: 10 / 3 = 3.3333, kept to four decimals.
            Assert.Equal("3.3333", Row(grd, 0)[1]);

            //数量、单价、金额、税率、含税单价、折扣率、实际含税单价、税额、价税合计、本位币合计
            grd = Grid(10, 1);
            // Only the first nine columns are compared; column 9 is not checked.
            Action<int, object[]> Check = (iCol, oExpected) =>
            {
                ClsPub_BLL.Sub_RowCount(grd, 0, iCol, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9);
                Assert.Equal(oExpected, Row(grd, 0).Take(9).ToArray());
            };
            grd.Rows[0].SetValues(10, 2, 0, 17, 0, 0.9, 0, 0, 0);
            // Price 2 at 17%: amount 20, tax-included price 2.34, after discount 0.9 actual price
            // 2.106, tax 3.4, total 23.4.
            Check(0, new object[] { "10", "2", "20", "17", "2.34", "0.9", "2.106", "3.4", "23.4" });
            grd.Rows[0].Cells[4].Value = 11.7;
            // Editing the tax-included price 11.7: price 11.7 / 1.17 = 10, amount 100, actual
            // 10.53, tax 17, total 117.
            Check(4, new object[] { "10", "10", "100", "17", "11.7", "0.9", "10.53", "17", "117" });
            grd.Rows[0].Cells[2].Value = 50;
            // Editing the amount to 50: price 5, tax-included 5.85, actual 5.265, tax 8.5, total
            // 58.5.
            Check(2, new object[] { "10", "5", "50", "17", "5.85", "0.9", "5.265", "8.5", "58.5" });
            grd.Rows[0].Cells[3].Value = 10;
            // Rate 10%: tax-included 5.5, actual 4.95, tax 5, total 55; the amount stays 50.
            Check(3, new object[] { "10", "5", "50", "10", "5.5", "0.9", "4.95", "5", "55" });
            grd.Rows[0].Cells[5].Value = 0.8;
            // Discount 0.8 changes only the actual price: 5.5 × 0.8 = 4.4.
            Check(5, new object[] { "10", "5", "50", "10", "5.5", "0.8", "4.4", "5", "55" });
            grd.Rows[0].Cells[8].Value = 110;
            // Editing the total to 110 at 10%: amount 110 / 1.1 = 100, price 10, tax-included 11,
            // actual 8.8, tax 10.
            Check(8, new object[] { "10", "10", "100", "10", "11", "0.8", "8.8", "10", "110" });
            grd.Rows[0].SetValues(0, 10, 100, 120, 11, 1.5, 8.8, 10, 110);   //折扣率、税率越界复位；数量为 0 不算
            // Tax rate 120 resets to 0 and discount 1.5 to 1; nothing else changes.
            Check(1, new object[] { "0", "10", "100", "0", "11", "1", "8.8", "10", "110" });
        }

        [Fact]
        public void Small_helpers_position_colour_clear_and_style()
        {
            Form frm = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 50) };
            Panel p = new Panel { Location = new Point(10, 20) };
            GroupBox g = new GroupBox { Location = new Point(3, 4) };
            TextBox t = new TextBox { Location = new Point(5, 6) };
            int x = 0, y = 0;
            ClsPub_BLL.SetXY(frm, p, t, ref x, ref y);
            // x = 100 + 10 + 5 = 115, the form, panel and box left edges; y adds their tops, the
            // box height and 35.
            Assert.Equal(new[] { 115, 50 + 20 + 6 + t.Height + 35 }, new[] { x, y });
            ClsPub_BLL.SetXY(frm, p, g, t, ref x, ref y);
            // The group box adds its offset 3, 4, giving x = 118.
            Assert.Equal(new[] { 118, 50 + 20 + 4 + 6 + t.Height + 35 }, new[] { x, y });

            DataGridView grd = Grid(1, 2);
            grd.Rows[0].Cells[0].Value = "Y";
            grd.Rows[1].Cells[0].Value = "N";
            grd.Rows[1].DefaultCellStyle.ForeColor = Color.Green;
            // A column of -1 leaves row colours as they were.
            ClsPub_BLL.Sub_ShowStopFlag(grd, -1);
            Assert.Equal(Color.Green, grd.Rows[1].DefaultCellStyle.ForeColor);
            ClsPub_BLL.Sub_ShowStopFlag(grd, 0);
            // With column 0, the "Y" row turns red and the "N" row black.
            Assert.Equal(new[] { Color.Red, Color.Black }, new[] { grd.Rows[0].DefaultCellStyle.ForeColor, grd.Rows[1].DefaultCellStyle.ForeColor });

            TextBox txt = new TextBox { Text = " ", Tag = "5" };
            // Text that is blank after trimming resets the tag to "0"; with 仓库 the tag "5" is
            // kept.
            ClsPub_BLL.Sub_ClearText(txt);
            Assert.Equal("0", txt.Tag);
            txt.Text = "仓库";
            txt.Tag = "5";
            ClsPub_BLL.Sub_ClearText(txt);
            Assert.Equal("5", txt.Tag);

            Steema.TeeChart.Styles.FastLine oLine = new Steema.TeeChart.Styles.FastLine();
            ClsPub_BLL.SetTeeChartFastLine(oLine);
            // Marks hidden, Value style and pen width 3, read back from the stub classes.
            Assert.Equal(new object[] { false, Steema.TeeChart.Styles.MarksStyles.Value, 3 }, new object[] { oLine.Marks.Visible, oLine.Marks.Style, oLine.LinePen.Width });
        }
    }
}
