/*
 * Fills WinForms text boxes and grid cells from searches against DAL view objects, driven by what
 * the user typed. Each method creates a view, builds a SQL filter fragment that matches the typed
 * text, and passes it with x and y to that view's RefreshViewDownMenu. SqlText doubles the quotes
 * in the typed text before it goes into the fragment. If the call returns true, the method reads
 * the picked row from the view's oModel and writes its name or number, plus its HItemID, back to
 * the control. If it returns false, it resets the control to an empty, zero-id state; text boxes
 * keep the id in Tag, while grid methods write it into one column of row i.
 */
using System;
using System.Windows.Forms;

namespace BLL
{
    /// <summary>
    /// Holds only static members and no fields. Each public method works solely through the control
    /// it is given and a view object it creates for that call, so calls share no state and can run
    /// in any order.
    /// </summary>
    public class ClsBaseDownSelect
    {
        /// <summary>
        /// Doubles each apostrophe so the text can sit inside a single-quoted SQL literal; for
        /// example, a'b becomes a''b, and the quote stays part of the search value instead of
        /// closing the literal. Null becomes the empty string, which inside a '%...%' pattern
        /// matches every non-null value. The LIKE wildcards % and _ pass through unchanged, so a
        /// user who types them still gets wildcard matching.
        /// </summary>
        private static string SqlText(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        /// <summary>
        /// 岗位选择
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByPost(TextBox txt, int x, int y)
        {
            // The view is created fresh on each call and discarded on return. Its oModel is read
            // only after RefreshViewDownMenu has reported success, because on failure there is no
            // picked row to take fields from.
            DAL.ClsGy_Post_View d = new DAL.ClsGy_Post_View();

            // The same typed text is matched against both HName and HNumber, so a user can search
            // by either. For the text A1 the fragment is " and ( HName like '%A1%' or HNumber like
            // '%A1%')". An empty box gives like '%%' on both columns, which lets every row with a
            // non-null name or number through. x and y are passed on unchanged.
            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                // The box shows the readable name, while the record id travels separately in Tag
                // as a string. The text alone is not enough to identify the record, because
                // several rows can share a name.
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();  
                // Blue text together with a non-"0" Tag marks a box that holds a picked record.
                // SelectAll highlights the whole name, so the next keystroke replaces it rather
                // than appending to it, and a new search starts from fresh text.
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                // On a miss the text is cleared and Tag becomes "0" as the no-selection id. The
                // colour returns to black so that a box left blue by an earlier pick no longer
                // looks selected. Resetting all three together means a cleared box never keeps an
                // old id.
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

       
        /// <summary>
        /// 工价类型选择
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByWorkPayType(TextBox txt, int x, int y)
        {
            // Same flow as SetTextByPost, but against the work pay type view. Any change to the
            // filter or to the hit and miss handling has to be made here too, because each lookup
            // repeats the logic instead of sharing it.
            DAL.ClsGy_WorkPayType_View d = new DAL.ClsGy_WorkPayType_View();

            // Searches name or number with the typed text, so a partial entry such as the first
            // few characters of a code already narrows the list.
            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 部门选择txt
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByDepartment(TextBox txt, int x, int y)
        {
            // Uses the same view, filter and field writes as SetTextByDept, so the two return the
            // same result for the same text.
            DAL.ClsGy_Department_View d = new DAL.ClsGy_Department_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                // Tag gets HItemID as text; a caller that needs the numeric id has to parse it
                // back from the string.
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 设置来源h
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextBySource(TextBox txt, int x, int y)
        {
            // Fills the box with the source's name. SetTextBySourceNum below runs the identical
            // query but shows the number instead.
            DAL.ClsGy_Source_View d = new DAL.ClsGy_Source_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }
        /// <summary>
        /// Number variant of SetTextBySource: same view and same filter, but the box shows HNumber
        /// instead of HName. Because the filter also matches HNumber, running the lookup again on a
        /// box showing 003 searches HNumber like '%003%', which finds the same record along with
        /// any other number containing 003.
        /// </summary>
        public static void SetTextBySourceNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_Source_View d = new DAL.ClsGy_Source_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                // This write of HNumber is the only difference from the name variant; Tag and the
                // colour are handled the same way.
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 设置类型
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByConkType(TextBox txt, int x, int y)
        {
            // Looks up in the ConkType view and shows the name; the number counterpart is
            // SetTextByConkTypeNum.
            DAL.ClsGy_ConkType_View d = new DAL.ClsGy_ConkType_View();

            // As elsewhere, an empty box produces like '%%' on both columns, so the search is not
            // narrowed at all.
            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }
        /// <summary>
        /// Same query as SetTextByConkType, so the two can be swapped without changing which record
        /// is found; only the text written to the box differs (HNumber here).
        /// </summary>
        public static void SetTextByConkTypeNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_ConkType_View d = new DAL.ClsGy_ConkType_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 模具类型
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByMouldType(TextBox txt, int x, int y)
        {
            // Mould type lookup; the id is stored as a string in Tag, and a miss leaves "0" there.
            DAL.ClsGy_MouldType_View d = new DAL.ClsGy_MouldType_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 设置组别
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByICBomGroup(TextBox txt, int x, int y)
        {
            // Lookup against the ICBomGroup view, showing the group name. A miss clears the box
            // rather than keeping the typed text, so the user has to retype to search again.
            DAL.ClsGy_ICBomGroup_View d = new DAL.ClsGy_ICBomGroup_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 设备
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByEquipMent(TextBox txt, int x, int y)
        {
            // Equipment lookup that shows the name; SetTextByEquipMentNum shows the number for the
            // same record.
            DAL.ClsGy_EquipMent_View d = new DAL.ClsGy_EquipMent_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }
        /// <summary>
        /// Number variant for equipment. Since name and number are both searched, a box filled with
        /// a number by this method can be looked up again with SetTextByEquipMent, and the reverse
        /// also works.
        /// </summary>
        public static void SetTextByEquipMentNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_EquipMent_View d = new DAL.ClsGy_EquipMent_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 性质
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByProperty(TextBox txt, int x, int y)
        {
            // Property lookup; the text written is HName and the id goes into Tag.
            DAL.ClsGy_Property_View d = new DAL.ClsGy_Property_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 材料
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByMater(TextBox txt, int x, int y)
        {
            // Material lookup, the only text-box search that also looks at HModel.
            DAL.ClsGy_Material_View d = new DAL.ClsGy_Material_View();

            // Three columns are OR-ed together with the same text. For the text M8 the fragment is
            // " and ( HName like '%M8%' or HNumber like '%M8%' or HModel like '%M8%' )", so a
            // match on model alone is enough for a row to qualify.
            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%'"
                    + " or HModel like '%" + SqlText(txt.Text) + "%' )", x, y))
            {
                // Even when the match came through HModel, the box shows HName, so the text the
                // user sees can differ from what they typed.
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Number variant of SetTextByMater with the same three-column filter, so HModel also
        /// counts here; the box receives HNumber.
        /// </summary>
        public static void SetTextByMaterNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_Material_View d = new DAL.ClsGy_Material_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%'"
                    + " or HModel like '%" + SqlText(txt.Text) + "%' )", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 计量单位
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByUnit(TextBox txt, int x, int y)
        {
            // Unit lookup showing the unit name; the id is kept in Tag as text.
            DAL.ClsGy_Unit_View d = new DAL.ClsGy_Unit_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Unit number variant. Only the displayed field changes; the query and the reset on a miss
        /// are the same as in SetTextByUnit.
        /// </summary>
        public static void SetTextByUnitNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_Unit_View d = new DAL.ClsGy_Unit_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 仓库
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByWarehouse(TextBox txt, int x, int y)
        {
            // Warehouse lookup against ClsGy_Warehouse_View.
            DAL.ClsGy_Warehouse_View d = new DAL.ClsGy_Warehouse_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }
        /// <summary>
        /// 仓库
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByVirtualWarehouse(TextBox txt, int x, int y)
        {
            // Shares its summary with SetTextByWarehouse but queries ClsGy_VirtualWarehouse_View,
            // so the id placed in Tag comes from the virtual warehouse view, not the warehouse
            // view.
            DAL.ClsGy_VirtualWarehouse_View d = new DAL.ClsGy_VirtualWarehouse_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }
        /// <summary>
        /// Number variant of SetTextByWarehouse, the non-virtual one. It queries
        /// ClsGy_Warehouse_View, and no number variant exists for the virtual view.
        /// </summary>
        public static void SetTextByWarehouseNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_Warehouse_View d = new DAL.ClsGy_Warehouse_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 库位
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByStockPlace(TextBox txt, int x, int y)
        {
            // Stock place lookup showing the name. SetTextByStockPlaceNum shows the number for the
            // same query.
            DAL.ClsGy_StockPlace_View d = new DAL.ClsGy_StockPlace_View();

            // Typed text is matched as a substring, so a short entry can match many stock places;
            // the view's RefreshViewDownMenu decides which one ends up in oModel.
            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Number variant for stock places; the box receives HNumber while Tag still carries
        /// HItemID.
        /// </summary>
        public static void SetTextByStockPlaceNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_StockPlace_View d = new DAL.ClsGy_StockPlace_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 库位分组
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByStockPlaceGroup(TextBox txt, int x, int y)
        {
            // Stock place group lookup. Groups come from their own view, so their ids live apart
            // from stock place ids even though both end up in a Tag.
            DAL.ClsGy_StockPlaceGroup_View d = new DAL.ClsGy_StockPlaceGroup_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Number variant for stock place groups, with the same filter and reset behaviour as the
        /// name variant.
        /// </summary>
        public static void SetTextByStockPlaceGroupNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_StockPlaceGroup_View d = new DAL.ClsGy_StockPlaceGroup_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 维修
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByRepair(TextBox txt, int x, int y)
        {
            // Repair lookup that shows the name; a miss resets Tag to "0".
            DAL.ClsGy_Repair_View d = new DAL.ClsGy_Repair_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Repair number variant; because of the shared filter, a number shown here is still found
        /// when the lookup runs again.
        /// </summary>
        public static void SetTextByRepairNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_Repair_View d = new DAL.ClsGy_Repair_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 人员
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByEmployee(TextBox txt, int x, int y)
        {
            // Employee lookup by name or number; the box shows the employee's name.
            DAL.ClsGy_Employee_View d = new DAL.ClsGy_Employee_View();

            // Both patterns reuse the same escaped text, so a quote typed in a name search is
            // doubled in both places.
            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Employee number variant. Pairing it with SetTextByEmployee lets one box show the number
        /// and another the name for the same id.
        /// </summary>
        public static void SetTextByEmployeeNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_Employee_View d = new DAL.ClsGy_Employee_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 部门
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByDept(TextBox txt, int x, int y)
        {
            // Department lookup that gives the same result as SetTextByDepartment for the same
            // text.
            DAL.ClsGy_Department_View d = new DAL.ClsGy_Department_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Department number variant; no number variant exists alongside SetTextByDepartment, so
        /// this is the one to use when the code should be shown.
        /// </summary>
        public static void SetTextByDeptNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_Department_View d = new DAL.ClsGy_Department_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 客户
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByCustomer(TextBox txt, int x, int y)
        {
            // Customer lookup showing the customer name, with the id in Tag.
            DAL.ClsGy_Customer_View d = new DAL.ClsGy_Customer_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Customer number variant; the box shows HNumber and uses the same reset on a miss.
        /// </summary>
        public static void SetTextByCustomerNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_Customer_View d = new DAL.ClsGy_Customer_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 供应商
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextBySupplier(TextBox txt, int x, int y)
        {
            // Supplier lookup showing the name; a miss clears the box, turns it black and sets Tag
            // to "0".
            DAL.ClsGy_Supplier_View d = new DAL.ClsGy_Supplier_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Supplier number variant with the same two-column filter.
        /// </summary>
        public static void SetTextBySupplierNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_Supplier_View d = new DAL.ClsGy_Supplier_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 组
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByGroup(TextBox txt, int x, int y)
        {
            // Group lookup against ClsGy_Group_View, a different view from the ICBomGroup and
            // stock place group lookups.
            DAL.ClsGy_Group_View d = new DAL.ClsGy_Group_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Group number variant; the box text is HNumber, while Tag still holds the id used to
        /// identify the record.
        /// </summary>
        public static void SetTextByGroupNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_Group_View d = new DAL.ClsGy_Group_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 工序
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByProcess(TextBox txt, int x, int y)
        {
            // Process lookup showing the process name.
            DAL.ClsGy_Process_View d = new DAL.ClsGy_Process_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }
        /// <summary>
        /// Process number variant with the same filter, so a shown number finds its record again.
        /// </summary>
        public static void SetTextByProcessNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_Process_View d = new DAL.ClsGy_Process_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }



        /// <summary>
        /// 工种
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByWorkType(TextBox txt, int x, int y)
        {
            // Work type lookup; the text written is HName.
            DAL.ClsGy_WorkType_View d = new DAL.ClsGy_WorkType_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Work type number variant; only the field written to the box differs from
        /// SetTextByWorkType.
        /// </summary>
        public static void SetTextByWorkTypeNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_WorkType_View d = new DAL.ClsGy_WorkType_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 补贴项目
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByDuSubsidyItem(TextBox txt, int x, int y)
        {
            // Subsidy item lookup showing the item name, with the id kept as text in Tag.
            DAL.ClsGy_DuSubsidyItem_View d = new DAL.ClsGy_DuSubsidyItem_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }
        /// <summary>
        /// Subsidy item number variant; the box shows HNumber.
        /// </summary>
        public static void SetTextByDuSubsidyItemNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_DuSubsidyItem_View d = new DAL.ClsGy_DuSubsidyItem_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 休假
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByLeave(TextBox txt, int x, int y)
        {
            // Leave lookup that matches name or number and shows the name.
            DAL.ClsGy_Leave_View d = new DAL.ClsGy_Leave_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }
        /// <summary>
        /// Leave number variant, sharing the query and the reset on a miss with SetTextByLeave.
        /// </summary>
        public static void SetTextByLeaveNum(TextBox txt, int x, int y)
        {
            DAL.ClsGy_Leave_View d = new DAL.ClsGy_Leave_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 币种
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByCurrency(TextBox txt, TextBox txtRate, int x, int y)
        {
            // Takes a second box for the exchange rate, and both boxes feed the same search.
            // Either box can select the currency, so a rate typed alone is enough to find one.
            DAL.ClsGy_Currency_View d = new DAL.ClsGy_Currency_View();

            //只按有字的框查询，空框的 like '%%' 会在 or 中匹配全部；都空时列出全部
            string sWhere = (txt.Text == "" ? "" : " or HName like '%" + SqlText(txt.Text) + "%' or  HNumber like '%" + SqlText(txt.Text) + "%'") + (txtRate.Text == "" ? "" : " or HExchangeRate like '%" + SqlText(txtRate.Text) + "%'");
            // Each non-empty box adds terms that start with " or", and Substring(3) strips the
            // first three characters, " or", before the terms are wrapped in " and (...)". For a
            // name box of US and an empty rate box, the result is " and ( HName like '%US%' or
            // HNumber like '%US%')". With only the rate 6.5 it becomes " and ( HExchangeRate like
            // '%6.5%')". When both boxes are empty, an empty string is passed and no condition is
            // added.
            if (d.RefreshViewDownMenu(sWhere == "" ? "" : " and (" + sWhere.Substring(3) + ")", x, y))
            {
                // On a hit the name and id go into the currency box as in the other lookups, and
                // the rate box is written as well. Only the currency box is coloured and selected.
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txtRate.Text = d.omodel.HExchangeRate.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                // On a miss only the currency box is reset; the rate box keeps whatever it held.
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 采购结算方式
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextBySettleStyle(TextBox txt, int x, int y)
        {
            // Purchase settlement style lookup showing the style name.
            DAL.ClsGy_SettleStyle_View d = new DAL.ClsGy_SettleStyle_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 采购入库方式
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByPoStockStyle(TextBox txt, int x, int y)
        {
            // Purchase stock-in style lookup; it follows the same hit and miss handling as the
            // other single-box lookups.
            DAL.ClsGy_PoStockStyle_View d = new DAL.ClsGy_PoStockStyle_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 销售结算方式
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextBySellStyle(TextBox txt, int x, int y)
        {
            // Sales settlement style lookup, using its own view separate from the purchase
            // settlement styles.
            DAL.ClsGy_SellStyle_View d = new DAL.ClsGy_SellStyle_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 银行名称
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByBank(TextBox txt, int x, int y)
        {
            // Bank lookup matching name or number and showing the bank name.
            DAL.ClsGy_Bank_View d = new DAL.ClsGy_Bank_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 运输公司
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByConveyComp(TextBox txt, int x, int y)
        {
            // Transport company lookup; the box shows the company name and Tag holds its id.
            DAL.ClsGy_ConveyComp_View d = new DAL.ClsGy_ConveyComp_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// 运输类型
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByConveyType(TextBox txt, int x, int y)
        {
            // Transport type lookup with the same two-column filter and reset behaviour.
            DAL.ClsGy_ConveyType_View d = new DAL.ClsGy_ConveyType_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = d.oModel.HName;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }
        /// <summary>
        /// 设置ICMO生产工单号
        /// </summary>
        /// <param name="txt"></param>
        public static void SetTextByICMOBillNo(TextBox txt, int x, int y)
        {
            // Work order lookup against ClsK3_ICMOBill_View, the only view here outside the ClsGy_
            // family.
            DAL.ClsK3_ICMOBill_View d = new DAL.ClsK3_ICMOBill_View();
            // Only HNumber is searched, so there are no parentheses around a single condition, and
            // typing part of a name finds nothing. For MO12 the fragment is " and HNumber like
            // '%MO12%'".
            if (d.RefreshViewDownMenu(" and HNumber like '%" + SqlText(txt.Text) + "%'", x, y))
            {
                // The box shows the bill number, the same column the search used, so a repeated
                // lookup on the shown text finds the same bill.
                txt.Text = d.oModel.HNumber;
                txt.Tag = d.oModel.HItemID.ToString();
                txt.ForeColor = System.Drawing.Color.Blue;
                txt.SelectAll();
            }
            else
            {
                // A miss clears the box and turns it black, as in the other lookups.
                txt.Text = "";
                txt.Tag = 0;
                txt.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Grid counterpart of the text-box lookups. Despite its name, sWhere is the search text,
        /// which is escaped and placed into both LIKE patterns. Only the cell at row i, column
        /// HSchClassIDCol is written, and i and the column index must be in range because the row
        /// and cell indexers throw ArgumentOutOfRangeException otherwise.
        /// </summary>
        public static void SetGridByShifts(DataGridView grdMain,string sWhere, int i,int HSchClassIDCol, int x, int y)
        {
            DAL.ClsGy_Shifts_View d = new DAL.ClsGy_Shifts_View();
            // An empty sWhere gives like '%%' on both columns, so the search is not narrowed.
            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                // A hit stores HItemID as a string, while a miss stores the integer 0, so code
                // reading this cell sees a string after a hit and an int after a miss.
                grdMain.Rows[i].Cells[HSchClassIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                // Writing 0 replaces any id left from an earlier pick, so a failed search never
                // leaves an old id in the row.
                grdMain.Rows[i].Cells[HSchClassIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 班次
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByClassTimePrj(DataGridView grdMain, string sWhere, int i, int HCTPrjIDCol, int x, int y)
        {
            // Class-time lookup for one grid cell, following the same flow as SetGridByShifts with
            // its own view.
            DAL.ClsGy_ClassTimePrj_View d = new DAL.ClsGy_ClassTimePrj_View();
            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                // Only the id column changes; no name or number is written back to the grid.
                grdMain.Rows[i].Cells[HCTPrjIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HCTPrjIDCol].Value =0;
            }
        }

        /// <summary>
        /// 设置岗位
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByPost(DataGridView grdMain, string sWhere, int i, int HPostIDCol, int x, int y)
        {
            // Post lookup for a grid cell; it runs the same query as SetTextByPost but puts the id
            // into column HPostIDCol of row i.
            DAL.ClsGy_Post_View d = new DAL.ClsGy_Post_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HPostIDCol].Value = d.oModel.HItemID.ToString(); ;
            }
            else
            {
                grdMain.Rows[i].Cells[HPostIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置来源
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridBySource(DataGridView grdMain, string sWhere, int i, int HSourceIDCol, int x, int y)
        {
            // Source lookup for a grid row; the name shown in the row, if any, is not updated by
            // this method.
            DAL.ClsGy_Source_View d = new DAL.ClsGy_Source_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HSourceIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HSourceIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置不良原因
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByBadReason(DataGridView grdMain, string sWhere, int i, int HBadReasonIDCol, int x, int y)
        {
            // Bad-reason lookup, which has no text-box counterpart here. A miss writes 0 into
            // HBadReasonIDCol.
            DAL.ClsGy_BadReason_View d = new DAL.ClsGy_BadReason_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HBadReasonIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HBadReasonIDCol].Value =0;
            }
        }

        /// <summary>
        /// 设置性质
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByProperty(DataGridView grdMain, string sWhere, int i, int HPropertyIDCol, int x, int y)
        {
            // Property lookup for a grid cell, matching name or number with the text in sWhere.
            DAL.ClsGy_Property_View d = new DAL.ClsGy_Property_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HPropertyIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HPropertyIDCol].Value = 0; 
            }
        }

        /// <summary>
        /// 设置维修
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByRepair(DataGridView grdMain, string sWhere, int i, int HRepairIDCol, int x, int y)
        {
            // Repair lookup for a grid cell, querying the same view as SetTextByRepair.
            DAL.ClsGy_Repair_View d = new DAL.ClsGy_Repair_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HRepairIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HRepairIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置缺件原因
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByConkReason(DataGridView grdMain, string sWhere, int i, int HConkReasonIDCol, int x, int y)
        {
            // Shortage-reason lookup for a grid cell; the id is written as a string on a hit.
            DAL.ClsGy_ConkReason_View d = new DAL.ClsGy_ConkReason_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HConkReasonIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HConkReasonIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置工作中心
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByWorkCenter(DataGridView grdMain, string sWhere, int i, int HWorkCenterIDCol, int x, int y)
        {
            // Work center lookup, available only in this grid form. The same column receives
            // either the found id or 0.
            DAL.ClsGy_WorkCenter_View d = new DAL.ClsGy_WorkCenter_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HWorkCenterIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HWorkCenterIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置修检方式
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByRepairCheck(DataGridView grdMain, string sWhere, int i, int HRepairCheckIDCol, int x, int y)
        {
            // Repair-check lookup for a grid cell; the blank line inside the hit branch does not
            // change its behaviour.
            DAL.ClsGy_RepairCheck_View d = new DAL.ClsGy_RepairCheck_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HRepairCheckIDCol].Value = d.oModel.HItemID.ToString();

            }
            else
            {
                grdMain.Rows[i].Cells[HRepairCheckIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置设备
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByEquipMent(DataGridView grdMain, string sWhere, int i, int HEquipIDCol, int x, int y)
        {
            // Equipment lookup for a grid cell, querying the same view as SetTextByEquipMent.
            DAL.ClsGy_EquipMent_View d = new DAL.ClsGy_EquipMent_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HEquipIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HEquipIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置材料
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByMater(DataGridView grdMain, string sWhere, int i, int HMaterIDCol, int x, int y)
        {
            DAL.ClsGy_Material_View d = new DAL.ClsGy_Material_View();

            // Unlike SetTextByMater, this grid lookup matches only HName and HNumber and not
            // HModel, so text that appears only in a model finds no material here.
            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HMaterIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HMaterIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置单位
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByUnit(DataGridView grdMain, string sWhere, int i, int HUnitIDCol, int x, int y)
        {
            // Unit lookup for a grid cell; the found id goes into HUnitIDCol as text.
            DAL.ClsGy_Unit_View d = new DAL.ClsGy_Unit_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HUnitIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HUnitIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置仓库
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByWareHouse(DataGridView grdMain, string sWhere, int i, int HWhIDCol, int x, int y)
        {
            // Warehouse lookup for a grid cell, using ClsGy_Warehouse_View.
            DAL.ClsGy_Warehouse_View d = new DAL.ClsGy_Warehouse_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HWhIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HWhIDCol].Value = 0; 
            }
        }
        /// <summary>
        /// 设置仓库
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByVirtualWareHouse(DataGridView grdMain, string sWhere, int i, int HWhIDCol, int x, int y)
        {
            // Shares its summary and its column parameter name with SetGridByWareHouse, but reads
            // ClsGy_VirtualWarehouse_View, so the id written comes from the virtual warehouse
            // view.
            DAL.ClsGy_VirtualWarehouse_View d = new DAL.ClsGy_VirtualWarehouse_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HWhIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HWhIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置库位
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByStockPlace(DataGridView grdMain, string sWhere, int i, int HStockPlaceIDCol, int x, int y)
        {
            // Stock place lookup for a grid cell; a miss writes 0 into HStockPlaceIDCol.
            DAL.ClsGy_StockPlace_View d = new DAL.ClsGy_StockPlace_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HStockPlaceIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HStockPlaceIDCol].Value = 0; 
            }
        }

        /// <summary>
        /// 设置库位分组
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByStockPlaceGroup(DataGridView grdMain, string sWhere, int i, int HStockPlaceGroupIDCol, int x, int y)
        {
            // Stock place group lookup for a grid cell, using the group view rather than the stock
            // place view.
            DAL.ClsGy_StockPlaceGroup_View d = new DAL.ClsGy_StockPlaceGroup_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HStockPlaceGroupIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HStockPlaceGroupIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置人员
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByEmp(DataGridView grdMain, string sWhere, int i,int HEmpIDCol, int x, int y)
        {
            // Employee lookup for a grid cell; the id from ClsGy_Employee_View goes into column
            // HEmpIDCol.
            DAL.ClsGy_Employee_View d = new DAL.ClsGy_Employee_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HEmpIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HEmpIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置部门
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByDept(DataGridView grdMain, string sWhere, int i, int HDeptIDCol, int x, int y)
        {
            // Department lookup for a grid cell, querying the same view as SetTextByDept and
            // SetTextByDepartment.
            DAL.ClsGy_Department_View d = new DAL.ClsGy_Department_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HDeptIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HDeptIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置客户
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByCustomer(DataGridView grdMain, string sWhere, int i, int HCustomerIDCol, int x, int y)
        {
            // Customer lookup for a grid cell, using the same two-column filter as the text-box
            // version.
            DAL.ClsGy_Customer_View d = new DAL.ClsGy_Customer_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HCustomerIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HCustomerIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置供应商
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridBySupplier(DataGridView grdMain, string sWhere, int i, int HSupplierIDCol, int x, int y)
        {
            // Supplier lookup for a grid cell; the search text is escaped by SetText before use.
            DAL.ClsGy_Supplier_View d = new DAL.ClsGy_Supplier_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HSupplierIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HSupplierIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置组
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByGroup(DataGridView grdMain, string sWhere, int i, int HGroupIDCol, int x, int y)
        {
            // Group lookup for a grid cell, using ClsGy_Group_View.
            DAL.ClsGy_Group_View d = new DAL.ClsGy_Group_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HGroupIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HGroupIDCol].Value =0;
            }
        }

        /// <summary>
        /// 设置工序
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByProc(DataGridView grdMain, string sWhere, int i, int HProcIDCol, int x, int y)
        {
            // Process lookup for a grid cell, querying the same view as SetTextByProcess.
            DAL.ClsGy_Process_View d = new DAL.ClsGy_Process_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HProcIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HProcIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置工种
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByWorkType(DataGridView grdMain, string sWhere, int i, int HWorkTypeIDCol, int x, int y)
        {
            // Work type lookup for a grid cell; the id is written as a string on a hit and the
            // integer 0 on a miss.
            DAL.ClsGy_WorkType_View d = new DAL.ClsGy_WorkType_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HWorkTypeIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HWorkTypeIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置补贴项目
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByDuSubsidyItem(DataGridView grdMain, string sWhere, int i, int HDuSubsidyItemIDCol, int x, int y)
        {
            // Subsidy item lookup for a grid cell, matching name or number.
            DAL.ClsGy_DuSubsidyItem_View d = new DAL.ClsGy_DuSubsidyItem_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HDuSubsidyItemIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HDuSubsidyItemIDCol].Value = 0;
            }
        }

        /// <summary>
        /// 设置休假
        /// </summary>
        /// <param name="txt"></param>
        public static void SetGridByLeave(DataGridView grdMain, string sWhere, int i, int HLeaveIDCol, int x, int y)
        {
            // Leave lookup for a grid cell and the last of the grid lookups. Like the others, it
            // writes only column HLeaveIDCol of row i.
            DAL.ClsGy_Leave_View d = new DAL.ClsGy_Leave_View();

            if (d.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HLeaveIDCol].Value = d.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HLeaveIDCol].Value = 0;
            }
        }
    }
}
