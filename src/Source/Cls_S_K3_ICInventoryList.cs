/*
 * Lets the user pick stock lines from a selection dialog bound to the h_v_K3_ICInventoryList view
 * and turns each selected grid row into a BillSelect in oBillSelectColl. Both Refresh overloads
 * reuse the one dialog instance held by this object, so the column lookup and the list reflect
 * only the latest call. The constructor sets the title and key that are copied into every entry.
 * Callers read oBillSelectColl after a Refresh call returns true.
 */
using System;
using System.Collections.Generic;
using DBUtility;
using Pub_Class;

namespace BLL
{
    /// <summary>
    /// #类型 即时库存
    /// </summary>
    public class Cls_S_K3_ICInventoryList
    {
        #region MemberVariable
        private const string ViewName = "h_v_K3_ICInventoryList"; //视图的查询
        private string mvarReportTitle;
        private string mvarItemKey = "";
        //报表的名称
        public string MvarReportTitle
        {
            get { return mvarReportTitle; }
            set { mvarReportTitle = value; }
        }
        public string MvarItemKey
        {
            get
            {
                return mvarItemKey;
            }
            set
            {
                mvarItemKey = value;
            }
        }
        #endregion

        /// <summary>
        /// Created once per object and shown again on every Refresh, so settings such as sDlgWhere
        /// stay set from an earlier call unless overwritten.
        /// </summary>
        KF_ICInventoryList_K3 oFrm = new KF_ICInventoryList_K3();
        /// <summary>
        /// Rebuilt by each Refresh call that gets past ShowDialog; an empty list after the dialog
        /// means nothing was confirmed or selected.
        /// </summary>
        public List<BillSelect> oBillSelectColl = new List<BillSelect>();

        /// <summary>
        /// The title and key set here are stamped onto every BillSelect as BillTitle and BillType.
        /// </summary>
        public Cls_S_K3_ICInventoryList()
        {
            MvarReportTitle = "即时库存";
            MvarItemKey = "JSKC";
        }



        /// <summary>
        /// Same as the parameterless overload, but first passes sWhere to the dialog as its filter.
        /// </summary>
        public bool Refresh(string sWhere)
        {
            string sMessage = "";
            int Col_hmaterid, Col_hwhid, Col_hspid, Col_批次;
            string sWhereSub, Msg;
            try
            {
                oFrm.sDlgWhere = sWhere;
                oFrm.ViewName = ViewName;
                // Resets the result flag before showing, so a confirmation left over from an
                // earlier call is not taken again.
                oFrm.OKTag = 0;
                oFrm.ShowDialog();
                // Cleared only after the dialog closes, so a cancelled dialog also empties the
                // list from the previous call.
                oBillSelectColl.Clear();
                // Columns are located by name each time rather than by fixed position.
                Col_hmaterid = oFrm.Fun_GetCol("hmaterid");
                Col_hwhid = oFrm.Fun_GetCol("hwhid");
                Col_hspid = oFrm.Fun_GetCol("hspid");
                Col_批次 = oFrm.Fun_GetCol("批次");
                // Rows are read only when the dialog reports bYes.
                if (oFrm.OKTag == Pub_Class.ClsPub.Enum_OKTag.bYes)
                {
                    for (int i = 0; i < oFrm.grdMain.SelectedRows.Count; i++)
                    {
                        //--赋明细仓的值
                        BillSelect oParm = new BillSelect();
                        // Each selected row is mapped as hmaterid to BillMainID, hwhid to
                        // BillSubID, hspid to SPID and 批次 to BatchNo. The list follows
                        // SelectedRows order, so confirming with 3 rows selected gives 3 entries
                        // and a return value of true.
                        oParm.BillMainID = Pub_Class.ClsPub.isLong(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[Col_hmaterid].Value);
                        oParm.BillSubID = Pub_Class.ClsPub.isLong(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[Col_hwhid].Value);
                        oParm.SPID = Pub_Class.ClsPub.isLong(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[Col_hspid].Value);
                        oParm.BatchNo = Pub_Class.ClsPub.isStrNull(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[Col_批次].Value);
                        oParm.BillTitle = mvarReportTitle;
                        oParm.BillType = mvarItemKey;
                        oBillSelectColl.Add(oParm);
                    }
                }
                if (oBillSelectColl.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception err)
            {
                // The message is kept only in a local, so any exception simply makes the method
                // return false.
                sMessage = err.Message;
            }
            return false;
        }

        /// <summary>
        /// Shows the dialog without setting sDlgWhere, so a filter passed to the other overload
        /// earlier still applies.
        /// </summary>
        public bool Refresh()
        {
            string sMessage = "";
            int Col_hmaterid, Col_hwhid, Col_hspid, Col_批次;
            string sWhereSub, Msg;
            try
            {
                oFrm.ViewName = ViewName;
                oFrm.OKTag = 0;
                oFrm.ShowDialog();
                oBillSelectColl.Clear();
                Col_hmaterid = oFrm.Fun_GetCol("hmaterid");
                Col_hwhid = oFrm.Fun_GetCol("hwhid");
                Col_hspid = oFrm.Fun_GetCol("hspid");
                Col_批次 = oFrm.Fun_GetCol("批次");
                if (oFrm.OKTag == Pub_Class.ClsPub.Enum_OKTag.bYes)
                {
                    for (int i = 0; i < oFrm.grdMain.SelectedRows.Count; i++)
                    {
                        //--赋明细仓的值
                        BillSelect oParm = new BillSelect();
                        oParm.BillMainID = Pub_Class.ClsPub.isLong(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[Col_hmaterid].Value);
                        oParm.BillSubID = Pub_Class.ClsPub.isLong(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[Col_hwhid].Value);
                        oParm.SPID = Pub_Class.ClsPub.isLong(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[Col_hspid].Value);
                        oParm.BatchNo = Pub_Class.ClsPub.isStrNull(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[Col_批次].Value);
                        oParm.BillTitle = mvarReportTitle;
                        oParm.BillType = mvarItemKey;
                        oBillSelectColl.Add(oParm);
                    }
                }
                if (oBillSelectColl.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception err)
            {
                sMessage = err.Message;
            }
            return false;
        }
    }
}
