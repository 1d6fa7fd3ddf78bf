/*
 * Looks up one area record by a single key and shows it in a Windows Forms control. Each method
 * builds a fresh ClsGy_AreaSet_View and picks the lookup from sType: "ID", "NAME" or "NUMBER",
 * compared after ToUpper, so case does not matter. On success it reads the record the view filled
 * into oView.omodel. A failed lookup writes "0" as the ID and empty text, and an sType matching
 * none of the three leaves the control unchanged.
 */
using System;
using Model;
using DAL;
using System.Windows.Forms;

namespace BLL
{
    public class ClsBaseShow
    {
        #region 显示地区
        /// <summary>
        /// Only the omodel field that matches sType is read; e.g. "number" uses omodel.HNumber and
        /// ignores HItemID and HName. A null sType throws at ToUpper.
        /// </summary>
        public static void ShowTextByAreaSet(TextBox txt, ClsGy_AreaSet_Model omodel, string sType)
        {
            ClsGy_AreaSet_View oView = new ClsGy_AreaSet_View();
            if (sType.ToUpper() == "ID")
            {
                if (oView.GetInfoByID(omodel.HItemID))
                {
                    // The shown name comes from the stored record, so a lookup by number or ID
                    // still displays the name.
                    txt.Text = oView.omodel.HName;
                    txt.Tag = oView.omodel.HItemID.ToString();
                }
                else
                {
                    txt.Text = "";
                    // Tag holds the ID as a string; "0" marks no match.
                    txt.Tag = "0";
                }
            }
            if (sType.ToUpper() == "NAME")
            {
                if (oView.GetInfoByName(omodel.HName))
                {
                    txt.Text = oView.omodel.HName;
                    txt.Tag = oView.omodel.HItemID.ToString();
                }
                else
                {
                    txt.Text = "";
                    txt.Tag = "0";
                }
            }
            if (sType.ToUpper() == "NUMBER")
            {
                if (oView.GetInfoByNumber(omodel.HNumber))
                {
                    txt.Text = oView.omodel.HName;
                    txt.Tag = oView.omodel.HItemID.ToString();
                }
                else
                {
                    txt.Text = "";
                    txt.Tag = "0";
                }
            }
        }
        #endregion

        #region 显示地区
        /// <summary>
        /// Writes into row i of grdMain; i and the three column indexes must exist, or the cell
        /// access throws ArgumentOutOfRangeException.
        /// </summary>
        public static void ShowGridByAreaSet(DataGridView grdMain, int i, int HIDCol, int HNumberCol, int HNameCol, ClsGy_AreaSet_Model omodel, string sType)
        {
            ClsGy_AreaSet_View oView = new ClsGy_AreaSet_View();
            if (sType.ToUpper() == "ID")
            {
                if (oView.GetInfoByID(omodel.HItemID))
                {
                    // The ID cell gets a string rather than an int, the same type as the "0"
                    // written when the lookup fails.
                    grdMain.Rows[i].Cells[HIDCol].Value = oView.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HNumberCol].Value = oView.omodel.HNumber;
                    grdMain.Rows[i].Cells[HNameCol].Value = oView.omodel.HName;
                }
                else
                {
                    grdMain.Rows[i].Cells[HIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HNameCol].Value = "";
                }
            }
            if (sType.ToUpper() == "NAME")
            {
                if (oView.GetInfoByName(omodel.HName))
                {
                    grdMain.Rows[i].Cells[HIDCol].Value = oView.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HNumberCol].Value = oView.omodel.HNumber;
                    grdMain.Rows[i].Cells[HNameCol].Value = oView.omodel.HName;
                }
                else
                {
                    grdMain.Rows[i].Cells[HIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HNameCol].Value = "";
                }
            }
            if (sType.ToUpper() == "NUMBER")
            {
                if (oView.GetInfoByNumber(omodel.HNumber))
                {
                    grdMain.Rows[i].Cells[HIDCol].Value = oView.omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HNumberCol].Value = oView.omodel.HNumber;
                    grdMain.Rows[i].Cells[HNameCol].Value = oView.omodel.HName;
                }
                else
                {
                    grdMain.Rows[i].Cells[HIDCol].Value = "0";
                    grdMain.Rows[i].Cells[HNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HNameCol].Value = "";
                }
            }
        }

        #endregion
    }
}
