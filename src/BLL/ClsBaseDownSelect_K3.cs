/*
 * Static helpers that turn text typed into WinForms text boxes or grid cells into a record picked
 * from a DAL view's drop-down menu. Each method builds a where fragment starting with " and ("
 * that matches the typed text with LIKE '%…%' against HName and HNumber (and HModel in most
 * material lookups), runs it through a new view object's RefreshViewDownMenu with the x and y it
 * was given, and branches on the bool result. On true, header methods write the picked record's
 * name or number into Text, its HItemID into Tag and turn the text blue; grid methods write the
 * HItemID into one cell. On false they clear the box and set Tag to "0", or put 0 in the cell. No
 * state is kept between calls, and every piece of user text passes through SafeText before it is
 * pasted into SQL.
 */
using System;
using System.Drawing; 

namespace BLL 
{ 
	/// <summary>
	/// Has no fields and every member is static, so forms call it without an instance; each call
	/// creates its own view object, so one lookup cannot see another's results.
	/// </summary>
	public class ClsBaseDownSelect_K3
	{
        /// <summary>
        /// 转义查询文本中的单引号
        /// </summary>
        private static string SafeText(string s)
        {
            // Doubles every single quote so typed text stays inside the quoted SQL literal it is
            // pasted into; for example a'b becomes a''b. A null input becomes an empty string, so
            // a '%…%' pattern built from it becomes '%%' and matches any non-null value. Percent
            // and underscore are left as they are and keep their LIKE meaning.
            return s == null ? "" : s.Replace("'", "''");
        }

