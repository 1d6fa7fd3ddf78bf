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
    [Collection("db")]
    public class BaseDataTests
    {
        private static void Sql(params string[] sSql)
        {
            ClsCN oCn = new ClsCN();
            foreach (string s in sSql) oCn.RunProc(s);
        }

        private static DataGridView Grid(int iCols, int iRows)
        {
            DataGridView grd = new DataGridView { AllowUserToAddRows = false };
            for (int i = 0; i < iCols; i++) grd.Columns.Add("c" + i, "c" + i);
            for (int i = 0; i < iRows; i++) grd.Rows.Add();
            return grd;
        }

        private static object[] Row(DataGridView grd, int i)
        {
            return grd.Rows[i].Cells.Cast<DataGridViewCell>().Select(c => c.Value == null ? null : c.Value.ToString()).ToArray();
        }

        // 等下一个窗口打开后对它做 a（选择窗口、日期窗口、消息框都由测试自己回答）
        private static void Later(Action<Form> a)
        {
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Visible);
                if (f == null) return;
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
                iListed = o.grdMain.Rows.Count;
                if (iRow < 0) { o.Close(); return; }
                o.grdMain.CurrentCell = o.grdMain.Rows[iRow].Cells["HNumber"];
                if (o.cmdOK.Visible) o.cmdOK.PerformClick(); else o.Sub_OK();
            });
        }

        [Fact]
        public void DropDown_lists_matching_rows_and_the_pick_fills_TextBox_unit_and_grid_else_clears()
        {
            Sql("delete from K3_Material", "delete from K3_Unit", "delete from Gy_Currency",
                "insert into K3_Unit (HItemID,HNumber,HName) values (3,'PCS','个')",
                "insert into K3_Material (HItemID,HNumber,HName,HModel,HUnitID) values (1,'01.001','螺丝','M3',3)",
                "insert into K3_Material (HItemID,HNumber,HName,HModel,HUnitID) values (2,'01.002','螺丝刀','十字',9)",
                "insert into K3_Material (HItemID,HNumber,HName,HStopflag) values (4,'01.004','螺丝旧',1)",
                "insert into K3_Material (HItemID,HNumber,HName) values (5,'02.001','垫片')",
                "insert into Gy_Currency (HItemID,HNumber,HName,HExchangeRate) values (1,'USD','美元',6.5)");
            TextBox txtNumber = new TextBox(), txtName = new TextBox { Text = "螺丝" }, txtModel = new TextBox(), txtUnit = new TextBox();

            Pick(0);
            ClsBaseDownSelect_K3.SetTextByMater_K3(txtNumber, txtName, txtModel, txtUnit, 100, 100);
            Assert.Equal(3, iListed);   //代码、型号框为空即都匹配；停用的不列出
            Assert.Equal(new object[] { "01.001", "1", "螺丝", "M3", "个", "3" }, new object[] { txtNumber.Text, txtNumber.Tag, txtName.Text, txtModel.Text, txtUnit.Text, txtUnit.Tag });
            Assert.Equal(Color.Blue, txtNumber.ForeColor);

            txtName.Text = "螺丝刀";
            Pick(1);   //单位内码找不到：单位清空
            ClsBaseDownSelect_K3.SetTextByMater_K3(txtNumber, txtName, txtModel, txtUnit, 100, 100);
            Assert.Equal(new object[] { "01.002", "", "0" }, new object[] { txtNumber.Text, txtUnit.Text, txtUnit.Tag });

            Pick(-1);
            ClsBaseDownSelect_K3.SetTextByMater_K3(txtNumber, txtName, txtModel, txtUnit, 100, 100);
            Assert.Equal(new object[] { "", "0", "", "", "", "0" }, new object[] { txtNumber.Text, txtNumber.Tag, txtName.Text, txtModel.Text, txtUnit.Text, txtUnit.Tag });
            Assert.Equal(Color.Black, txtNumber.ForeColor);

            DataGridView grd = Grid(1, 1);
            Pick(0);
            ClsBaseDownSelect_K3.SetGridByMater_K3(grd, "垫", 0, 0, 100, 100);
            Assert.Equal("5", grd.Rows[0].Cells[0].Value);
            Pick(-1);
            ClsBaseDownSelect_K3.SetGridByMater_K3(grd, "垫", 0, 0, 100, 100);
            Assert.Equal(0, grd.Rows[0].Cells[0].Value);

            TextBox txtCur = new TextBox { Text = "美" }, txtRate = new TextBox();
            Pick(0);
            ClsBaseDownSelect.SetTextByCurrency(txtCur, txtRate, 100, 100);
            Assert.Equal(new object[] { "美元", "1", "6.5" }, new object[] { txtCur.Text, txtCur.Tag, txtRate.Text });
        }

        [Fact]
        public void Dialog_pick_fills_the_grid_row_over_the_narrowed_set_else_clears()
        {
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
            ClsBaseSelect_K3.SetGridByMater_K3(grd, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8);
            Assert.Equal(new object[] { "1", "01.001", "螺丝", "M3", "3", "PCS", "个", "2", "4" }, Row(grd, 0));
            Pick(-1);
            ClsBaseSelect_K3.SetGridByMater_K3(grd, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8);
            Assert.Equal(new object[] { "0", "", "", "", "0", "", "", "0", "0" }, Row(grd, 0));

            grd = Grid(3, 1);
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
            Assert.Equal(1, iListed);
            Assert.Equal(new object[] { "1", "01", "原材料" }, Row(grd, 0));
            Pick(-1);
            ClsBaseSelect_K3.SetGridByMaterGroup_K3(grd, 0, 0, 1, 2);
            Assert.Equal(new object[] { "0", "", "" }, Row(grd, 0));

            TextBox txt = new TextBox(), txtRate = new TextBox();
            Pick(0);
            ClsBaseSelect_K3.SetTextByCur_K3(txt, txtRate);
            Assert.Equal(new object[] { "港币", "1", "0.9" }, new object[] { txt.Text, txt.Tag, txtRate.Text });
            Pick(-1);
            ClsBaseSelect_K3.SetTextByCur_K3(txt, txtRate);
            Assert.Equal("", txt.Text);
        }

        [Fact]
        public void GetInfo_and_the_area_by_ID_name_and_number_found_or_cleared()
        {
            Sql("delete from Gy_AreaSet", "insert into Gy_AreaSet (HItemID,HNumber,HName) values (7,'GD','广东')");
            ClsGy_AreaSet_View oView = new ClsGy_AreaSet_View();
            Assert.True(oView.GetInfoByID(7));
            Assert.Equal("广东", oView.omodel.HName);
            Assert.False(oView.GetInfoByID(8));

            foreach (string sType in new[] { "ID", "Name", "number" })
            {
                ClsGy_AreaSet_Model oFound = new ClsGy_AreaSet_Model { HItemID = 7, HName = "广东", HNumber = "GD" };
                ClsGy_AreaSet_Model oMissing = new ClsGy_AreaSet_Model { HItemID = 8, HName = "广西", HNumber = "GX" };
                TextBox txt = new TextBox();
                ClsBaseShow.ShowTextByAreaSet(txt, oFound, sType);
                Assert.Equal(new object[] { "广东", "7" }, new object[] { txt.Text, txt.Tag });
                ClsBaseShow.ShowTextByAreaSet(txt, oMissing, sType);
                Assert.Equal("", txt.Text);
                DataGridView grd = Grid(4, 1);
                ClsBaseShow.ShowGridByAreaSet(grd, 0, 1, 2, 3, oFound, sType);
                Assert.Equal(new object[] { null, "7", "GD", "广东" }, Row(grd, 0));
                ClsBaseShow.ShowGridByAreaSet(grd, 0, 1, 2, 3, oMissing, sType);
                Assert.Equal(new object[] { null, "0", "", "" }, Row(grd, 0));
            }
        }
    }
}
