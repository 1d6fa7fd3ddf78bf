/*
 * Fills DataGridView cells from looked-up records, recomputes price, tax and amount columns when a
 * cell changes, loads prices and option lists from the database, builds message text from
 * configured templates, and exports a grid as tab-separated text. Callers pass the grid plus the
 * column indexes to read and write, so every index must match the grid's layout. Lookups go
 * through view classes whose GetInfoByID fills an omodel, and queries run through SQLHelper.ClsCN.
 * The only shared state used is static data on ClsPub, such as the current user name and the last
 * execution message.
 */
using System;
using System.Text;
using System.Data;
using SQLHelper;
using System.Windows.Forms;
using Pub_Class;
using System.Drawing;
using System.IO;
using DAL;

namespace BLL
{
    /// <summary>
    /// Holds no instance state; every member is static and works only on the controls and values
    /// passed in, plus ClsPub statics.
    /// </summary>
    public class ClsPub_BLL
    {
        public static void UpBillShow(DataGridView ogrd, bool isUp, Form oMainFrm)
        {
        }
        public static void Sub_ShowRelationBill(string sType)
        {
            switch (sType)
            {
                case "1101":
                case "1102":
                case "24":
                    break;
            }
        }
        /// <summary>
        /// Places a point below the textbox by adding up the form, panel and textbox offsets and
        /// returns it through the ref parameters; for example, form at (100,50), panel at (10,20),
        /// textbox at (30,40) with height 21 gives x = 140 and y = 50+20+40+21+35 = 166.
        /// </summary>
        public static void SetXY(Form frm, Panel p,TextBox t, ref int x, ref int y)
        {
            x = frm.Location.X + p.Location.X + t.Location.X;

            y = frm.Location.Y + p.Location.Y + t.Location.Y + t.Height + 35;
        }
        /// <summary>
        /// Same calculation with one more container level, the group box inside the panel, whose
        /// offset is added to both coordinates.
        /// </summary>
        public static void SetXY(Form frm, Panel p, GroupBox g, TextBox t, ref int x, ref int y)
        {
            x = frm.Location.X + p.Location.X + g.Location.X + t.Location.X;

            y = frm.Location.Y + p.Location.Y + g.Location.Y + t.Location.Y + t.Height + 35;
        }
        /// <summary>
        /// Puts one warehouse into every detail row that already has a material. An ID of zero
        /// means nothing was chosen, so the grid is not touched; an ID the view cannot find also
        /// leaves the grid as it is.
        /// </summary>
        public static void SetGridWarehouse_K3(long HWhID,
          DataGridView grdMain, int HMaterIDCol, int HWHIDCol, int HWHNameCol, int HWHNumberCol
          )
        {
            if (HWhID == 0)
            {
                return;
            }
            ClsK3_Warehouse_View oView = new ClsK3_Warehouse_View();
            if (oView.GetInfoByID(HWhID) == true)
            {
                for (int i = 0; i < grdMain.Rows.Count; i++)
                {
                    // Rows whose material cell converts to 0 through ClsPub.isLong are skipped, so
                    // lines without a material stay empty.
                    if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                    {
                        grdMain.Rows[i].Cells[HWHIDCol].Value = oView.omodel.HItemID;
                        grdMain.Rows[i].Cells[HWHNameCol].Value = oView.omodel.HName;
                        grdMain.Rows[i].Cells[HWHNumberCol].Value = oView.omodel.HNumber;
                    }
                }
            }
        }
        /// <summary>
        /// When the box is blank after trimming, its Tag is reset to "0", so code that reads the
        /// Tag as an ID sees zero; a non-blank box keeps its Tag unchanged.
        /// </summary>
        public static void Sub_ClearText(TextBox txt)
        {
            if (txt.Text.Trim() == "")
            {
                txt.Tag = "0";
            }
        }
        /// <summary>
        /// Single-row form of the subsidy-item fill: writes the item's ID, number and name into row
        /// i only, without checking the employee column.
        /// </summary>
        public static void SetGridDuSubsidyItem(long HDuSubsidyItemID,
            DataGridView grdMain, int HEmpIDCol, int i, int HDuSubsidyItemIDCol, int HDuSubsidyItemNumberCol, int HDuSubsidyItemNameCol
            )
        {
            if (HDuSubsidyItemID == 0)
            {
                return;
            }
            ClsGy_DuSubsidyItem_View oView = new ClsGy_DuSubsidyItem_View();
            if (oView.GetInfoByID(HDuSubsidyItemID) == true)
            {
                grdMain.Rows[i].Cells[HDuSubsidyItemIDCol].Value = oView.omodel.HItemID;
                grdMain.Rows[i].Cells[HDuSubsidyItemNumberCol].Value = oView.omodel.HNumber;
                grdMain.Rows[i].Cells[HDuSubsidyItemNameCol].Value = oView.omodel.HName;
            }
        }
        /// <summary>
        /// Fills every row that has a non-zero employee ID with the same subsidy item; a zero item
        /// ID or a failed lookup leaves the grid unchanged.
        /// </summary>
        public static void SetGridDuSubsidyItem(long HDuSubsidyItemID,
         DataGridView grdMain, int HEmpIDCol, int HDuSubsidyItemIDCol, int HDuSubsidyItemNumberCol, int HDuSubsidyItemNameCol
         )
        {
            if (HDuSubsidyItemID == 0)
            {
                return;
            }
            ClsGy_DuSubsidyItem_View oView = new ClsGy_DuSubsidyItem_View();
            if (oView.GetInfoByID(HDuSubsidyItemID) == true)
            {
                for (int i = 0; i < grdMain.Rows.Count; i++)
                {
                    if (ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                    {
                        grdMain.Rows[i].Cells[HDuSubsidyItemIDCol].Value = oView.omodel.HItemID;
                        grdMain.Rows[i].Cells[HDuSubsidyItemNumberCol].Value = oView.omodel.HNumber;
                        grdMain.Rows[i].Cells[HDuSubsidyItemNameCol].Value = oView.omodel.HName;
                    }
                }
            }
        }
        /// <summary>
        /// Copies the two times into every row that has an employee. Only the time part is kept,
        /// formatted by ToShortTimeString in the current culture, so the date portion of the
        /// arguments is dropped.
        /// </summary>
        public static void SetGridDateTime(DateTime HBeginTime, DateTime HEndTime,
           DataGridView grdMain, int HEmpIDCol, int HBeginTimeCol, int HEndTimeCol)
        {
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    grdMain.Rows[i].Cells[HBeginTimeCol].Value = HBeginTime.ToShortTimeString();
                    grdMain.Rows[i].Cells[HEndTimeCol].Value = HEndTime.ToShortTimeString();
                }
            }
        }
        /// <summary>
        /// Writes the two times into row i unconditionally, again only as short time strings.
        /// </summary>
        public static void SetGridDateTime(DateTime HBeginTime, DateTime HEndTime,
          DataGridView grdMain, int HEmpIDCol, int i, int HBeginTimeCol, int HEndTimeCol)
        {

            grdMain.Rows[i].Cells[HBeginTimeCol].Value = HBeginTime.ToShortTimeString();
            grdMain.Rows[i].Cells[HEndTimeCol].Value = HEndTime.ToShortTimeString();

        }
        /// <summary>
        /// Shows the date dialog modally and writes to the cell only when the dialog reports a
        /// selection, so cancelling leaves the cell as it was. Values are stored as
        /// culture-formatted short date strings, not as DateTime.
        /// </summary>
        public static void Sub_SelectDate(DataGridView grd, int iRow, int HDateCol)
        {
            FrmSelectDate oForm = new FrmSelectDate();
            oForm.ShowDialog();

            if (oForm.isSelected == true)
            {
                grd.Rows[iRow].Cells[HDateCol].Value = oForm.MC1.SelectionStart.ToShortDateString();
                grd.Rows[iRow].Cells[HDateCol].Value = oForm.MC1.SelectionEnd.ToShortDateString();
            }
        }
        /// <summary>
        /// Also puts the date into the active editing control, because while a cell is in edit mode
        /// the control's text, not the cell value, is what gets committed when editing ends.
        /// </summary>
        public static void Sub_SelectDate(DataGridView grd, int iRow, int HDateCol, DataGridViewTextBoxEditingControl oEdit)
        {
            FrmSelectDate oForm = new FrmSelectDate();
            oForm.ShowDialog();

            if (oForm.isSelected == true)
            {
                grd.Rows[iRow].Cells[HDateCol].Value = oForm.MC1.SelectionStart.ToShortDateString();
                grd.Rows[iRow].Cells[HDateCol].Value = oForm.MC1.SelectionEnd.ToShortDateString();
                oEdit.Text = oForm.MC1.SelectionEnd.ToShortDateString();
            }
        }
        /// <summary>
        /// Local-warehouse version of the fill-all-rows pattern, using ClsGy_Warehouse_View for the
        /// lookup.
        /// </summary>
        public static void SetGridWarehouse(long HWhID,
           DataGridView grdMain, int HMaterIDCol, int HWHIDCol, int HWHNameCol, int HWHNumberCol
           )
        {
            if (HWhID == 0)
            {
                return;
            }
            ClsGy_Warehouse_View oView = new ClsGy_Warehouse_View();
            if (oView.GetInfoByID(HWhID) == true)
            {
                for (int i = 0; i < grdMain.Rows.Count; i++)
                {
                    if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                    {
                        grdMain.Rows[i].Cells[HWHIDCol].Value = oView.omodel.HItemID;
                        grdMain.Rows[i].Cells[HWHNameCol].Value = oView.omodel.HName;
                        grdMain.Rows[i].Cells[HWHNumberCol].Value = oView.omodel.HNumber;
                    }
                }
            }
        }
        /// <summary>
        /// Fills only row i with the warehouse, whether or not that row has a material.
        /// </summary>
        public static void SetGridWarehouse(long HWhID,
           DataGridView grdMain, int HMaterIDCol, int i, int HWHIDCol, int HWHNameCol, int HWHNumberCol
           )
        {
            if (HWhID == 0)
            {
                return;
            }
            ClsGy_Warehouse_View oView = new ClsGy_Warehouse_View();
            if (oView.GetInfoByID(HWhID) == true)
            {
                grdMain.Rows[i].Cells[HWHIDCol].Value = oView.omodel.HItemID;
                grdMain.Rows[i].Cells[HWHNameCol].Value = oView.omodel.HName;
                grdMain.Rows[i].Cells[HWHNumberCol].Value = oView.omodel.HNumber;

            }
        }
        /// <summary>
        /// Single-row K3 warehouse fill with the same rules as the local single-row version, but
        /// the lookup goes through ClsK3_Warehouse_View.
        /// </summary>
        public static void SetGridWarehouse_K3(long HWhID,
          DataGridView grdMain, int HMaterIDCol, int i, int HWHIDCol, int HWHNameCol, int HWHNumberCol
          )
        {
            if (HWhID == 0)
            {
                return;
            }
            ClsK3_Warehouse_View oView = new ClsK3_Warehouse_View();
            if (oView.GetInfoByID(HWhID) == true)
            {
                grdMain.Rows[i].Cells[HWHIDCol].Value = oView.omodel.HItemID;
                grdMain.Rows[i].Cells[HWHNameCol].Value = oView.omodel.HName;
                grdMain.Rows[i].Cells[HWHNumberCol].Value = oView.omodel.HNumber;

            }
        }
        /// <summary>
        /// Virtual-warehouse fill for all rows that have a material; a zero ID or a missing record
        /// leaves the grid unchanged.
        /// </summary>
        public static void SetGridVirtualWarehouse(long HWhID,
           DataGridView grdMain, int HMaterIDCol, int HWHIDCol, int HWHNameCol, int HWHNumberCol
           )
        {
            if (HWhID == 0)
            {
                return;
            }
            ClsGy_VirtualWarehouse_View oView = new ClsGy_VirtualWarehouse_View();
            if (oView.GetInfoByID(HWhID) == true)
            {
                for (int i = 0; i < grdMain.Rows.Count; i++)
                {
                    if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                    {
                        grdMain.Rows[i].Cells[HWHIDCol].Value = oView.omodel.HItemID;
                        grdMain.Rows[i].Cells[HWHNameCol].Value = oView.omodel.HName;
                        grdMain.Rows[i].Cells[HWHNumberCol].Value = oView.omodel.HNumber;
                    }
                }
            }
        }
        /// <summary>
        /// Virtual-warehouse fill for row i only.
        /// </summary>
        public static void SetGridVirtualWarehouse(long HWhID,
          DataGridView grdMain, int HMaterIDCol, int i, int HWHIDCol, int HWHNameCol, int HWHNumberCol
          )
        {
            if (HWhID == 0)
            {
                return;
            }
            ClsGy_VirtualWarehouse_View oView = new ClsGy_VirtualWarehouse_View();
            if (oView.GetInfoByID(HWhID) == true)
            {
                grdMain.Rows[i].Cells[HWHIDCol].Value = oView.omodel.HItemID;
                grdMain.Rows[i].Cells[HWHNameCol].Value = oView.omodel.HName;
                grdMain.Rows[i].Cells[HWHNumberCol].Value = oView.omodel.HNumber;
            }
        }
        /// <summary>
        /// Returns the comma-joined indexes of columns in the first table whose type is one of the
        /// numeric types tested or String. For columns typed String, DateTime, Int32 and Boolean,
        /// the loop builds ",0,2" and the result is "0,2". The table must exist at index 0.
        /// </summary>
        public static string GetTotalCols(DataSet DSet)
        {
            string sReturn = "";
            for (int i = 0; i < DSet.Tables[0].Columns.Count; i++)
            {
                if (DSet.Tables[0].Columns[i].DataType == Type.GetType("System.Double"))
                {
                    sReturn = sReturn + "," + i.ToString();
                }
                else if (DSet.Tables[0].Columns[i].DataType == Type.GetType("System.Single"))
                {
                    sReturn = sReturn + "," + i.ToString();
                }
                else if (DSet.Tables[0].Columns[i].DataType == Type.GetType("System.Int16"))
                {
                    sReturn = sReturn + "," + i.ToString();
                }
                else if (DSet.Tables[0].Columns[i].DataType == Type.GetType("System.Int32"))
                {
                    sReturn = sReturn + "," + i.ToString();
                }
                else if (DSet.Tables[0].Columns[i].DataType == Type.GetType("System.Int64"))
                {
                    sReturn = sReturn + "," + i.ToString();
                }
                else if (DSet.Tables[0].Columns[i].DataType == Type.GetType("System.Decimal"))
                {
                    sReturn = sReturn + "," + i.ToString();
                }
                else if (DSet.Tables[0].Columns[i].DataType == Type.GetType("System.String"))
                {
                    sReturn = sReturn + "," + i.ToString();
                }
            }
            // Drops the leading comma added before the first index; if no column matched, "" is
            // returned.
            if (sReturn != "")
            {
                sReturn = sReturn.Substring(1, sReturn.Length - 1);
            }
            return sReturn;
        }
        /// <summary>
        /// Writes the grid to a file the user picks, as tab-separated text: one header line made of
        /// column header texts, then one line per row. The extension is .xls but the content is
        /// plain text encoded as GB2312. Cancelling the dialog writes nothing.
        /// </summary>
        public static void DataToExcel(DataGridView grdMain)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel(*.xls)|*.xls";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.RestoreDirectory = true;
            // CreatePrompt asks the user before creating a file that does not exist yet.
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Title = "数据视图导出EXCEL文件";

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            Stream myStream;
            myStream = saveFileDialog.OpenFile();