        #region 表头下拉菜单选项
        /// <summary>
        /// 根据输入显示编号查找物料表名称
        /// </summary>
        /// <param name="txt">物料显示编号</param>
        public static void SetTextByMater_K3(System.Windows.Forms.TextBox txt,System.Windows.Forms.TextBox txt2 ,System.Windows.Forms.TextBox txt3,int x,int y)
        {
            // A new view per call means oModel and omodel start fresh, so a failed lookup cannot
            // leave values from an earlier one.
            DAL.ClsK3_Material_View oView = new DAL.ClsK3_Material_View();
            // The same text is tried against name, number and model joined by or. An empty box
            // gives '%%' in all three patterns, so every row with a non-null name, number or model
            // is offered. x and y are passed to RefreshViewDownMenu unchanged.
            if (oView.RefreshViewDownMenu (" and ( HName like '%"+SafeText(txt.Text)+"%' or HNumber like '%"+SafeText(txt.Text) + "%'  or HModel like '%"+ SafeText(txt.Text)+"%' )" ,x,y ))
            {
                // The menu result is read from oModel, then the record is loaded again by its
                // HItemID through GetInfoByID and read from omodel. If that reload returns false,
                // nothing below runs and all three boxes keep what the user typed.
                if (oView.GetInfoByID(oView.oModel.HItemID))
                {
                    // The typed fragment is replaced by the full number. After a match, txt holds
                    // the number even if the user had typed part of a name or model.
                    txt.Text = oView.omodel.HNumber;
                    // Tag carries the selected HItemID as a string. Callers that need the id read
                    // Tag, and "0" is what the failure branch writes.
                    txt.Tag = oView.omodel.HItemID.ToString();
                    txt2.Text = oView.omodel.HName;
                    txt3.Text = oView.omodel.HModel;
                    txt.ForeColor = Color.Blue;
                    // SelectAll highlights the filled-in text, so the next keystroke replaces it
                    // instead of adding to it.
                    txt.SelectAll();
                }
                
            }
            else
            {
                // All three boxes are cleared, not only the one typed into, so a name and model
                // never stay beside an emptied number.
                txt.Text = ""; txt.Tag = "0";
                txt2.Text = ""; txt3.Text = ""; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据输入的物料名称查找
        /// </summary>
        public static void SetTextByMater_K3(System.Windows.Forms.TextBox txtNumber, System.Windows.Forms.TextBox txtName, System.Windows.Forms.TextBox txtModel, System.Windows.Forms.TextBox txtUnit, int x, int y)
        {
            // The material view finds the material; the unit view is used only after a match, to
            // turn the material's HUnitID into a unit name and id.
            DAL.ClsK3_Material_View oView = new DAL.ClsK3_Material_View();
            DAL.ClsK3_Unit_View oUnitView = new DAL.ClsK3_Unit_View();
            //只按有字的框查询，空框的 like '%%' 会在 or 中匹配全部；都空时列出全部
            string sWhere = (txtName.Text == "" ? "" : " or HName like '%" + SafeText(txtName.Text) + "%'") + (txtNumber.Text == "" ? "" : " or HNumber like '%" + SafeText(txtNumber.Text) + "%'") + (txtModel.Text == "" ? "" : " or HModel like '%" + SafeText(txtModel.Text) + "%'");
            // Example: with only txtName holding "bolt", sWhere is " or HName like '%bolt%'".
            // Substring(3) removes the leading " or", which is three characters, and the argument
            // becomes " and ( HName like '%bolt%' )". With two filled boxes, the second keeps its
            // " or", giving name or number.
            if (oView.RefreshViewDownMenu(sWhere == "" ? "" : " and (" + sWhere.Substring(3) + " )", x, y))
            {
                // As in the three-box overload, the full record is loaded again by the id the menu
                // returned, and the fields below are read from omodel.
                if (oView.GetInfoByID(oView.oModel.HItemID))
                {
                    // Number, name and model are all overwritten from the reloaded record. Text
                    // typed into the other boxes is replaced, so the four boxes always describe
                    // the same material.
                    txtNumber.Text = oView.omodel.HNumber;
                    txtNumber.Tag = oView.omodel.HItemID.ToString();
                    txtName.Text = oView.omodel.HName;
                    txtModel.Text = oView.omodel.HModel;
                    txtNumber.ForeColor = Color.Blue;
                    txtNumber.SelectAll();
                    // The unit comes from the HUnitID stored on the reloaded material, not from
                    // anything the user typed into txtUnit.
                    if (oUnitView.GetInfoByID(oView.omodel.HUnitID))
                    {
                        // The unit box gets the unit's name in Text and its HItemID in Tag, the
                        // same Text/Tag pairing the material boxes use.
                        txtUnit.Text = oUnitView.omodel.HName;
                        txtUnit.Tag = oUnitView.omodel.HItemID.ToString();
                    }
                    else
                    {
                        // A material whose unit cannot be loaded still keeps its own fields; only
                        // the unit box is cleared.
                        txtUnit.Text = ""; txtUnit.Tag = "0";
                    }
                }
                else
                {
                    // Unlike the three-box overload, a failed reload here clears every box, but
                    // ForeColor is left unchanged.
                    txtNumber.Text = ""; txtNumber.Tag = "0"; txtName.Text = ""; txtModel.Text = "";
                    txtUnit.Text = ""; txtUnit.Tag = "0";
                }

            }
            else
            {
                // When the menu returns false, everything is cleared and the number box goes back
                // to black. That includes the case where all three search boxes were empty and the
                // unfiltered list was shown.
                txtNumber.Text = ""; txtNumber.Tag = "0"; txtName.Text = ""; txtModel.Text = "";
                txtUnit.Text = ""; txtUnit.Tag = "0"; txtNumber.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据输入的物料名称查找
        /// </summary>
        public static void SetTextByMater_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Single-box variant: one text box receives the result, and the view is queried with
            // the same three-column pattern as the first overload.
            DAL.ClsK3_Material_View oView = new DAL.ClsK3_Material_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%'  or HModel like '%" + SafeText(txt.Text) + "%' )", x, y))
            {
                // No GetInfoByID reload happens here; the name and id are read directly from
                // oModel as returned by the menu.
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                // The failure branch resets Text, Tag and colour together, so a black, empty box
                // with Tag "0" is the state callers see after a lookup that returns no selection.
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据输入物料编码查询物料选择
        /// </summary>
        public static void SetTextByMaterNum_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Same query as the name variant above; the two differ only in which field of oModel
            // ends up in Text.
            DAL.ClsK3_Material_View oView = new DAL.ClsK3_Material_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%'  or HModel like '%" + SafeText(txt.Text) + "%' )", x, y))
            {
                // The number, not the name, goes into Text, so the box shows the code whether the
                // user searched by name, number or model.
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据计量单位名称查找
        /// </summary>
        public static void SetTextByUnit_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Units are searched by name and number only; no model column appears in this query.
            DAL.ClsK3_Unit_View oView = new DAL.ClsK3_Unit_View();
            // The closing bracket follows the HNumber pattern directly, so the fragment is " and (
            // HName like … or HNumber like …)". RefreshViewDownMenu receives it as a clause that
            // starts with " and".
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                // Text shows the unit name, while Tag holds its HItemID. A later edit of Text does
                // not change Tag, so the two stay as this call left them until the next lookup.
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据计量单位编码查找
        /// </summary>
        public static void SetTextByUnitNum_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            DAL.ClsK3_Unit_View oView = new DAL.ClsK3_Unit_View();
            // Number variant of the unit lookup: it uses the same where clause as SetTextByUnit_K3
            // and only writes HNumber instead of HName.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// 根据仓库名称查询
        /// </summary>
        public static void SetTextByWareHouse_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Warehouse lookup built on ClsK3_Warehouse_View, with the same name-or-number match
            // and the same success and failure handling as the unit lookup.
            DAL.ClsK3_Warehouse_View oView = new DAL.ClsK3_Warehouse_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                // After a pick, the warehouse name replaces whatever partial text was typed.
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                // Tag "0" marks no warehouse picked; it is a string, matching the
                // HItemID.ToString() written on success.
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据仓库编码查询
        /// </summary>
        public static void SetTextByWareHouseNum_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            DAL.ClsK3_Warehouse_View oView = new DAL.ClsK3_Warehouse_View();
            // Typing either part of a warehouse name or part of its number finds it here too,
            // since both columns are in the or.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 仓位选择
        /// </summary>
        public static void SetTextByStockPlace_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Stock place lookup through ClsK3_StockPlace_View; the typed text can match the name
            // or the number.
            DAL.ClsK3_StockPlace_View oView = new DAL.ClsK3_StockPlace_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                // The name variant puts HName in the box; the number variant that follows puts
                // HNumber.
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 仓位选择
        /// </summary>
        public static void SetTextByStockPlaceNum_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            DAL.ClsK3_StockPlace_View oView = new DAL.ClsK3_StockPlace_View();
            // The query is the same as SetTextByStockPlace_K3, so both variants find the same
            // record for the same input and differ only in the text shown.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 库区选择
        /// </summary>
        public static void SetTextByStockPlaceGroup_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Stock place group lookup through ClsK3_StockPlaceGroup_View, built the same way as
            // the stock place lookup.
            DAL.ClsK3_StockPlaceGroup_View oView = new DAL.ClsK3_StockPlaceGroup_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                // Failure clears only this one box; other boxes on the form that depend on the
                // group are not touched here.
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 库区选择
        /// </summary>
        public static void SetTextByStockPlaceGroupNum_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            DAL.ClsK3_StockPlaceGroup_View oView = new DAL.ClsK3_StockPlaceGroup_View();
            // The same input can be matched by name or by number; the result shown is the number.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// 根据人员名称查询
        /// </summary>
        public static void SetTextByEmployee_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Employee lookup through ClsK3_Employee_View. An empty box builds '%%' patterns, so
            // the menu is offered all employees with a non-null name or number.
            DAL.ClsK3_Employee_View oView = new DAL.ClsK3_Employee_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                // The employee name is shown and the id is kept in Tag; later code that needs the
                // employee must read Tag, not Text.
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据人员编码查询
        /// </summary>
        public static void SetTextByEmployeeNum_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            DAL.ClsK3_Employee_View oView = new DAL.ClsK3_Employee_View();
            // Same employee query as the name variant; the number is written back instead of the
            // name.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据部门名称查询
        /// </summary>
        public static void SetTextByDept_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Department lookup through ClsK3_Department_View, with the same name-or-number
            // pattern used by most header lookups.
            DAL.ClsK3_Department_View oView = new DAL.ClsK3_Department_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                // The department name replaces the typed text, and the box turns blue to show a
                // picked record.
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据部门编码查询
        /// </summary>
        public static void SetTextByDeptNum_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            DAL.ClsK3_Department_View oView = new DAL.ClsK3_Department_View();
            // Department number variant: the query is unchanged and only HNumber is written into
            // the box.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// 根据客户名称查询
        /// </summary>
        public static void SetTextByCustomer_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Customer lookup through ClsK3_Customer_View. Quotes in the typed text are doubled by
            // SafeText before the text is placed inside the LIKE patterns.
            DAL.ClsK3_Customer_View oView = new DAL.ClsK3_Customer_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                // The customer name fills the box and HItemID goes to Tag as text, for example
                // "15" for id 15.
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据客户编码查询
        /// </summary>
        public static void SetTextByCustomerNum_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            DAL.ClsK3_Customer_View oView = new DAL.ClsK3_Customer_View();
            // Customer number variant, sharing the query with the name variant above.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// 根据供应商名称查询
        /// </summary>
        public static void SetTextBySupplier_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Supplier lookup through ClsK3_Supplier_View, following the same false-means-clear
            // rule as the other header lookups.
            DAL.ClsK3_Supplier_View oView = new DAL.ClsK3_Supplier_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                // A false result clears Text and sets Tag to "0", whether or not an earlier call
                // had filled in a supplier.
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据供应商编码查询
        /// </summary>
        public static void SetTextBySupplierNum_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            DAL.ClsK3_Supplier_View oView = new DAL.ClsK3_Supplier_View();
            // Supplier number variant: HNumber is written, and the id in Tag is the same one the
            // name variant would store.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据物料组名称查询
        /// </summary>
        public static void SetTextByGroup_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Material group lookup through ClsK3_Group_View, matching name or number.
            DAL.ClsK3_Group_View oView = new DAL.ClsK3_Group_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据物料组编码查询
        /// </summary>
        public static void SetTextByGroupNum_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            DAL.ClsK3_Group_View oView = new DAL.ClsK3_Group_View();
            // Group number variant; the where clause is identical to SetTextByGroup_K3.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据工序名称查询
        /// </summary>
        public static void SetTextByProcess_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Process lookup through ClsK3_Process_View, where the typed text is matched against
            // name and number.
            DAL.ClsK3_Process_View oView = new DAL.ClsK3_Process_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                // The process name replaces the partial text; SelectAll on the next line lets the
                // user retype at once.
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据工序编码查询
        /// </summary>
        public static void SetTextByProcessNum_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            DAL.ClsK3_Process_View oView = new DAL.ClsK3_Process_View();
            // Process number variant; the query stays the same and the number is shown.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据来源名称查询
        /// </summary>
        public static void SetTextBySource_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Source lookup through ClsK3_Source_View, with the same shape as the other name
            // lookups.
            DAL.ClsK3_Source_View oView = new DAL.ClsK3_Source_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据来源编码查询
        /// </summary>
        public static void SetTextBySourceNum_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            DAL.ClsK3_Source_View oView = new DAL.ClsK3_Source_View();
            // Source number variant; it differs from the name variant only in writing HNumber.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据工作中心名称查询
        /// </summary>
        public static void SetTextByWorkCenter_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Work centre lookup through ClsK3_WorkCenter_View, where the text is matched against
            // name or number.
            DAL.ClsK3_WorkCenter_View oView = new DAL.ClsK3_WorkCenter_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据工作中心编码查询
        /// </summary>
        public static void SetTextByWorkCenterNum_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            DAL.ClsK3_WorkCenter_View oView = new DAL.ClsK3_WorkCenter_View();
            // Work centre number variant with the same query as the name variant.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据结算币别名称查询
        /// </summary>
        public static void SetTextByCurrency_K3(System.Windows.Forms.TextBox txt, System.Windows.Forms.TextBox txt2, int x, int y)
        {
            // Currency lookup through ClsK3_Currency_View. The text in txt is the only search
            // input, and txt is the only box changed in either branch.
            DAL.ClsK3_Currency_View oView = new DAL.ClsK3_Currency_View();
            // The currency is matched by name or number; the picked name and its id end up in txt.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName; 
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据结算方式查询
        /// </summary>
        public static void SetTextBySettleStyle_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Settlement style lookup through ClsK3_SettleStyle_View, matching the typed text
            // against name or number.
            DAL.ClsK3_SettleStyle_View oView = new DAL.ClsK3_SettleStyle_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                // The name is shown and the id is kept in Tag, following the same convention as
                // the other single-box lookups.
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 根据销售方式查询
        /// </summary>
        public static void SetTextBySellStyle_K3(System.Windows.Forms.TextBox txt, int x, int y)
        {
            // Sales style lookup through ClsK3_SellStyle_View, handled the same way as the
            // settlement style lookup.
            DAL.ClsK3_SellStyle_View oView = new DAL.ClsK3_SellStyle_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(txt.Text) + "%' or HNumber like '%" + SafeText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                // On a false result the box is emptied, Tag becomes "0" and the colour returns to
                // black.
                txt.Text = ""; txt.Tag = "0"; txt.ForeColor = Color.Black;
            }
        }
        #endregion
        #region 表体下拉菜单选项
        /// <summary>
        /// Writes the picked material's id into cell HMaterIDCol of row i. Here sWhere is raw
        /// search text that gets wrapped in LIKE patterns below, not a ready-made clause.
        /// </summary>
        public static void SetGridByMater_K3(System.Windows.Forms.DataGridView grdMain, string sWhere, int i, int HMaterIDCol, int x, int y)
        {
            DAL.ClsK3_Material_View oView = new DAL.ClsK3_Material_View();
            // Unlike most header material lookups, only name and number are matched here; text
            // that appears only in a model is not tried against HModel.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(sWhere) + "%' or HNumber like '%" + SafeText(sWhere) + "%' )", x, y))
            {
                // Row i and column HMaterIDCol must be valid indexes into grdMain.Rows and that
                // row's Cells, or the DataGridView indexer throws ArgumentOutOfRangeException.
                grdMain.Rows[i].Cells[HMaterIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                // Failure stores the integer 0, while success stores the id as a string, so code
                // that reads this cell should convert the value instead of casting it to one type.
                grdMain.Rows[i].Cells[HMaterIDCol].Value = 0;
            }

        }
        /// <summary>
        /// Unit id for one grid cell; it works like the material grid lookup but uses
        /// ClsK3_Unit_View.
        /// </summary>
        public static void SetGridByUnit_K3(System.Windows.Forms.DataGridView grdMain, string sWhere, int i, int HUnitIDCol, int x, int y)
        {
            DAL.ClsK3_Unit_View oView = new DAL.ClsK3_Unit_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(sWhere) + "%' or HNumber like '%" + SafeText(sWhere) + "%' )", x, y))
            {
                // Only the id cell changes; any name or number columns in the row must be filled
                // in by the caller.
                grdMain.Rows[i].Cells[HUnitIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HUnitIDCol].Value = 0;
            }
        }
        /// <summary>
        /// Warehouse id for cell HWhIDCol of row i, built the same way as the other grid lookups.
        /// </summary>
        public static void SetGridByWareHouse_K3(System.Windows.Forms.DataGridView grdMain, string sWhere, int i, int HWhIDCol, int x, int y)
        {
            DAL.ClsK3_Warehouse_View oView = new DAL.ClsK3_Warehouse_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(sWhere) + "%' or HNumber like '%" + SafeText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HWhIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                // A false result overwrites any earlier warehouse id in the cell with 0.
                grdMain.Rows[i].Cells[HWhIDCol].Value = 0;
            }
        }
        /// <summary>
        /// Stock place id for one grid cell through ClsK3_StockPlace_View.
        /// </summary>
        public static void SetGridByStockPlace_K3(System.Windows.Forms.DataGridView grdMain, string sWhere, int i, int HStockPlaceIDCol, int x, int y)
        {
            DAL.ClsK3_StockPlace_View oView = new DAL.ClsK3_StockPlace_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(sWhere) + "%' or HNumber like '%" + SafeText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HStockPlaceIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HStockPlaceIDCol].Value = 0;
            }
        }
        /// <summary>
        /// Stock place group id for one grid cell through ClsK3_StockPlaceGroup_View.
        /// </summary>
        public static void SetGridByStockPlaceGroup_K3(System.Windows.Forms.DataGridView grdMain, string sWhere, int i, int HStockPlaceGroupIDCol, int x, int y)
        {
            DAL.ClsK3_StockPlaceGroup_View oView = new DAL.ClsK3_StockPlaceGroup_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(sWhere) + "%' or HNumber like '%" + SafeText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HStockPlaceGroupIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HStockPlaceGroupIDCol].Value = 0;
            }
        }
        /// <summary>
        /// Employee id for cell HEmpIDCol of row i; an empty sWhere becomes '%%' and offers every
        /// employee with a non-null name or number.
        /// </summary>
        public static void SetGridByEmp_K3(System.Windows.Forms.DataGridView grdMain, string sWhere, int i, int HEmpIDCol, int x, int y)
        {
            DAL.ClsK3_Employee_View oView = new DAL.ClsK3_Employee_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(sWhere) + "%' or HNumber like '%" + SafeText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HEmpIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HEmpIDCol].Value = 0;
            }

        }
        /// <summary>
        /// Department id for cell HDeptIDCol of row i through ClsK3_Department_View.
        /// </summary>
        public static void SetGridByDept_K3(System.Windows.Forms.DataGridView grdMain, string sWhere, int i, int HDeptIDCol, int x, int y)
        {
            DAL.ClsK3_Department_View oView = new DAL.ClsK3_Department_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(sWhere) + "%' or HNumber like '%" + SafeText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HDeptIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HDeptIDCol].Value = 0;
            }

        }
        /// <summary>
        /// Customer id for one grid cell; quotes in sWhere are doubled by SafeText before the text
        /// is placed in the query.
        /// </summary>
        public static void SetGridByCustomer_K3(System.Windows.Forms.DataGridView grdMain, string sWhere, int i, int HCustomerIDCol, int x, int y)
        {
            DAL.ClsK3_Customer_View oView = new DAL.ClsK3_Customer_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(sWhere) + "%' or HNumber like '%" + SafeText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HCustomerIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HCustomerIDCol].Value = 0;
            }
        }
        /// <summary>
        /// Supplier id for cell HSupplierIDCol of row i through ClsK3_Supplier_View.
        /// </summary>
        public static void SetGridBySupplier_K3(System.Windows.Forms.DataGridView grdMain, string sWhere, int i, int HSupplierIDCol, int x, int y)
        {
            DAL.ClsK3_Supplier_View oView = new DAL.ClsK3_Supplier_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(sWhere) + "%' or HNumber like '%" + SafeText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HSupplierIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HSupplierIDCol].Value = 0;
            }
        }
        /// <summary>
        /// Material group id for one grid cell through ClsK3_Group_View.
        /// </summary>
        public static void SetGridByGroup_K3(System.Windows.Forms.DataGridView grdMain, string sWhere, int i, int HGroupIDCol, int x, int y)
        {
            DAL.ClsK3_Group_View oView = new DAL.ClsK3_Group_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(sWhere) + "%' or HNumber like '%" + SafeText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HGroupIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HGroupIDCol].Value = 0;
            }
        }
        /// <summary>
        /// Process id for cell HProcIDCol of row i through ClsK3_Process_View.
        /// </summary>
        public static void SetGridByProc_K3(System.Windows.Forms.DataGridView grdMain, string sWhere, int i, int HProcIDCol, int x, int y)
        {
            DAL.ClsK3_Process_View oView = new DAL.ClsK3_Process_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(sWhere) + "%' or HNumber like '%" + SafeText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HProcIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HProcIDCol].Value = 0;
            }
        }
        /// <summary>
        /// Source id for one grid cell through ClsK3_Source_View.
        /// </summary>
        public static void SetGridBySource_K3(System.Windows.Forms.DataGridView grdMain, string sWhere, int i, int HSourceIDCol, int x, int y)
        {
            DAL.ClsK3_Source_View oView = new DAL.ClsK3_Source_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(sWhere) + "%' or HNumber like '%" + SafeText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HSourceIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HSourceIDCol].Value = 0;
            }
        }
        /// <summary>
        /// Work centre id for cell HWorkCenterIDCol of row i through ClsK3_WorkCenter_View.
        /// </summary>
        public static void SetGridByWorkCenter_K3(System.Windows.Forms.DataGridView grdMain, string sWhere, int i, int HWorkCenterIDCol, int x, int y)
        {
            DAL.ClsK3_WorkCenter_View oView = new DAL.ClsK3_WorkCenter_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(sWhere) + "%' or HNumber like '%" + SafeText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HWorkCenterIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HWorkCenterIDCol].Value = 0;
            }
        }
        /// <summary>
        /// Property id through ClsK3_Property_View. This grid lookup has no header-box counterpart
        /// in this class.
        /// </summary>
        public static void SetGridByProperty_K3(System.Windows.Forms.DataGridView grdMain, string sWhere, int i, int HPropertyIDCol, int x, int y)
        {
            DAL.ClsK3_Property_View oView = new DAL.ClsK3_Property_View();
            // The where clause has the same name-or-number shape as the other grid lookups.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SafeText(sWhere) + "%' or HNumber like '%" + SafeText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HPropertyIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                // Here too, the no-match case writes the integer 0, while a match writes the id as
                // a string.
                grdMain.Rows[i].Cells[HPropertyIDCol].Value = 0;
            }
        }
        #endregion
	}
}
