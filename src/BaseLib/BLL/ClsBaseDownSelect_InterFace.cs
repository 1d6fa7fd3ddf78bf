/*
 * Resolves text a user typed to one master-data record and writes the result back into WinForms
 * controls. Each public method builds a SQL LIKE condition from the entered text, passes it
 * through SqlText, and hands it with the screen position x, y to a DAL view's RefreshViewDownMenu.
 * When that call returns true, the picked record in the view's oModel fills the control; when it
 * returns false, the control is reset. Text-box methods put the record's number or name in Text
 * and its HItemID as a string in Tag. Grid methods write only the ID into one cell. No state is
 * kept between calls, because each call creates its own view object.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

 

namespace BLL
{
    /// <summary>
    /// The class has only static methods and no fields, so callers use it without an instance and
    /// the calls do not depend on one another.
    /// </summary>
    public class ClsBaseDownSelect_InterFace
    {
        #region  公共响应事件

        /// <summary>
        /// Searches work stations whose name or number contains the box text. For txt.Text = "A1"
        /// the condition is " and ( HName like '%A1%' or HNumber like '%A1%')". The leading " and"
        /// makes it a fragment to follow an existing condition, not a full WHERE clause.
        /// </summary>
        public static void SetTextByStation(TextBox txt,int x,int y)
        {
            DAL.ClsGy_WorkStation_View oView = new DAL.ClsGy_WorkStation_View();
            // An empty box gives like '%%', which matches any non-null value. The condition then
            // leaves out only rows where both HName and HNumber are null.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                // The number goes to Text and the ID goes to Tag. Code that needs the record
                // should read Tag, since the user can still edit Text after the pick.
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString(); 
                // Blue marks a box that was filled from a picked record. The miss branch below
                // sets it back to black.
                txt.ForeColor = Color.Blue;
                // Selecting all of the text lets the next keystroke replace the whole value and
                // start a fresh search.
                txt.SelectAll();
            }
            else
            {
                // On a miss the box is cleared and Tag is set to the string "0". Tag is a string
                // in both branches, so readers should parse it rather than cast it.
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Works like the station search, but also matches HModel and writes the name, not the
        /// number, back into Text.
        /// </summary>
        public static void SetTextByMould(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Mould_View oView = new DAL.ClsIF_Mould_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%'  or HModel like '%" + SqlText(txt.Text) + "%' )", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Fills separate number, name and model boxes for one material. After the pick it reloads
        /// the record by ID through GetInfoByID and reads every value from omodel, the field filled
        /// by that second lookup, not from oModel.
        /// </summary>
        public static void SetTextByMater(TextBox txt, TextBox txt2, TextBox txt3, int x, int y)
        {
            DAL.ClsIF_Material_View oView = new DAL.ClsIF_Material_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%'  or HModel like '%" + SqlText(txt.Text) + "%' )", x, y))
            {
                // There is no else branch here. If GetInfoByID returns false, all three boxes, Tag
                // and the color keep whatever they held before the call, including the typed
                // search text.
                if (oView.GetInfoByID(oView.oModel.HItemID))
                {
                    txt.Text = oView.omodel.HNumber;
                    txt.Tag = oView.omodel.HItemID.ToString();
                    txt2.Text = oView.omodel.HName;
                    txt3.Text = oView.omodel.HModel;
                    txt.ForeColor = Color.Blue;
                    txt.SelectAll();
                }
            }
            else
            {
                // txt2 and txt3 are cleared along with txt, so after a miss no name or model from
                // an earlier pick is left beside an empty number.
                txt.Text = "";
                txt.Tag = "0";
                txt2.Text = "";
                txt3.Text = "";
                txt.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Searches materials by whichever of the number, name and model boxes hold text, then
        /// fills all four boxes. The unit comes from a second view keyed by the material's HUnitID.
        /// </summary>
        public static void SetTextByMater(TextBox txtNumber, TextBox txtName, TextBox txtModel, TextBox txtUnit, int x, int y)
        {
            DAL.ClsIF_Material_View oView = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Unit_View oViewUnit = new DAL.ClsIF_Unit_View();
            //只按有字的框查询，空框的 like '%%' 会在 or 中匹配全部；都空时列出全部
            string sWhere = (txtName.Text == "" ? "" : " or HName like '%" + SqlText(txtName.Text) + "%'") + (txtNumber.Text == "" ? "" : " or HNumber like '%" + SqlText(txtNumber.Text) + "%'") + (txtModel.Text == "" ? "" : " or HModel like '%" + SqlText(txtModel.Text) + "%'");
            // Example: name "bolt", number empty, model "M8" gives sWhere = " or HName like
            // '%bolt%' or HModel like '%M8%'". Substring(3) removes the three-character " or",
            // giving " and ( HName like '%bolt%' or HModel like '%M8%' )". Substring runs only
            // when sWhere is non-empty, and each piece begins with " or", so the cut always lands
            // right after that prefix.
            if (oView.RefreshViewDownMenu(sWhere == "" ? "" : " and (" + sWhere.Substring(3) + " )", x, y))
            {
                // The record is reloaded by ID before any box is written. If the reload fails, the
                // boxes are cleared instead of being left partly filled.
                if (oView.GetInfoByID(oView.oModel.HItemID))
                {
                    txtNumber.Text = oView.omodel.HNumber;
                    txtNumber.Tag = oView.omodel.HItemID.ToString();
                    txtName.Text = oView.omodel.HName;
                    txtModel.Text = oView.omodel.HModel;
                    txtNumber.ForeColor = Color.Blue;
                    txtNumber.SelectAll();
                    // The unit is looked up by the HUnitID of the reloaded material. A failed unit
                    // lookup blanks only the unit box and its Tag, leaving the material boxes
                    // filled.
                    if (oViewUnit.GetInfoByID(oView.omodel.HUnitID))
                    {
                        txtUnit.Text = oViewUnit.omodel.HName;
                        txtUnit.Tag = oViewUnit.omodel.HItemID.ToString();
                    }
                    else
                    {
                        txtUnit.Text = "";
                        txtUnit.Tag = "0";
                    }
                }
                else
                {
                    // This branch clears every box like the outer miss does, but it does not reset
                    // txtNumber.ForeColor, so the box keeps its earlier color.
                    txtNumber.Text = "";
                    txtNumber.Tag = "0";
                    txtName.Text = "";
                    txtModel.Text = "";
                    txtUnit.Text = "";
                    txtUnit.Tag = "0";
                }
            }
            else
            {
                txtNumber.Text = "";
                txtNumber.Tag = "0";
                txtName.Text = "";
                txtModel.Text = "";
                txtUnit.Text = "";
                txtUnit.Tag = "0";
                txtNumber.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Single-box material search that writes the name into Text. SetTextByMaterNum below runs
        /// the same three-column condition and writes HNumber instead. Both read oModel straight
        /// from the pick, with no reload by ID.
        /// </summary>
        public static void SetTextByMater(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Material_View oView = new DAL.ClsIF_Material_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%'  or HModel like '%" + SqlText(txt.Text) + "%' )", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByMaterNum(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Material_View oView = new DAL.ClsIF_Material_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%'  or HModel like '%" + SqlText(txt.Text) + "%' )", x, y))
            {
                // Here Text gets the number, while the condition still searches name, number and
                // model, so a model fragment typed in is replaced by the matching material's
                // number.
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Units, warehouses, stock places, stock place groups, employees, departments, customers,
        /// groups and processes each have a name variant and a Num variant below. All of them use
        /// the same two-column HName/HNumber condition; only the view type and the field copied
        /// into Text differ.
        /// </summary>
        public static void SetTextByUnit(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Unit_View oView = new DAL.ClsIF_Unit_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByUnitNum(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Unit_View oView = new DAL.ClsIF_Unit_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                // Text gets HNumber and Tag still gets HItemID. Feeding this number back through
                // the same search matches the record's HNumber again, possibly alongside other
                // rows that contain it.
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByWarehouse(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Warehouse_View oView = new DAL.ClsIF_Warehouse_View();
            // SqlText doubles any apostrophe before the text goes into the literal. For example,
            // O'Neil becomes O''Neil, so the quote stays inside '%...%' instead of ending the
            // string.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByWarehouseNum(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Warehouse_View oView = new DAL.ClsIF_Warehouse_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// The stock place pair follows the same pattern as the warehouse pair, but queries
        /// ClsIF_StockPlace_View, so Tag holds that view's HItemID.
        /// </summary>
        public static void SetTextByStockPlace(TextBox txt, int x, int y)
        {
            DAL.ClsIF_StockPlace_View oView = new DAL.ClsIF_StockPlace_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByStockPlaceNum(TextBox txt, int x, int y)
        {
            DAL.ClsIF_StockPlace_View oView = new DAL.ClsIF_StockPlace_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByStockPlaceGroup(TextBox txt, int x, int y)
        {
            DAL.ClsIF_StockPlaceGroup_View oView = new DAL.ClsIF_StockPlaceGroup_View();
            // The stock place group lookup goes through ClsIF_StockPlaceGroup_View, a different
            // view type from the stock place search above. Its Tag value comes from this view's
            // oModel.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByStockPlaceGroupNum(TextBox txt, int x, int y)
        {
            DAL.ClsIF_StockPlaceGroup_View oView = new DAL.ClsIF_StockPlaceGroup_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// A name variant and a Num variant can serve the same box. Each call rewrites Text from
        /// the picked record, so switching between them changes only what is shown, not the ID put
        /// in Tag.
        /// </summary>
        public static void SetTextByEmployee(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Employee_View oView = new DAL.ClsIF_Employee_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByEmployeeNum(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Employee_View oView = new DAL.ClsIF_Employee_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByDept(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Department_View oView = new DAL.ClsIF_Department_View();
            // Department search by name or number. The name is written to Text, and a miss leaves
            // Text empty and Tag "0".
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByDeptNum(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Department_View oView = new DAL.ClsIF_Department_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByCustomer(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Customer_View oView = new DAL.ClsIF_Customer_View();
            // Customer search works the same way. Because the text sits inside '%...%', even a
            // one-character entry matches every customer whose name or number contains it.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByCustomerNum(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Customer_View oView = new DAL.ClsIF_Customer_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByGroup(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Group_View oView = new DAL.ClsIF_Group_View();
            // Group search writes HName. The Num variant below writes HNumber from the same pick.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByGroupNum(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Group_View oView = new DAL.ClsIF_Group_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByProcess(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Process_View oView = new DAL.ClsIF_Process_View();
            // Like the other single-box searches, a miss leaves Text empty and Tag "0", so a
            // caller can test Tag against "0" to know whether a record is attached.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HName;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        public static void SetTextByProcessNum(TextBox txt, int x, int y)
        {
            DAL.ClsIF_Process_View oView = new DAL.ClsIF_Process_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(txt.Text) + "%' or HNumber like '%" + SqlText(txt.Text) + "%')", x, y))
            {
                txt.Text = oView.oModel.HNumber;
                txt.Tag = oView.oModel.HItemID.ToString();
                txt.ForeColor = Color.Blue;
                txt.SelectAll();
            }
            else
            {
                txt.Text = "";
                txt.Tag = "0";
                txt.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Grid counterpart. It searches name and number with the given text and writes only
        /// HItemID into cell [i, HSourceIDCol], leaving any displayed text in the row to the
        /// caller. A row or column index out of range makes the Rows or Cells indexer throw.
        /// </summary>
        public static void SetGridBySource(DataGridView grdMain, string sWhere, int i, int HSourceIDCol, int x, int y)
        {
            DAL.ClsIF_Source_View oSource = new DAL.ClsIF_Source_View();
            if (oSource.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                // A hit stores the ID as a string, but a miss stores the int 0. Code reading this
                // cell should convert the value (for example with Convert or ToString) rather than
                // cast it to one type.
                grdMain.Rows[i].Cells[HSourceIDCol].Value = oSource.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HSourceIDCol].Value = 0;
            }
        }

        /// <summary>
        /// The grid mould search matches only HName and HNumber, while SetTextByMould also matches
        /// HModel, so the same text can find fewer moulds here.
        /// </summary>
        public static void SetGridByMould(DataGridView grdMain, string sWhere, int i, int HMouldIDCol, int x, int y)
        {
            DAL.ClsIF_Mould_View oMould = new DAL.ClsIF_Mould_View();
            if (oMould.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HMouldIDCol].Value = oMould.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HMouldIDCol].Value = 0;
            }
        }

        /// <summary>
        /// The grid material search also skips HModel, unlike the text-box material searches, which
        /// match all three columns.
        /// </summary>
        public static void SetGridByMater(DataGridView grdMain, string sWhere, int i, int HMaterIDCol, int x, int y)
        {
            DAL.ClsIF_Material_View oMater = new DAL.ClsIF_Material_View();
            if (oMater.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HMaterIDCol].Value = oMater.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HMaterIDCol].Value = 0;
            }
        }

        public static void SetGridByStation(DataGridView grdMain, string sWhere, int i, int HWorkStationIDCol, int x, int y)
        {
            DAL.ClsGy_WorkStation_View oWork = new DAL.ClsGy_WorkStation_View();
            if (oWork.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HWorkStationIDCol].Value = oWork.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HWorkStationIDCol].Value = 0;
            }
        }

        /// <summary>
        /// Uses ClsK3_WorkCenter_View, which has no text-box counterpart in this class; only the ID
        /// is written to the grid.
        /// </summary>
        public static void SetGridByCenter(DataGridView grdMain, string sWhere, int i, int HCenterIDCol, int x, int y)
        {
            DAL.ClsK3_WorkCenter_View oCenter = new DAL.ClsK3_WorkCenter_View();
            if (oCenter.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HCenterIDCol].Value = oCenter.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HCenterIDCol].Value = 0;
            }
        }

        public static void SetGridByUnit(DataGridView grdMain, string sWhere, int i, int HUnitIDCol, int x, int y)
        {
            DAL.ClsIF_Unit_View oView = new DAL.ClsIF_Unit_View();
            // A null sWhere becomes "" through SqlText, giving like '%%' on both columns.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HUnitIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HUnitIDCol].Value = 0;
            }
        }

        public static void SetGridByWareHouse(DataGridView grdMain, string sWhere, int i, int HWhIDCol, int x, int y)
        {
            DAL.ClsIF_Warehouse_View oView = new DAL.ClsIF_Warehouse_View();
            // The warehouse ID goes into column HWhIDCol of row i only. Other cells in that row,
            // such as a stock place column, are not touched.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HWhIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HWhIDCol].Value = 0;
            }
        }

        public static void SetGridByStockPlace(DataGridView grdMain, string sWhere, int i, int HStockPlaceIDCol, int x, int y)
        {
            DAL.ClsIF_StockPlace_View oView = new DAL.ClsIF_StockPlace_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HStockPlaceIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HStockPlaceIDCol].Value = 0;
            }
        }

        public static void SetGridByStockPlaceGroup(DataGridView grdMain, string sWhere, int i, int HStockPlaceGroupIDCol, int x, int y)
        {
            DAL.ClsIF_StockPlaceGroup_View oView = new DAL.ClsIF_StockPlaceGroup_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                // The stock place group ID is written on its own; nothing here checks it against
                // the stock place or warehouse already in the same row.
                grdMain.Rows[i].Cells[HStockPlaceGroupIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HStockPlaceGroupIDCol].Value = 0;
            }
        }

        public static void SetGridByEmp(DataGridView grdMain, string sWhere, int i, int HEmpIDCol, int x, int y)
        {
            DAL.ClsIF_Employee_View oView = new DAL.ClsIF_Employee_View();
            // The employee lookup writes only the ID. On a miss the cell gets 0, the same
            // no-selection value the text-box methods put in Tag as "0".
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HEmpIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HEmpIDCol].Value = 0;
            }
        }

        public static void SetGridByDept(DataGridView grdMain, string sWhere, int i, int HDeptIDCol, int x, int y)
        {
            DAL.ClsIF_Department_View oView = new DAL.ClsIF_Department_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                // The department ID is written as a string on a hit; see the mixed-type note on
                // the first grid method.
                grdMain.Rows[i].Cells[HDeptIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HDeptIDCol].Value = 0;
            }
        }

        public static void SetGridByCustomer(DataGridView grdMain, string sWhere, int i, int HCustomerIDCol, int x, int y)
        {
            DAL.ClsIF_Customer_View oView = new DAL.ClsIF_Customer_View();
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                // Customer cell update. Like every grid method, it writes to the single row index
                // i it was given, so several rows need one call each.
                grdMain.Rows[i].Cells[HCustomerIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HCustomerIDCol].Value = 0;
            }
        }

        public static void SetGridByGroup(DataGridView grdMain, string sWhere, int i, int HGroupIDCol, int x, int y)
        {

            DAL.ClsIF_Group_View oView = new DAL.ClsIF_Group_View();
            // Group lookup for the grid, using the same two-column condition as SetTextByGroup.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HGroupIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HGroupIDCol].Value = 0;
            }

        }

        public static void SetGridByProc(DataGridView grdMain, string sWhere, int i, int HProcIDCol, int x, int y)
        {

            DAL.ClsIF_Process_View oView = new DAL.ClsIF_Process_View();
            // Process lookup for the grid. A hit stores oModel.HItemID as a string, and a miss
            // stores the int 0.
            if (oView.RefreshViewDownMenu(" and ( HName like '%" + SqlText(sWhere) + "%' or HNumber like '%" + SqlText(sWhere) + "%' )", x, y))
            {
                grdMain.Rows[i].Cells[HProcIDCol].Value = oView.oModel.HItemID.ToString();
            }
            else
            {
                grdMain.Rows[i].Cells[HProcIDCol].Value = 0;
            }
        }

        #endregion

        /// <summary>
        /// Prepares text for a single-quoted SQL literal by doubling each apostrophe, so ab'c
        /// becomes ab''c. Null becomes "", so a null search turns into like '%%'. LIKE wildcards
        /// such as % and _ pass through unchanged, so typing 50% searches with % acting as a
        /// wildcard.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }
    }
}
