/*
 * Maintains rows of the Gy_MaxNum table, which hold a bill code, warehouse code, year, period and
 * current number, through insert, update, existence check and delete. Each method builds a SQL
 * string from the shared oModel fields or its own arguments and runs it on the oCn connection,
 * passing Pub_Class.ClsPub.sExeReturnInfo by ref. Text values go through SqlText, and numbers are
 * written unquoted. Callers fill oModel before calling AddNew or ModifyByID. HavBillCode writes
 * back into oModel.BillCode when it finds a match.
 */
using System;
using System.Data;
using DBUtility;
using SQLHelper;

namespace BLL
{
    public class ClsGy_MaxNum_Ctl : ClsGy_Base_Ctl
    {
        private ClsCN oCn = new ClsCN();

        public ClsGy_MaxNum_Model oModel = new ClsGy_MaxNum_Model();
        public string HOldNumber;


        public ClsGy_MaxNum_Ctl()
        {
            // MvarItemKey also serves as the table name in every statement and as the DataSet
            // table name in HavBillCode.
            MvarItemKey = "Gy_MaxNum";
            MvarReportTitle = "单据内码规则表设置";
            oModel = new ClsGy_MaxNum_Model();
        }

        //SQL字符串值转义
        private static string SqlText(string sValue)
        {
            // Doubling each single quote keeps the value inside its SQL literal, so A'B becomes
            // A''B; null becomes an empty string.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        //--增加数据库记录
        public bool AddNew(ref string sReturn)
        {
            try
            {
                oCn.BeginTran();
                // KjYear, Period and NowNumber are inserted through ToString with no quotes, while
                // BillCode and WhCode are quoted and escaped.
                oCn.RunProc("Insert into " + MvarItemKey
                    + "  (BillCode,WhCode,KjYear,Period,NowNumber)  " +
                    "Values('" + SqlText(oModel.BillCode) + "','" + SqlText(oModel.WhCode) + "'," + oModel.KjYear.ToString() + "," + oModel.Period.ToString() + "," + oModel.NowNumber.ToString() + ")"
                    , ref Pub_Class.ClsPub.sExeReturnInfo);
                oCn.Commit();
                sReturn = "保存成功！";
                return true;
            }
            catch (Exception err)
            {
                // The rollback undoes the open transaction before the exception propagates.
                // Because sReturn is a ref parameter, the failure text still reaches the caller.
                oCn.RollBack();
                sReturn = "保存失败！";
                throw err;
            }
        }

        //--修改数据库记录
        public bool ModifyByID(string sItemID)
        {
            try
            {
                oCn.BeginTran();
                // The WHERE clause matches the BillCode passed in sItemID, not oModel.BillCode, so
                // the row's code can be renamed. Every row with that BillCode is changed, whatever
                // its WhCode.
                oCn.RunProc("Update " + MvarItemKey
                    + " set " +
                    " WhCode='" + SqlText(oModel.WhCode) + "',BillCode='" + SqlText(oModel.BillCode) + "'" +
                    ",KjYear=" + oModel.KjYear.ToString() + ",Period=" + oModel.Period.ToString() + ",NowNumber=" + oModel.NowNumber.ToString() +
                    " Where BillCode='" + SqlText(sItemID) + "'"
                    , ref Pub_Class.ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception err)
            {
                oCn.RollBack();
                throw err;
            }
        }

        //判断单据代码是否存在
        public bool HavBillCode(string sItemID)
        {
            try
            {
                DataSet oRec = oCn.RunProcReturn("Select BillCode from " + MvarItemKey + " Where BillCode = '" + SqlText(sItemID) + "'", MvarItemKey, ref Pub_Class.ClsPub.sExeReturnInfo);
                // With no match the method returns false and leaves oModel alone; otherwise only
                // the first row's BillCode is copied.
                if (oRec.Tables[0].Rows.Count == 0) return false;
                oModel.BillCode = Convert.ToString(oRec.Tables[0].Rows[0]["BillCode"]);
                return true;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// 删除数据库记录
        /// </summary>
        /// <param name="sCode">单据代码</param>
        /// <param name="sWhCode">仓库代码</param>
        public bool DeleteByCode(string sCode, string sWhCode)
        {
            try
            {
                // This statement matches both BillCode and WhCode, whereas ModifyByID and
                // HavBillCode match on BillCode alone, and it runs without a transaction.
                oCn.RunProc("Delete from " + MvarItemKey + " where BillCode='" + SqlText(sCode) + "'and WhCode='" + SqlText(sWhCode) + "'", ref Pub_Class.ClsPub.sExeReturnInfo);
                return true;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
