/*
 * Fills WinForms text boxes and grid cells from DAL selection views, with one static method per
 * kind of record. Each method builds a new view, calls one of its Refresh methods and reads the
 * view's oModel only when that call returns true. The grid methods and several text-box methods
 * then pass the chosen item id to GetInfoByID and copy fields from a second member, omodel, so a
 * value is written only after both calls succeed. On failure they write empty text and, where an
 * id is kept, the string "0". Nothing is returned; the controls and cells passed in are the only
 * state the methods change.
 */
using System.Windows.Forms;
using DBUtility;
using DAL;

namespace BLL
{
    /// <summary>
    /// Has no fields, so each call stands alone and needs no setup. Every method writes to controls
    /// passed in by the caller, so it must run on the thread that owns those controls, as WinForms
    /// requires.
    /// </summary>
    public class ClsBaseSelect_K3
    {
        /// <summary>
        /// Number form of the cost-object picker. Text gets HNumber, where the one-argument
        /// overload uses HName, and Tag gets HItemID as a string.
        /// </summary>
        public static void SetTextBycbCostObj_K3(TextBox txt, bool backNumber)
        {
            DAL.ClsK3_cbCostObj_View oview = new ClsK3_cbCostObj_View();
            // RefreshView's boolean result decides which branch runs, and oModel is read only when
            // it is true.
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HNumber;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                // Only Text is cleared here. Tag keeps whatever it held before, so callers that
                // test Tag after a pick that returned false see the earlier value.
                txt.Text = "";
            }
        }
        /// <summary>
        /// Supplier picker that shows HNumber in Text, where the one-argument overload further down
        /// shows HName. Tag gets HItemID as a string in both overloads.
        /// </summary>
        public static void SetTextBySupplier_K3(TextBox txt, bool backNumber)
        {
            DAL.ClsK3_Supplier_View oview = new ClsK3_Supplier_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HNumber;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                // Tag is not reset on this path, so it still holds the id from any earlier
                // successful pick.
                txt.Text = "";
            }
        }
        /// <summary>
        /// Employee picker. Text gets HName rather than a code, so code that needs the employee's
        /// identity must read Tag, which gets HItemID as a string.
        /// </summary>
        public static void SetTextByEmp_K3(TextBox txt)
        {
            DAL.ClsK3_Employee_View oview = new ClsK3_Employee_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HName;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// One-argument cost-object picker that shows HName. It shares its view type with the
        /// number overload above.
        /// </summary>
        public static void SetTextBycbCostObj_K3(TextBox txt)
        {
            DAL.ClsK3_cbCostObj_View oview = new ClsK3_cbCostObj_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HName;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// The flag only chooses which field is shown. For example, BackNumber true shows HNumber
        /// and false shows HName, and Tag gets the same HItemID string either way.
        /// </summary>
        public static void SetTextByDept_K3(TextBox txt,bool BackNumber )
        {
            DAL.ClsK3_Department_View oview = new ClsK3_Department_View();
            // Both display branches depend on this call returning true. Neither branch fetches the
            // record again through GetInfoByID.
            if (oview.RefreshView())
            {
                if (!BackNumber)
                {
                    txt.Text = oview.oModel.HName;
                    txt.Tag = oview.oModel.HItemID.ToString();
                }
                else {
                    txt.Text = oview.oModel.HNumber;
                    txt.Tag = oview.oModel.HItemID.ToString();
                }
            }
            else
            {
                // On false, Tag is untouched in both display modes.
                txt.Text = "";
            }
        }
        /// <summary>
        /// Gives the same result as calling the two-argument overload with BackNumber false: the
        /// name goes in Text and the id goes in Tag.
        /// </summary>
        public static void SetTextByDept_K3(TextBox txt)
        {
            DAL.ClsK3_Department_View oview = new ClsK3_Department_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HName;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// Warehouse picker that shows HName and puts HItemID as a string in Tag.
        /// </summary>
        public static void SetTextByWareHouse_K3(TextBox txt)
        {
            ClsK3_Warehouse_View oview = new ClsK3_Warehouse_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HName;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// Unlike the other text pickers, this one writes only Text (HNumber) and never touches
        /// Tag. Callers therefore cannot get the warehouse id from the box after this call.
        /// </summary>
        public static void SetTextByWareHouse_K3(TextBox txt, bool BackNumber)
        {
            ClsK3_Warehouse_View oview = new ClsK3_Warehouse_View();
            if (oview.RefreshView())
            {
                // No Tag assignment follows, so any id left in Tag from another call stays as it
                // was.
                txt.Text = oview.oModel.HNumber;
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// Customer picker, same pattern: on true, Text gets HName and Tag gets HItemID as a
        /// string; on false, only Text is cleared.
        /// </summary>
        public static void SetTextByCus_K3(TextBox txt)
        {
            DAL.ClsK3_Customer_View oview = new ClsK3_Customer_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HName;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// Group picker. It writes the same two properties as the customer picker, from
        /// ClsK3_Group_View.
        /// </summary>
        public static void SetTextByGroup_K3(TextBox txt)
        {
            DAL.ClsK3_Group_View oview = new ClsK3_Group_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HName;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// Process picker. Text gets the name, and Tag gets the numeric id as a string for later
        /// parsing.
        /// </summary>
        public static void SetTextByProc_K3(TextBox txt)
        {

            DAL.ClsK3_Process_View oview = new ClsK3_Process_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HName;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// Sell-style picker, following the same RefreshView true/false pattern.
        /// </summary>
        public static void SetTextBySellStyle_K3(TextBox txt)
        {
            DAL.ClsK3_SellStyle_View oview = new ClsK3_SellStyle_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HName;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// Settle-style picker. Text gets HName and Tag gets the HItemID string.
        /// </summary>
        public static void SetTextBySettleStyle_K3(TextBox txt)
        {
            DAL.ClsK3_SettleStyle_View oview = new ClsK3_SettleStyle_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HName;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// One-argument supplier picker. It shows HName, where the overload with a bool shows
        /// HNumber.
        /// </summary>
        public static void SetTextBySupplier_K3(TextBox txt)
        {
            DAL.ClsK3_Supplier_View oview = new ClsK3_Supplier_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HName;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// Unit picker for a single text box. The grid version further down also fetches the record
        /// by id before writing.
        /// </summary>
        public static void SetTextByUnit_K3(TextBox txt)
        {
            DAL.ClsK3_Unit_View oview = new ClsK3_Unit_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HName;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// Unit-group picker. It writes Text and Tag on true and clears only Text on false.
        /// </summary>
        public static void SetTextByUnitGroup_K3(TextBox txt)
        {
            DAL.ClsK3_UnitGroup_View oview = new ClsK3_UnitGroup_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HName;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// Uses RefreshViewForBig instead of RefreshView, so the selection comes from that view's
        /// other refresh path. On success Text gets HNumber, not HName.
        /// </summary>
        public static void SetTextByMaterGroup_K3(TextBox txt)
        {
            DAL.ClsK3_MaterGroup_View oview = new ClsK3_MaterGroup_View();
            if (oview.RefreshViewForBig())
            {
                txt.Text = oview.oModel.HNumber;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                // Tag is left unchanged when RefreshViewForBig returns false.
                txt.Text = "";
            }
        }
        /// <summary>
        /// Fills four boxes from one material pick. It looks up the material, then its unit through
        /// a separate unit view, so the unit boxes depend on the material's HUnitID.
        /// </summary>
        public static void SetTextByMater_K3(TextBox txtNumber, TextBox txtName, TextBox txtModel, TextBox txtUnit)
        {
            DAL.ClsK3_Material_View oview = new ClsK3_Material_View();
            DAL.ClsK3_Unit_View oUnitView = new ClsK3_Unit_View();
            // The first step: RefreshView must return true before any id is available.
            if (oview.RefreshView())
            {
                // Passes oModel.HItemID to GetInfoByID; the boxes are then filled from omodel.
                // When this lookup returns false nothing is written at all, not even a clear, so
                // all four boxes keep their old contents.
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    txtNumber.Tag = oview.omodel.HItemID.ToString();
                    txtNumber.Text = oview.omodel.HNumber;
                    txtName.Text = oview.omodel.HName;
                    txtModel.Text = oview.omodel.HModel;
                    // A second lookup uses the material's HUnitID. Its failure clears only the
                    // unit box, so the material fields can be set while the unit shows empty with
                    // Tag "0".
                    if (oUnitView.GetInfoByID(oview.omodel.HUnitID))
                    {
                        txtUnit.Text = oUnitView.omodel.HName;
                        txtUnit.Tag = oUnitView.omodel.HItemID.ToString();
                    }
                    else
                    {
                        // The "0" Tag lets code that parses Tag still get a number when no unit
                        // was found.
                        txtUnit.Text = "";
                        txtUnit.Tag = "0";
                    }
                }
            }
            else
            {
                // On a false RefreshView all four boxes are reset, and both ids become "0".
                txtNumber.Tag = "0";
                txtNumber.Text = "";
                txtName.Text = "";
                txtModel.Text = "";
                txtUnit.Text = "";
                txtUnit.Tag = "0";
            }
        }
        /// <summary>
        /// Three-box material picker. After RefreshView returns true it reads omodel directly,
        /// without a GetInfoByID call, and it has no unit box.
        /// </summary>
        public static void SetTextByMater_K3(TextBox txtNumber, TextBox txtName, TextBox txtModel)
        {
            DAL.ClsK3_Material_View oview = new ClsK3_Material_View();
            if (oview.RefreshView())
            { 
                    txtNumber.Tag = oview.omodel.HItemID.ToString();
                    txtNumber.Text = oview.omodel.HNumber;
                    txtName.Text = oview.omodel.HName;
                    txtModel.Text = oview.omodel.HModel;
            }
            else
            {
                // Clears the three boxes and sets the id Tag to "0", matching the reset in the
                // four-box overload.
                txtNumber.Tag = "0";
                txtNumber.Text = "";
                txtName.Text = "";
                txtModel.Text = "";
            }
        }
        /// <summary>
        /// Material picker that fills only the code box. It passes omodel.HItemID to GetInfoByID
        /// and writes the code and id only if that lookup also returns true.
        /// </summary>
        public static void SetTextByMater_K3(TextBox txtNumber)
        {
            DAL.ClsK3_Material_View oview = new ClsK3_Material_View();
            if (oview.RefreshView())
            {
                if (oview.GetInfoByID(oview.omodel.HItemID))
                {
                    txtNumber.Tag = oview.omodel.HItemID.ToString();
                    txtNumber.Text = oview.omodel.HNumber;
                }
                else
                {
                    // Unlike the four-box overload, a failed lookup here clears the box and writes
                    // Tag "0" instead of leaving it unchanged.
                    txtNumber.Tag = "0";
                    txtNumber.Text = "";
                }
            }
            else
            {
                txtNumber.Tag = "0";
                txtNumber.Text = "";
            }
        }
        /// <summary>
        /// Currency picker that also fills an exchange-rate box. On success txtHRate gets HExRate
        /// through ToString, so its text follows the current culture's number format.
        /// </summary>
        public static void SetTextByCur_K3(TextBox txt, TextBox txtHRate)
        {
            DAL.ClsK3_Currency_View oview = new ClsK3_Currency_View();
            if (oview.RefreshView())
            {
                // The currency record is fetched again by the id from oModel, and every value
                // written comes from omodel.
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    txt.Text = oview.omodel.HName;
                    txt.Tag = oview.omodel.HItemID.ToString();
                    txtHRate.Text = oview.omodel.HExRate.ToString();
                }
                else
                {
                    // A failed lookup resets the rate to "1" rather than clearing it, so code that
                    // parses txtHRate still gets a number.
                    txt.Text = "";
                    txt.Tag = "0";
                    txtHRate.Text = "1";
                }
            }
            else
            {
                // The same reset as the failed lookup: empty name, Tag "0" and rate "1".
                txt.Text = "";
                txt.Tag = "0";
                txtHRate.Text = "1";
            }
        }
        /// <summary>
        /// Picker for a bill number. On true Text gets HNumber and Tag gets HItemID as a string; on
        /// false only Text is cleared.
        /// </summary>
        public static void SetTextByMateOutBill_K3(TextBox txt)
        {

            DAL.ClsK3_MateOutBill_View oview = new ClsK3_MateOutBill_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HNumber;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// Same pattern with ClsKf_MateOutRequestBill_View. The view type name differs from the
        /// other K3 views, but the oModel fields used are the same.
        /// </summary>
        public static void SetTextByMateOutRequestBill_K3(TextBox txt)
        {
            ClsKf_MateOutRequestBill_View oview = new ClsKf_MateOutRequestBill_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HNumber;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// Bill picker that shows HNumber and keeps the id in Tag.
        /// </summary>
        public static void SetTextByICMOBill_K3(TextBox txt)
        {
            ClsK3_ICMOBill_View oview = new ClsK3_ICMOBill_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HNumber;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// Source picker. It shows HName and stores the HItemID string in Tag.
        /// </summary>
        public static void SetTextBySource_K3(TextBox txt)
        {
            ClsK3_Source_View oview = new ClsK3_Source_View();
            if (oview.RefreshView())
            {
                txt.Text = oview.oModel.HName;
                txt.Tag = oview.oModel.HItemID.ToString();
            }
            else
            {
                txt.Text = "";
            }
        }
        /// <summary>
        /// Writes a material and its unit into row i of a grid. Every column argument is a cell
        /// index in that row, and i and each column index must be in range, or the DataGridView row
        /// and cell collections throw.
        /// </summary>
        public static void SetGridByMater_K3(DataGridView grdMain, int i,
                                          int HMaterIDCol,
                                          int HMaterNumberCol, int HMaterNameCol,
                                          int HMaterModelCol,
                                          int HUnitIDCol,
                                          int HUnitNumberCol, int HUnitNameCol)
        {
            DAL.ClsK3_Material_View oview = new ClsK3_Material_View();
            DAL.ClsK3_Unit_View oUnitView = new ClsK3_Unit_View();
            if (oview.RefreshView()) //先初始化这个视图
            {
                // Passes omodel.HItemID (the lower-case member) to GetInfoByID, and the cells are
                // filled from omodel afterwards.
                if (oview.GetInfoByID(oview.omodel.HItemID))
                {
                    // Ids go into cells as strings, and failure paths write "0", so an id cell
                    // always holds a string after this method runs.
                    grdMain.Rows[i].Cells[HMaterIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HMaterNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HMaterNameCol].Value = oview.omodel.HName;
                    grdMain.Rows[i].Cells[HMaterModelCol].Value = oview.omodel.HModel;
                    // The unit is resolved through its own view from the material's HUnitID. A
                    // miss blanks only the three unit cells.
                    if (oUnitView.GetInfoByID(oview.omodel.HUnitID))
                    {
                        grdMain.Rows[i].Cells[HUnitNumberCol].Value = oUnitView.omodel.HNumber;
                        grdMain.Rows[i].Cells[HUnitNameCol].Value = oUnitView.omodel.HName;
                        grdMain.Rows[i].Cells[HUnitIDCol].Value = oUnitView.omodel.HItemID.ToString();
                    }
                    else
                    {
                        grdMain.Rows[i].Cells[HUnitNumberCol].Value = "";
                        grdMain.Rows[i].Cells[HUnitNameCol].Value = "";
                        grdMain.Rows[i].Cells[HUnitIDCol].Value = "0";
                    }
                }
                else
                {
                    // A failed material lookup resets all seven cells, unit cells included, so the
                    // row never keeps an old unit next to an empty material.
                    grdMain.Rows[i].Cells[HMaterIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HMaterNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HMaterNameCol].Value = "";
                    grdMain.Rows[i].Cells[HMaterModelCol].Value = "";
                    grdMain.Rows[i].Cells[HUnitNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HUnitNameCol].Value = "";
                    grdMain.Rows[i].Cells[HUnitIDCol].Value = "0";
                }
            }
            else
            {
                // The same full reset when RefreshView returns false.
                grdMain.Rows[i].Cells[HMaterIDCol].Value = "0";
                grdMain.Rows[i].Cells[HMaterNumberCol].Value = "";
                grdMain.Rows[i].Cells[HMaterNameCol].Value = "";
                grdMain.Rows[i].Cells[HMaterModelCol].Value = "";
                grdMain.Rows[i].Cells[HUnitNumberCol].Value = "";
                grdMain.Rows[i].Cells[HUnitNameCol].Value = "";
                grdMain.Rows[i].Cells[HUnitIDCol].Value = "0";
            }
        }

        /// <summary>
        /// Warehouse version for a grid row. Three cells hold the id, number and name, and all
        /// three are written on every path.
        /// </summary>
        public static void SetGridByWareHouse_K3(DataGridView grdMain, int i,
                                          int HWhIDCol,
                                          int HWhNumberCol,
                                          int HWhNameCol)
        {
            DAL.ClsK3_Warehouse_View oview = new ClsK3_Warehouse_View();
            if (oview.RefreshView()) //先初始化这个视图
            {
                // The id picked in oModel is re-read through GetInfoByID, and the cells are filled
                // from omodel.
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    grdMain.Rows[i].Cells[HWhIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HWhNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HWhNameCol].Value = oview.omodel.HName;
                }
                else
                {
                    // A failed lookup blanks the number and name and sets the id cell to "0".
                    grdMain.Rows[i].Cells[HWhIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HWhNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HWhNameCol].Value = "";
                }
            }
            else
            {
                grdMain.Rows[i].Cells[HWhIDCol].Value = "0";
                grdMain.Rows[i].Cells[HWhNumberCol].Value = "";
                grdMain.Rows[i].Cells[HWhNameCol].Value = "";
            }
        }
        /// <summary>
        /// Extends the seven-column material overload with two cells for the material's HQtyDecimal
        /// and HPriceDecimal.
        /// </summary>
        public static void SetGridByMater_K3(DataGridView grdMain, int i,
                                          int HMaterIDCol,
                                          int HMaterNumberCol, int HMaterNameCol,
                                          int HMaterModelCol,
                                          int HUnitIDCol,
                                          int HUnitNumberCol, int HUnitNameCol,
                                          int HQtyDecimalCol, int HPriceDecimalCol)
        {
            DAL.ClsK3_Material_View oview = new ClsK3_Material_View();
            DAL.ClsK3_Unit_View oUnitView = new ClsK3_Unit_View();
            if (oview.RefreshView()) //先初始化这个视图
            {
                if (oview.GetInfoByID(oview.omodel.HItemID))
                {
                    grdMain.Rows[i].Cells[HMaterIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HMaterNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HMaterNameCol].Value = oview.omodel.HName;
                    grdMain.Rows[i].Cells[HMaterModelCol].Value = oview.omodel.HModel;
                    // The decimal values are stored as returned by omodel without ToString, but
                    // the failure paths store the string "0". A cell can therefore hold either
                    // type, and readers should convert the value rather than cast it.
                    grdMain.Rows[i].Cells[HQtyDecimalCol].Value = oview.omodel.HQtyDecimal;
                    grdMain.Rows[i].Cells[HPriceDecimalCol].Value = oview.omodel.HPriceDecimal;
                    // The unit lookup works as in the shorter overload. Its failure leaves the
                    // material and decimal cells as just written.
                    if (oUnitView.GetInfoByID(oview.omodel.HUnitID))
                    {
                        grdMain.Rows[i].Cells[HUnitNumberCol].Value = oUnitView.omodel.HNumber;
                        grdMain.Rows[i].Cells[HUnitNameCol].Value = oUnitView.omodel.HName;
                        grdMain.Rows[i].Cells[HUnitIDCol].Value = oUnitView.omodel.HItemID.ToString();
                    }
                    else
                    {
                        grdMain.Rows[i].Cells[HUnitNumberCol].Value = "";
                        grdMain.Rows[i].Cells[HUnitNameCol].Value = "";
                        grdMain.Rows[i].Cells[HUnitIDCol].Value = "0";
                    }
                }
                else
                {
                    // All nine cells are reset, including both decimal cells.
                    grdMain.Rows[i].Cells[HMaterIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HMaterNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HMaterNameCol].Value = "";
                    grdMain.Rows[i].Cells[HMaterModelCol].Value = "";
                    grdMain.Rows[i].Cells[HQtyDecimalCol].Value = "0";
                    grdMain.Rows[i].Cells[HPriceDecimalCol].Value = "0";
                    grdMain.Rows[i].Cells[HUnitNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HUnitNameCol].Value = "";
                    grdMain.Rows[i].Cells[HUnitIDCol].Value = "0";
                }
            }
            else
            {
                // The same nine-cell reset for a false RefreshView.
                grdMain.Rows[i].Cells[HMaterIDCol].Value = "0";
                grdMain.Rows[i].Cells[HMaterNumberCol].Value = "";
                grdMain.Rows[i].Cells[HMaterNameCol].Value = "";
                grdMain.Rows[i].Cells[HMaterModelCol].Value = "";
                grdMain.Rows[i].Cells[HQtyDecimalCol].Value = "0";
                grdMain.Rows[i].Cells[HPriceDecimalCol].Value = "0";
                grdMain.Rows[i].Cells[HUnitNumberCol].Value = "";
                grdMain.Rows[i].Cells[HUnitNameCol].Value = "";
                grdMain.Rows[i].Cells[HUnitIDCol].Value = "0";
            }
        }
        /// <summary>
        /// Stock-place version for a grid row, using the plain RefreshView.
        /// </summary>
        public static void SetGridByStockPlace_K3(DataGridView grdMain, int i,
                                          int HSPIDCol,
                                          int HSPNumberCol,
                                          int HSPNameCol)
        {
            DAL.ClsK3_StockPlace_View oview = new ClsK3_StockPlace_View();
            if (oview.RefreshView()) //先初始化这个视图
            {
                // The item from oModel is fetched again by id before its number and name are
                // written.
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    grdMain.Rows[i].Cells[HSPIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HSPNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HSPNameCol].Value = oview.omodel.HName;
                }
                else
                {
                    // A miss sets the id cell to "0" and blanks the number and name.
                    grdMain.Rows[i].Cells[HSPIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HSPNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HSPNameCol].Value = "";
                }
            }
            else
            {
                grdMain.Rows[i].Cells[HSPIDCol].Value = "0";
                grdMain.Rows[i].Cells[HSPNumberCol].Value = "";
                grdMain.Rows[i].Cells[HSPNameCol].Value = "";
            }
        }
        /// <summary>
        /// Same as the stock-place overload above, except that the pick comes from
        /// RefreshViewByRelation, which is passed the material id HMaterID.
        /// </summary>
        public static void SetGridByStockPlace_K3(DataGridView grdMain, int i,long HMaterID,
                                          int HSPIDCol,
                                          int HSPNumberCol,
                                          int HSPNameCol)
        {
            DAL.ClsK3_StockPlace_View oview = new ClsK3_StockPlace_View();
            // HMaterID is handed straight to the view; this method does not check its value.
            if (oview.RefreshViewByRelation(HMaterID)) //先初始化这个视图
            {
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    grdMain.Rows[i].Cells[HSPIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HSPNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HSPNameCol].Value = oview.omodel.HName;
                }
                else
                {
                    grdMain.Rows[i].Cells[HSPIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HSPNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HSPNameCol].Value = "";
                }
            }
            else
            {
                // Resets the three stock-place cells when RefreshViewByRelation returns false.
                grdMain.Rows[i].Cells[HSPIDCol].Value = "0";
                grdMain.Rows[i].Cells[HSPNumberCol].Value = "";
                grdMain.Rows[i].Cells[HSPNameCol].Value = "";
            }
        }
        /// <summary>
        /// Stock-place picker that calls RefreshViewByWH with a warehouse id. The rest of the steps
        /// match the other stock-place overloads.
        /// </summary>
        public static void SetGridByStockPlaceToWH_K3(DataGridView grdMain, int i, long HWHID,
                                         int HSPIDCol,
                                         int HSPNumberCol,
                                         int HSPNameCol)
        {
            DAL.ClsK3_StockPlace_View oview = new ClsK3_StockPlace_View();
            if (oview.RefreshViewByWH(HWHID)) //先初始化这个视图
            {
                // Runs only after RefreshViewByWH returns true, with the id it left in oModel.
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    grdMain.Rows[i].Cells[HSPIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HSPNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HSPNameCol].Value = oview.omodel.HName;
                }
                else
                {
                    grdMain.Rows[i].Cells[HSPIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HSPNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HSPNameCol].Value = "";
                }
            }
            else
            {
                // The three cells are reset so the row shows no stock place.
                grdMain.Rows[i].Cells[HSPIDCol].Value = "0";
                grdMain.Rows[i].Cells[HSPNumberCol].Value = "";
                grdMain.Rows[i].Cells[HSPNameCol].Value = "";
            }
        }
        /// <summary>
        /// Unit picker for a grid row, separate from the unit handling inside the material
        /// overloads. It writes only the three unit cells.
        /// </summary>
        public static void SetGridByUnit_K3(DataGridView grdMain, int i,
                                         int HUnitIDCol,
                                         int HUnitNumberCol,
                                         int HUnitNameCol)
        {
            DAL.ClsK3_Unit_View oview = new ClsK3_Unit_View();
            if (oview.RefreshView()) //先初始化这个视图
            {
                // Looks up the selected unit by id so the number and name come from omodel.
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    grdMain.Rows[i].Cells[HUnitIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HUnitNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HUnitNameCol].Value = oview.omodel.HName;
                }
                else
                {
                    // A failed lookup leaves the unit id cell at "0".
                    grdMain.Rows[i].Cells[HUnitIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HUnitNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HUnitNameCol].Value = "";
                }
            }
            else
            {
                grdMain.Rows[i].Cells[HUnitIDCol].Value = "0";
                grdMain.Rows[i].Cells[HUnitNumberCol].Value = "";
                grdMain.Rows[i].Cells[HUnitNameCol].Value = "";
            }

        }

        /// <summary>
        /// Unit-group picker for a grid row, with the same two-step lookup and "0"/empty reset.
        /// </summary>
        public static void SetGridByUnitGroup_K3(DataGridView grdMain, int i,
                                         int HUnitGroupIDCol,
                                         int HUnitGroupNumberCol,
                                         int HUnitGroupNameCol)
        {
            DAL.ClsK3_UnitGroup_View oview = new ClsK3_UnitGroup_View();
            if (oview.RefreshView()) //先初始化这个视图
            {
                // Reads the id from oModel and loads the full record into omodel.
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    grdMain.Rows[i].Cells[HUnitGroupIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HUnitGroupNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HUnitGroupNameCol].Value = oview.omodel.HName;
                }
                else
                {
                    // Blanks the three unit-group cells.
                    grdMain.Rows[i].Cells[HUnitGroupIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HUnitGroupNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HUnitGroupNameCol].Value = "";
                }
            }
            else
            {
                grdMain.Rows[i].Cells[HUnitGroupIDCol].Value = "0";
                grdMain.Rows[i].Cells[HUnitGroupNumberCol].Value = "";
                grdMain.Rows[i].Cells[HUnitGroupNameCol].Value = "";
            }

        }

        /// <summary>
        /// Material-group picker for a grid row. It uses RefreshViewForBig, like the text-box
        /// material-group picker, and writes into parent id, number and name columns.
        /// </summary>
        public static void SetGridByMaterGroup_K3(DataGridView grdMain, int i,
                                        int HParentIDCol,
                                        int HParentNumberCol,
                                        int HParentNameCol)
        {
            DAL.ClsK3_MaterGroup_View oview = new ClsK3_MaterGroup_View();
            if (oview.RefreshViewForBig()) //先初始化这个视图
            {
                //开始根据ID找到相应的对象
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    // All three values come from omodel after the lookup.
                    grdMain.Rows[i].Cells[HParentIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HParentNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HParentNameCol].Value = oview.omodel.HName;
                }
                else
                {
                    // A failed lookup writes "0" to the parent id cell so the row shows no parent.
                    grdMain.Rows[i].Cells[HParentIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HParentNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HParentNameCol].Value = "";
                }
            }
            else
            {
                grdMain.Rows[i].Cells[HParentIDCol].Value = "0";
                grdMain.Rows[i].Cells[HParentNumberCol].Value = "";
                grdMain.Rows[i].Cells[HParentNameCol].Value = "";
            }

        }
        /// <summary>
        /// Writes only two cells, the id and the name; unlike the other grid pickers, it has no
        /// number column.
        /// </summary>
        public static void SetGridByErpCls_K3(DataGridView grdMain, int i,
                                        int HErpClsIDCol,
                                        int HErpClsNameCol)
        {
            DAL.ClsK3_ErpCls_View oview = new ClsK3_ErpCls_View();
            if (oview.RefreshView()) //先初始化这个视图
            {
                //开始根据ID找到相应的对象
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    // Takes the name from omodel after the lookup by id.
                    grdMain.Rows[i].Cells[HErpClsIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HErpClsNameCol].Value = oview.omodel.HName;
                }
                else
                {
                    // Resets both cells, with "0" for the id.
                    grdMain.Rows[i].Cells[HErpClsIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HErpClsNameCol].Value = "";
                }
            }
            else
            {
                grdMain.Rows[i].Cells[HErpClsIDCol].Value = "0";
                grdMain.Rows[i].Cells[HErpClsNameCol].Value = "";
            }

        }
        /// <summary>
        /// Department picker for a grid row, following the same RefreshView and GetInfoByID steps.
        /// </summary>
        public static void SetGridByDept_K3(DataGridView grdMain, int i,
                               int HDeptIDCol,
                               int HDeptNumberCol,
                               int HDeptNameCol)
        {
            DAL.ClsK3_Department_View oview = new ClsK3_Department_View();
            if (oview.RefreshView()) //先初始化这个视图
            {
                //开始根据ID找到相应的对象
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    // Writes the department id, number and name from omodel.
                    grdMain.Rows[i].Cells[HDeptIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HDeptNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HDeptNameCol].Value = oview.omodel.HName;
                }
                else
                {
                    // A failed lookup blanks the number and name and leaves "0" as the id.
                    grdMain.Rows[i].Cells[HDeptIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HDeptNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HDeptNameCol].Value = "";
                }
            }
            else
            {
                grdMain.Rows[i].Cells[HDeptIDCol].Value = "0";
                grdMain.Rows[i].Cells[HDeptNumberCol].Value = "";
                grdMain.Rows[i].Cells[HDeptNameCol].Value = "";
            }
        }
        /// <summary>
        /// Employee picker for a grid row. Unlike the text-box employee picker, it fetches the full
        /// record and also writes the number.
        /// </summary>
        public static void SetGridByEmp_K3(DataGridView grdMain, int i,
                               int HEmpIDCol,
                               int HEmpNumberCol,
                               int HEmpNameCol)
        {
            DAL.ClsK3_Employee_View oview = new ClsK3_Employee_View();
            if (oview.RefreshView()) //先初始化这个视图
            {
                //开始根据ID找到相应的对象
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    // The id goes into its cell as a string.
                    grdMain.Rows[i].Cells[HEmpIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HEmpNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HEmpNameCol].Value = oview.omodel.HName;
                }
                else
                {
                    // Resets the three employee cells.
                    grdMain.Rows[i].Cells[HEmpIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HEmpNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HEmpNameCol].Value = "";
                }
            }
            else
            {
                grdMain.Rows[i].Cells[HEmpIDCol].Value = "0";
                grdMain.Rows[i].Cells[HEmpNumberCol].Value = "";
                grdMain.Rows[i].Cells[HEmpNameCol].Value = "";
            }

        }
        /// <summary>
        /// Group picker for a grid row, with the same three-column layout.
        /// </summary>
        public static void SetGridByGroup_K3(DataGridView grdMain, int i,
                               int HGroupIDCol,
                               int HGroupNumberCol,
                               int HGroupNameCol)
        {
            DAL.ClsK3_Group_View oview = new ClsK3_Group_View();
            if (oview.RefreshView()) //先初始化这个视图
            {
                //开始根据ID找到相应的对象
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    // The values come from omodel, loaded by the preceding GetInfoByID.
                    grdMain.Rows[i].Cells[HGroupIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HGroupNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HGroupNameCol].Value = oview.omodel.HName;
                }
                else
                {
                    // On a failed lookup the cells are reset the same way as when RefreshView
                    // returns false.
                    grdMain.Rows[i].Cells[HGroupIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HGroupNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HGroupNameCol].Value = "";
                }
            }
            else
            {
                grdMain.Rows[i].Cells[HGroupIDCol].Value = "0";
                grdMain.Rows[i].Cells[HGroupNumberCol].Value = "";
                grdMain.Rows[i].Cells[HGroupNameCol].Value = "";
            }

        }
        /// <summary>
        /// Cost-object picker for a grid row, writing the id, number and name.
        /// </summary>
        public static void SetGridBycbCostObj_K3(DataGridView grdMain, int i,
                               int HCostObjIDCol,
                               int HCostObjNumberCol,
                               int HCostObjNameCol)
        {
            DAL.ClsK3_cbCostObj_View oview = new ClsK3_cbCostObj_View();
            if (oview.RefreshView()) //先初始化这个视图
            {
                //开始根据ID找到相应的对象
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    // Copies the looked-up cost object into the row's three cells.
                    grdMain.Rows[i].Cells[HCostObjIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HCostObjNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HCostObjNameCol].Value = oview.omodel.HName;
                }
                else
                {
                    // Blanks the cells and sets the id to "0".
                    grdMain.Rows[i].Cells[HCostObjIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HCostObjNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HCostObjNameCol].Value = "";
                }
            }
            else
            {
                grdMain.Rows[i].Cells[HCostObjIDCol].Value = "0";
                grdMain.Rows[i].Cells[HCostObjNumberCol].Value = "";
                grdMain.Rows[i].Cells[HCostObjNameCol].Value = "";
            }

        }
        /// <summary>
        /// Material-type picker for a grid row, using ClsK3_MaterType_View.
        /// </summary>
        public static void SetGridByMaterType_K3(DataGridView grdMain, int i,
                              int HMaterTypeIDCol,
                              int HMaterTypeNumberCol,
                              int HMaterTypeNameCol)
        {
            DAL.ClsK3_MaterType_View oview = new ClsK3_MaterType_View();
            if (oview.RefreshView()) //先初始化这个视图
            {
                //开始根据ID找到相应的对象
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    // Fills the three material-type cells from omodel.
                    grdMain.Rows[i].Cells[HMaterTypeIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HMaterTypeNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HMaterTypeNameCol].Value = oview.omodel.HName;
                }
                else
                {
                    // A failed lookup leaves the id "0" and the texts empty.
                    grdMain.Rows[i].Cells[HMaterTypeIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HMaterTypeNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HMaterTypeNameCol].Value = "";
                }
            }
            else
            {
                grdMain.Rows[i].Cells[HMaterTypeIDCol].Value = "0";
                grdMain.Rows[i].Cells[HMaterTypeNumberCol].Value = "";
                grdMain.Rows[i].Cells[HMaterTypeNameCol].Value = "";
            }

        }
        /// <summary>
        /// Process picker for a grid row, the grid counterpart of SetTextByProc_K3.
        /// </summary>
        public static void SetGridByProc_K3(DataGridView grdMain, int i,
                              int HProcIDCol,
                              int HProcNumberCol,
                              int HProcNameCol)
        {
            DAL.ClsK3_Process_View oview = new ClsK3_Process_View();
            if (oview.RefreshView()) //先初始化这个视图
            {
                //开始根据ID找到相应的对象
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    // Writes the process id, number and name.
                    grdMain.Rows[i].Cells[HProcIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HProcNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HProcNameCol].Value = oview.omodel.HName;
                }
                else
                {
                    // Resets the process cells on a failed lookup.
                    grdMain.Rows[i].Cells[HProcIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HProcNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HProcNameCol].Value = "";
                }
            }
            else
            {
                grdMain.Rows[i].Cells[HProcIDCol].Value = "0";
                grdMain.Rows[i].Cells[HProcNumberCol].Value = "";
                grdMain.Rows[i].Cells[HProcNameCol].Value = "";
            }

        }
        /// <summary>
        /// Supplier picker for a grid row. It writes both the number and the name, where each
        /// text-box supplier picker writes only one of them.
        /// </summary>
        public static void SetGridBySup_K3(DataGridView grdMain, int i,
                             int HSupIDCol,
                             int HSupNumberCol,
                             int HSupNameCol)
        {
            DAL.ClsK3_Supplier_View oview = new ClsK3_Supplier_View();
            if (oview.RefreshView()) //先初始化这个视图
            {
                //开始根据ID找到相应的对象
                if (oview.GetInfoByID(oview.oModel.HItemID))
                {
                    // The supplier record comes from GetInfoByID on the id picked in oModel.
                    grdMain.Rows[i].Cells[HSupIDCol].Value = oview.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HSupNumberCol].Value = oview.omodel.HNumber;
                    grdMain.Rows[i].Cells[HSupNameCol].Value = oview.omodel.HName;
                }
                else
                {
                    // Resets the three supplier cells.
                    grdMain.Rows[i].Cells[HSupIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HSupNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HSupNameCol].Value = "";
                }
            }
            else
            {
                // Same reset when RefreshView returns false, so every path leaves the row in a
                // known state.
                grdMain.Rows[i].Cells[HSupIDCol].Value = "0";
                grdMain.Rows[i].Cells[HSupNumberCol].Value = "";
                grdMain.Rows[i].Cells[HSupNameCol].Value = "";
            }

        }
    }
}