            // The writer wraps the stream returned by the dialog; both are closed once writing
            // ends.
            StreamWriter sw = new StreamWriter(myStream, System.Text.Encoding.GetEncoding("gb2312"));

            string str = "";
            DateTime dt1 = DateTime.Now;
            try
            {
                //写标题
                for (int i = 0; i < grdMain.ColumnCount; i++)
                {
                    if (i > 0)
                    {
                        str += "\t";
                    }
                    str += grdMain.Columns[i].HeaderText;
                }
                sw.WriteLine(str);

                //写内容
                for (int j = 0; j < grdMain.Rows.Count; j++)
                {
                    // Each row becomes one line in which every cell after the first is preceded by
                    // a tab, and null cells add an empty field so columns stay aligned. Cell text
                    // containing tabs or line breaks is written unchanged.
                    string tempStr = "";
                    for (int k = 0; k < grdMain.Columns.Count; k++)
                    {
                        if (k > 0)
                        {
                            tempStr += "\t";
                        }

                        if (grdMain.Rows[j].Cells[k].Value == null)
                        {
                            tempStr += string.Empty;
                        }
                        else
                        {
                            tempStr += grdMain.Rows[j].Cells[k].Value.ToString();
                        }
                    }
                    sw.WriteLine(tempStr);
                }
                sw.Close();
                myStream.Close();
            }
            catch (System.Exception e)
            {
                // A failure shows the exception text and returns, so the timing message only
                // appears after a complete write; the finally block still runs first.
                MessageBox.Show(e.Message);
                return;
            }
            finally
            {
                sw.Close();
                myStream.Close();
            }
            // Reports the elapsed milliseconds, measured from just before the header was written.
            MessageBox.Show("将此工作表导出为excel共耗时：" + (DateTime.Now.Subtract(dt1).TotalMilliseconds).ToString() + "毫秒");
        }
        /// <summary>
        /// Looks up a price for the material in row iRow by calling h_p_Gy_GetMaterProPrice with
        /// the material ID, HSupID, the date and the row quantity, in that order.
        /// </summary>
        public static void SetGridMaterProPrice(long HSupID, DateTime HDate, int HQtyCol,
         DataGridView grdMain, int iRow, int HMaterIDCol, int HPriceCol, int HTaxRateCol)
        {
            try
            {
                SQLHelper.ClsCN oCon = new ClsCN();

                DataSet DSet;

                long HMaterID = ClsPub.isLong(grdMain.Rows[iRow].Cells[HMaterIDCol].Value);
                double HQty = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HQtyCol].Value);

                // The date is sent as a quoted, culture-dependent short date string and the
                // quantity through double.ToString, so the database must accept the client's date
                // format.
                DSet = oCon.RunProcReturn("exec h_p_Gy_GetMaterProPrice " + HMaterID.ToString() + "," + HSupID.ToString()
                    + ",'" + HDate.ToShortDateString()
                    + "'," + HQty.ToString(), "gy_czygl");
                // DSet is tested for null before Tables[0] is read; when no row comes back, the
                // price cell keeps its value.
                if (DSet == null || DSet.Tables[0].Rows.Count == 0)
                {
                }
                else
                {
                    // Only the 单价 column of the first row is used, converted through
                    // ClsPub.isDoule with 4, the same argument this class uses for every price
                    // cell.
                    grdMain.Rows[iRow].Cells[HPriceCol].Value = ClsPub.isDoule(DSet.Tables[0].Rows[0]["单价"], 4);
                }
                // The tax-rate cell is set to the text "17" on every call that gets this far, even
                // when no price came back.
                grdMain.Rows[iRow].Cells[HTaxRateCol].Value = "17";
            }
            catch (Exception)
            {
                // Any exception, such as a result without a 单价 column, ends in this message; cells
                // already written stay as they are.
                MessageBox.Show("获取单价失败！");
            }
        }
        /// <summary>
        /// Same lookup as the overload above, but the tax-rate cell is left alone.
        /// </summary>
        public static void SetGridMaterProPrice(long HSupID, DateTime HDate, int HQtyCol,
             DataGridView grdMain, int iRow, int HMaterIDCol, int HPriceCol)
        {
            try
            {
                SQLHelper.ClsCN oCon = new ClsCN();

                DataSet DSet;

                long HMaterID = ClsPub.isLong(grdMain.Rows[iRow].Cells[HMaterIDCol].Value);
                double HQty = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HQtyCol].Value);

                DSet = oCon.RunProcReturn("exec h_p_Gy_GetMaterProPrice " + HMaterID.ToString() + "," + HSupID.ToString()
                    + ",'" + HDate.ToShortDateString()
                    + "'," + HQty.ToString(), "gy_czygl");
                if (DSet == null || DSet.Tables[0].Rows.Count == 0)
                {
                }
                else
                {
                    grdMain.Rows[iRow].Cells[HPriceCol].Value = ClsPub.isDoule(DSet.Tables[0].Rows[0]["单价"], 4);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("获取单价失败！");
            }
        }
        /// <summary>
        /// Same shape as SetGridMaterProPrice but calls h_p_Gy_GetMaterSelPrice; the argument order
        /// and the 单价 result column are the same.
        /// </summary>
        public static void SetGridMaterSelPrice(long HSupID, DateTime HDate, int HQtyCol,
           DataGridView grdMain, int iRow, int HMaterIDCol, int HPriceCol)
        {
            try
            {
                SQLHelper.ClsCN oCon = new ClsCN();

                DataSet DSet;

                long HMaterID = ClsPub.isLong(grdMain.Rows[iRow].Cells[HMaterIDCol].Value);
                double HQty = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HQtyCol].Value);

                DSet = oCon.RunProcReturn("exec h_p_Gy_GetMaterSelPrice " + HMaterID.ToString() + "," + HSupID.ToString()
                    + ",'" + HDate.ToShortDateString()
                    + "'," + HQty.ToString(), "gy_czygl");
                if (DSet == null || DSet.Tables[0].Rows.Count == 0)
                {
                }
                else
                {
                    grdMain.Rows[iRow].Cells[HPriceCol].Value = ClsPub.isDoule(DSet.Tables[0].Rows[0]["单价"], 4);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("获取单价失败！");
            }
        }
        public static void ShowColumns(DataGridView grdMain)
        {
        }

        public static void SetShowColumns()
        {
        }
        /// <summary>
        /// Fills the combo box with the source bill types configured for HBillType and the red/blue
        /// flag, then appends "手工录入" as the last choice.
        /// </summary>
        public static void GetBillSource(string HBillType, bool HRedBlueFlag, ComboBox cmbSourceBillType)
        {
            try
            {
                SQLHelper.ClsCN oSQLCon = new ClsCN();

                DataSet DSet;
                // Single quotes in HBillType are doubled so the value stays inside its SQL
                // literal, and a null bill type becomes an empty string; the flag is turned into
                // text by ClsPub.BoolToString.
                DSet = oSQLCon.RunProcReturn("select * from Xt_BillSourceSet where HNumber='" + (HBillType ?? "").Replace("'", "''") + "' and HRedBlueFlag=" + ClsPub.BoolToString(HRedBlueFlag), "Xt_BillSourceSet");
                // When nothing is configured, the method returns before Clear, so the combo keeps
                // its previous items and no "手工录入" entry is added.
                if (DSet == null || DSet.Tables[0].Rows.Count == 0)
                {
                    return;
                }
                cmbSourceBillType.Items.Clear();
                for (int i = 0; i <= DSet.Tables[0].Rows.Count - 1; i++)
                {
                    cmbSourceBillType.Items.Add(ClsPub.isStrNull(DSet.Tables[0].Rows[i]["HSourceBillTypeName"]));
                }
                // This fixed entry always comes after the configured ones, so its index equals the
                // number of configured rows.
                cmbSourceBillType.Items.Add("手工录入");
            }
            catch (Exception ex)
            {
                MessageBox.Show("获取源单类型失败！" + ex.Message);
            }
        }
        /// <summary>
        /// Runs the named stored procedure once per selected row, passing the ID from column IDCol.
        /// Each call's return text goes into the shared ClsPub.sExeReturnInfo, so after the loop it
        /// holds the last call's result.
        /// </summary>
        public static void Sub_CheckUseStatus(DataGridView grd, int IDCol, string sProcName)
        {
            SQLHelper.ClsCN oSQLCon = new ClsCN();

            try
            {
                long iInterID;
                for (int i = 0; i < grd.SelectedRows.Count; i++)
                {
                    // SelectedRows[i].Index maps the selection back into Rows; calls follow the
                    // order of SelectedRows, which need not match display order.
                    iInterID = ClsPub.isLong(grd.Rows[grd.SelectedRows[i].Index].Cells[IDCol].Value);
                    oSQLCon.RunProc("exec " + sProcName + " " + iInterID.ToString(), ref ClsPub.sExeReturnInfo);
                }
            }
            catch (Exception)
            {
                // The message shows whatever sExeReturnInfo held when the exception was raised.
                MessageBox.Show("检测错误！原因：" + ClsPub.sExeReturnInfo);
            }
        }
        /// <summary>
        /// Colours each row's text red when its stop-flag cell reads "Y" and black otherwise, so
        /// rows whose flag was cleared go back to black.
        /// </summary>
        public static void Sub_ShowStopFlag(DataGridView grd, int StopFlagCol)
        {
            for (int i = 0; i < grd.Rows.Count; i++)
            {
                // A negative column index makes the method return on the first pass; a grid with
                // no rows never reaches this check.
                if (StopFlagCol < 0)
                { return; }
                if (ClsPub.isStrNull(grd.Rows[i].Cells[StopFlagCol].Value) == "Y")
                {
                    grd.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                }
                else
                {
                    grd.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                }
            }
        }
        /// <summary>
        /// Builds message text for a bill. It takes the template for this bill type and the current
        /// user from OA_WorkLinkBillMod, then, for each row of OA_FieldToChange, replaces that
        /// row's HText placeholder with a value read from bill HInterID. Any missing configuration
        /// yields "".
        /// </summary>
        public static void GetOA_SendMessage(long HInterID, string HBillType, ref string sReturn)
        {
            try
            {
                SQLHelper.ClsCN oSQLCon = new ClsCN();

                DataSet DSet;
                DataSet DSet1;
                DataSet DSet2;
                DataSet DSet3;
                string HText;
                // The bill type is escaped once and reused in both configuration queries.
                string sBillType = (HBillType ?? "").Replace("'", "''");
                DSet = oSQLCon.RunProcReturn("select * from OA_WorkLinkBillMod where HBillType='" + sBillType + "' and HUser='" + (ClsPub.CurUserName ?? "").Replace("'", "''") + "'", "OA_WorkLinkBillMod");
                if (DSet == null || DSet.Tables[0].Rows.Count == 0)
                {
                    sReturn = "";
                    return;
                }
                // Only the first matching template row is used when several exist.
                HText = ClsPub.isStrNull(DSet.Tables[0].Rows[0]["HSendMessage"]);

                DSet1 = oSQLCon.RunProcReturn("select * from OA_FieldToChange where HBillType='" + sBillType + "'", "OA_FieldToChange");
                if (DSet1 == null || DSet1.Tables[0].Rows.Count == 0)
                {
                    sReturn = "";
                    return;
                }
                for (int i = 0; i <= DSet1.Tables[0].Rows.Count - 1; i++)
                {
                    // Reads HFieldName from HTableName for this bill and uses only the first
                    // column of the first returned row, so a missing record raises an exception
                    // that lands in the catch.
                    DSet2 = oSQLCon.RunProcReturn("select " + DSet1.Tables[0].Rows[i]["HFieldName"] + " from " + DSet1.Tables[0].Rows[i]["HTableName"]
                         + " where HInterID=" + HInterID.ToString(), ClsPub.isStrNull(DSet1.Tables[0].Rows[i]["HTableName"]));

                    // For mappings typed "基础资料", the value read is used as an HItemID to fetch
                    // HShowFieldName from HBaseTable, and that text is substituted; other types
                    // substitute the raw value.
                    if (ClsPub.isStrNull(DSet1.Tables[0].Rows[i]["HType"]) == "基础资料")
                    {
                        DSet3 = oSQLCon.RunProcReturn("select " + DSet1.Tables[0].Rows[i]["HShowFieldName"] + " from "
                          + DSet1.Tables[0].Rows[i]["HBaseTable"] + " where HItemID=" + ClsPub.isStrNull(DSet2.Tables[0].Rows[0][0]),
                          ClsPub.isStrNull(DSet1.Tables[0].Rows[i]["HBaseTable"]));
                        // Replace swaps every occurrence of the placeholder; for example, template
                        // "Store: [S]" with HText "[S]" and a looked-up name "Depot 3" yields
                        // "Store: Depot 3". Replacements run in the order the mapping rows come
                        // back.
                        HText = HText.Replace(ClsPub.isStrNull(DSet1.Tables[0].Rows[i]["HText"]), ClsPub.isStrNull(DSet3.Tables[0].Rows[0][0]));
                    }
                    else
                    {
                        // An empty HText makes Replace throw, which ends in the catch and returns
                        // "".
                        HText = HText.Replace(ClsPub.isStrNull(DSet1.Tables[0].Rows[i]["HText"]), ClsPub.isStrNull(DSet2.Tables[0].Rows[0][0]));
                    }

                }
                sReturn = HText;
            }
            catch (Exception ex)
            {
                // Errors show a message and still set sReturn to "", so callers always receive a
                // defined string.
                MessageBox.Show("获取默认内容失败！" + ex.Message);
                sReturn = "";
            }
        }
        /// <summary>
        /// Returns HReceiveMan from the first OA_WorkLinkBillMod row for this bill type and the
        /// current user, or "" when there is no row or the query fails.
        /// </summary>
        public static void GetOA_ReceiveMan(long HInterID, string HBillType, ref string sReturn)
        {
            try
            {
                SQLHelper.ClsCN oSQLCon = new ClsCN();

                DataSet DSet;
                DSet = oSQLCon.RunProcReturn("select * from OA_WorkLinkBillMod where HBillType='" + (HBillType ?? "").Replace("'", "''") + "' and HUser='" + (ClsPub.CurUserName ?? "").Replace("'", "''") + "'", "OA_WorkLinkBillMod");
                if (DSet == null || DSet.Tables[0].Rows.Count == 0)
                {
                    sReturn = "";
                    return;
                }
                sReturn = ClsPub.isStrNull(DSet.Tables[0].Rows[0]["HReceiveMan"]);
            }
            catch (Exception ex)
            {
                MessageBox.Show("获取默认接收人失败！" + ex.Message);
                sReturn = "";
            }
        }
        /// <summary>
        /// Mould-stock fill for every row that has a material, with the same zero-ID and
        /// failed-lookup rules as the warehouse fills.
        /// </summary>
        public static void SetGridMouldStock(long HMouldStockID,
             DataGridView grdMain, int HMaterIDCol, int HIDCol, int HNameCol, int HNumberCol)
        {
            if (HMouldStockID == 0)
            {
                return;
            }
            ClsIF_MouldStock_View oView = new ClsIF_MouldStock_View();
            if (oView.GetInfoByID(HMouldStockID) == true)
            {
                for (int i = 0; i < grdMain.Rows.Count; i++)
                {
                    if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                    {
                        grdMain.Rows[i].Cells[HIDCol].Value = oView.omodel.HItemID;
                        grdMain.Rows[i].Cells[HNameCol].Value = oView.omodel.HName;
                        grdMain.Rows[i].Cells[HNumberCol].Value = oView.omodel.HNumber;
                    }
                }
            }
        }
        /// <summary>
        /// Mould-stock fill for row i only.
        /// </summary>
        public static void SetGridMouldStock(long HMouldStockID,
           DataGridView grdMain, int HMaterIDCol, int i, int HIDCol, int HNameCol, int HNumberCol)
        {
            if (HMouldStockID == 0)
            {
                return;
            }
            ClsIF_MouldStock_View oView = new ClsIF_MouldStock_View();
            if (oView.GetInfoByID(HMouldStockID) == true)
            {
                grdMain.Rows[i].Cells[HIDCol].Value = oView.omodel.HItemID;
                grdMain.Rows[i].Cells[HNameCol].Value = oView.omodel.HName;
                grdMain.Rows[i].Cells[HNumberCol].Value = oView.omodel.HNumber;
            }
        }
        /// <summary>
        /// Warehouse fill for all rows that have a material, using ClsIF_Warehouse_View.
        /// </summary>
        public static void SetGridWarehouse_IF(long HWhID,
           DataGridView grdMain, int HMaterIDCol, int HWHIDCol, int HWHNameCol, int HWHNumberCol
           )
        {
            if (HWhID == 0)
            {
                return;
            }
            ClsIF_Warehouse_View oView = new ClsIF_Warehouse_View();
            if (oView.GetInfoByID(HWhID) == true)
            {
                for (int i = 0; i < grdMain.Rows.Count; i++)
                {
                    if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                    {
                        grdMain.Rows[i].Cells[HWHIDCol].Value = oView.omodel.HItemID;
                        grdMain.Rows[i].Cells[HWHNameCol].Value = oView.omodel.HName;
                        grdMain.Rows[i].Cells[HWHNumberCol].Value = oView.omodel.HNumber;
                    }
                }
            }
        }
        /// <summary>
        /// Formats a TeeChart fast-line series: point marks are hidden, their style is set to show
        /// values if they are turned on later, and the line is drawn 3 pixels wide.
        /// </summary>
        public static void SetTeeChartFastLine(Steema.TeeChart.Styles.FastLine oLine)
        {
            oLine.Marks.Visible = false;
            oLine.Marks.Style = Steema.TeeChart.Styles.MarksStyles.Value;
            oLine.LinePen.Width = 3;
        }
        /// <summary>
        /// Keeps quantity, price and money consistent in one row after cell sCol changed: editing
        /// quantity or price recomputes money, and editing money recomputes price.
        /// </summary>
        public static void Sub_RowCount(DataGridView grdMain, int sRow, int sCol,
            int HQtyCol, int HPriceCol, int HMoneyCol)
        {
            double dPrice = 0, dMoney = 0;
            // A zero quantity returns early, which also avoids dividing by zero when money is
            // edited.
            if (ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value) == 0)
            {
                return;
            }
            if (sCol == HQtyCol || sCol == HPriceCol)
            {
                // Money is price times quantity; for example, price 2.5 and quantity 4 give 10,
                // written with 2 as the isDoule argument.
                dMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = ClsPub.isDoule(dMoney, 2);
            }
            if (sCol == HMoneyCol)
            {
                // Price is money over quantity; for example, money 10 and quantity 4 give 2.5,
                // written with 4.
                dPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) / ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HPriceCol].Value = ClsPub.isDoule(dPrice, 4);
            }
        }
        /// <summary>
        /// Same tab-separated export as DataToExcel, with sText offered as the default file name.
        /// </summary>
        public static void DataGridViewToExcel2(DataGridView grdMain, string sText)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Execl文件(*.xls)|*.xls";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Title = "数据视图导出EXCEL文件";
            saveFileDialog.FileName = sText;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            Stream myStream;
            myStream = saveFileDialog.OpenFile();

            StreamWriter sw = new StreamWriter(myStream, System.Text.Encoding.GetEncoding("gb2312"));

            string str = "";
            DateTime dt1 = DateTime.Now;
            try
            {
                //写标题
                for (int i = 0; i < grdMain.ColumnCount; i++)
                {
                    if (i > 0)
                    {
                        str += "\t";
                    }
                    str += grdMain.Columns[i].HeaderText;
                }
                sw.WriteLine(str);

                //写内容
                for (int j = 0; j < grdMain.Rows.Count; j++)
                {
                    string tempStr = "";
                    for (int k = 0; k < grdMain.Columns.Count; k++)
                    {
                        if (k > 0)
                        {
                            tempStr += "\t";
                        }

                        if (grdMain.Rows[j].Cells[k].Value == null)
                        {
                            tempStr += string.Empty;
                        }
                        else
                        {
                            tempStr += grdMain.Rows[j].Cells[k].Value.ToString();
                        }
                    }
                    sw.WriteLine(tempStr);
                }
                sw.Close();
                myStream.Close();
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return;
            }
            finally
            {
                sw.Close();
                myStream.Close();
            }
            MessageBox.Show("将此工作表导出为excel共耗时：" + (DateTime.Now.Subtract(dt1).TotalMilliseconds).ToString() + "毫秒");
        }
        /// <summary>
        /// Keeps the price, tax and discount columns of row sRow consistent after cell sCol was
        /// edited. The tax rate is a percentage: tax price = price × (100 + rate) / 100, money =
        /// price × quantity, real tax price = tax price × discount factor, tax money = money × rate
        /// / 100, and line total = money + tax money. Each branch recomputes the cells that depend
        /// on the edited one.
        /// </summary>
        public static void Sub_RowCount(DataGridView grdMain, int sRow, int sCol,
         int HQtyCol, int HPriceCol, int HMoneyCol, int HTaxRateCol, int HTaxPriceCol, int HDiscountRateCol,
         int HRelTaxPriceCol, int HTaxMoneyCol, int HlineTotalCol, int HlineTotalBBCol)
        {
            double dPrice = 0, dMoney = 0, dTaxPrice, dRelTaxPrice, dTaxMoney, dLineTotal;
            // A discount factor at or below 0, or at or above 1, is reset to 1, so only values
            // strictly between 0 and 1 lower the real tax price.
            if (ClsPub.isDoule(grdMain.Rows[sRow].Cells[HDiscountRateCol].Value) <= 0
                || ClsPub.isDoule(grdMain.Rows[sRow].Cells[HDiscountRateCol].Value) >= 1)
            {
                grdMain.Rows[sRow].Cells[HDiscountRateCol].Value = 1;
            }
            // A rate below 0 or above 100 becomes 0. Both corrections run before the quantity
            // check, so they apply even to rows without a quantity.
            if (ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value) < 0
                || ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value) > 100)
            {
                grdMain.Rows[sRow].Cells[HTaxRateCol].Value = 0;
            }
            // With zero quantity nothing else is recomputed, which keeps the divisions by quantity
            // below from dividing by zero.
            if (ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value) == 0)
            {
                return;
            }
            // Worked example for a quantity or price edit with price 10, rate 13, quantity 3 and
            // discount 0.9: tax price 11.3, money 30, real tax price 10.17, tax money 3.9, line
            // total 33.9.
            if (sCol == HQtyCol || sCol == HPriceCol)
            {
                dTaxPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * (100 + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value)) / 100;
                // Each step reads back the value just written to the cell rather than the local
                // variable, so later steps use the figure as converted by isDoule.
                grdMain.Rows[sRow].Cells[HTaxPriceCol].Value = ClsPub.isDoule(dTaxPrice, 4);

                dMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = ClsPub.isDoule(dMoney, 2);

                dRelTaxPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HDiscountRateCol].Value);
                grdMain.Rows[sRow].Cells[HRelTaxPriceCol].Value = ClsPub.isDoule(dRelTaxPrice, 4);

                dTaxMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value) / 100;
                grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value = ClsPub.isDoule(dTaxMoney, 2);

                dLineTotal = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value);
                grdMain.Rows[sRow].Cells[HlineTotalCol].Value = ClsPub.isDoule(dLineTotal, 2);

            }
            // Editing the tax price works backwards to price, so 11.3 at rate 13 gives 11.3 / 1.13
            // = 10; money, real tax price, tax money and line total are then rebuilt from it.
            if (sCol == HTaxPriceCol)
            {
                dPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxPriceCol].Value) / ((100 + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value)) / 100);
                grdMain.Rows[sRow].Cells[HPriceCol].Value = ClsPub.isDoule(dPrice, 4);

                dMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = ClsPub.isDoule(dMoney, 2);

                dRelTaxPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HDiscountRateCol].Value);
                grdMain.Rows[sRow].Cells[HRelTaxPriceCol].Value = ClsPub.isDoule(dRelTaxPrice, 4);

                dTaxMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value) / 100;
                grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value = ClsPub.isDoule(dTaxMoney, 2);

                dLineTotal = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value);
                grdMain.Rows[sRow].Cells[HlineTotalCol].Value = ClsPub.isDoule(dLineTotal, 2);
            }
            // Editing money derives price as money over quantity; tax price and the remaining
            // cells then follow from that price.
            if (sCol == HMoneyCol)
            {
                dPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) / ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HPriceCol].Value = ClsPub.isDoule(dPrice, 4);

                dTaxPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * (100 + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value)) / 100;
                grdMain.Rows[sRow].Cells[HTaxPriceCol].Value = ClsPub.isDoule(dTaxPrice, 4);

                dRelTaxPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HDiscountRateCol].Value);
                grdMain.Rows[sRow].Cells[HRelTaxPriceCol].Value = ClsPub.isDoule(dRelTaxPrice, 4);

                dTaxMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value) / 100;
                grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value = ClsPub.isDoule(dTaxMoney, 2);

                dLineTotal = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value);
                grdMain.Rows[sRow].Cells[HlineTotalCol].Value = ClsPub.isDoule(dLineTotal, 2);
            }
            // A rate change leaves price and money as they are and recomputes only tax price, real
            // tax price, tax money and line total.
            if (sCol == HTaxRateCol)
            {
                dTaxPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * (100 + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value)) / 100;
                grdMain.Rows[sRow].Cells[HTaxPriceCol].Value = ClsPub.isDoule(dTaxPrice, 4);

                dRelTaxPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HDiscountRateCol].Value);
                grdMain.Rows[sRow].Cells[HRelTaxPriceCol].Value = ClsPub.isDoule(dRelTaxPrice, 4);

                dTaxMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value) / 100;
                grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value = ClsPub.isDoule(dTaxMoney, 2);

                dLineTotal = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value);
                grdMain.Rows[sRow].Cells[HlineTotalCol].Value = ClsPub.isDoule(dLineTotal, 2);
            }
            // The discount only changes the real tax price; tax money and line total are rebuilt
            // from money and rate, so the discount does not alter them.
            if (sCol == HDiscountRateCol)
            {
                dRelTaxPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HDiscountRateCol].Value);
                grdMain.Rows[sRow].Cells[HRelTaxPriceCol].Value = ClsPub.isDoule(dRelTaxPrice, 4);

                dTaxMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value) / 100;
                grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value = ClsPub.isDoule(dTaxMoney, 2);

                dLineTotal = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value);
                grdMain.Rows[sRow].Cells[HlineTotalCol].Value = ClsPub.isDoule(dLineTotal, 2);
            }
            // Editing the line total spreads it back: tax price = line total / quantity, price =
            // tax price / (1 + rate / 100), then money, real tax price and tax money; the
            // line-total cell keeps the typed value. For example, total 33.9, quantity 3 and rate
            // 13 give tax price 11.3 and price 10.
            if (sCol == HlineTotalCol)
            {
                dTaxPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HlineTotalCol].Value) / ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HTaxPriceCol].Value = ClsPub.isDoule(dTaxPrice, 4);

                dPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxPriceCol].Value) / ((100 + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value)) / 100);
                grdMain.Rows[sRow].Cells[HPriceCol].Value = ClsPub.isDoule(dPrice, 4);

                dMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = ClsPub.isDoule(dMoney, 2);

                dRelTaxPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HDiscountRateCol].Value);
                grdMain.Rows[sRow].Cells[HRelTaxPriceCol].Value = ClsPub.isDoule(dRelTaxPrice, 4);

                dTaxMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value) / 100;
                grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value = ClsPub.isDoule(dTaxMoney, 2);
            }
        }
    }
}
