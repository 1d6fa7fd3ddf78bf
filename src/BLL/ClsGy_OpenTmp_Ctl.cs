/*
 * Reads and writes rows of the Gy_OpenTmp table through one ClsCN connection held per instance,
 * building each SQL statement by string concatenation. Callers fill the public oModel and then
 * call AddNew or ModifyByID, and may first use the Hav* checks to find duplicate numbers, child
 * rows or a matching active code. HavParentCode also writes the row it finds back into oModel, so
 * later saves see those values. Every method catches exceptions and returns false instead, and
 * each statement passes ClsPub.sExeReturnInfo by ref for ClsCN's messages.
 */
using System;
using DAL;
using Model;
using SQLHelper;
using System.Data;
using Pub_Class;

namespace BLL
{
    internal class ClsGy_OpenTmp_Ctl
    {
        SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();

        #region"定义变量"
        private string _mvarItemKey;
        private string _mvarReportTitle;

        public string MvarItemKey
        {
            get { return _mvarItemKey; }
            set { _mvarItemKey = value; }
        }
        /// <summary>
        /// Holds the values AddNew and ModifyByID write, and receives the row found by
        /// HavParentCode.
        /// </summary>
        public ClsGy_OpenTmp_Model oModel = new ClsGy_OpenTmp_Model();
        public string HOldNumber;
        public string MvarReportTitle
        {
            get { return _mvarReportTitle; }
            set { _mvarReportTitle = value; }
        }
        #endregion

        public ClsGy_OpenTmp_Ctl()
        {
            MvarItemKey = "Gy_OpenTmp";
            MvarReportTitle = "打印模板设置";
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Hara becomes O''Hara; a null input returns null, which concatenates as nothing.
        /// </summary>
        private static string SqlText(string sValue)
        {
            if (sValue == null) return null;
            return sValue.Replace("'", "''");
        }

        #region "添加"
        public bool AddNew()
        {
            try
            {
                // The insert runs inside a transaction so a failure can be rolled back in the
                // catch block.
                oCN.BeginTran();
                oCN.RunProc("Insert into Gy_OpenTmp  (HNumber,HModel,HName)" +
                     "  Values('"
                     + SqlText(oModel.HNumber) + "','"
                     + SqlText(oModel.HModel) + "','"
                     + SqlText(oModel.HName) + "')"
                     , ref ClsPub.sExeReturnInfo);
                oCN.Commit();
                return true;
            }
            catch (Exception)
            {
                oCN.RollBack();
                return false;
            }
        }
        #endregion

        #region "修改"

        /// <summary>
        /// Only HNumber and HName are updated; HModel keeps its stored value.
        /// </summary>
        public bool ModifyByID(long sItemID)
        {
            try
            {
                oCN.BeginTran();
                oCN.RunProc("Update Gy_OpenTmp set "
                     + " HNumber='" + SqlText(oModel.HNumber) + "',"
                     + "HName='" + SqlText(oModel.HName) + "'"
                     + " Where HItemID='" + sItemID + "'"
                     , ref ClsPub.sExeReturnInfo);
                oCN.Commit();
                return true;
            }
            catch (Exception)
            {
                oCN.RollBack();
                return false;
            }
        }
        #endregion

        #region"是否有下级编码"
        public bool HavChildCodes(long sItemID)
        {
            try
            {
                // Any row whose HParentID equals the given id counts as a child. A query error
                // also returns false, so false does not prove there are no children.
                DataSet oDs = oCN.RunProcReturn("Select HItemID from Gy_OpenTmp Where HParentID='" + sItemID + "'",
                                                  "Gy_OpenTmp", ref ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0) return false;
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        #endregion

        #region"上级编码是否存在"
        public bool HavParentCode(string sCode, long sItemID)
        {
            try
            {
                // Looks for an active row (HStopflag=0) with this number, excluding the row being
                // edited. Only the first match is copied into oModel.
                DataSet oDs = oCN.RunProcReturn("Select * from Gy_OpenTmp Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' and HItemID<>'" + sItemID + "'",
                                                   "Gy_OpenTmp", ref ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0) return false;
                oModel.HItemID = Convert.ToInt64(oDs.Tables[0].Rows[0]["HItemID"]);
                oModel.HNumber = oDs.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                oModel.HName = oDs.Tables[0].Rows[0]["HName"].ToString().Trim();

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        #endregion

        #region"是否存在此编码"
        public bool HavSameNumber(long sItemID, string sNumber)
        {
            try
            {
                // Unlike HavParentCode, this check ignores HStopflag, so stopped rows also count
                // as duplicates.
                DataSet oDs = oCN.RunProcReturn("Select HItemID from Gy_OpenTmp Where HItemID<>'" + sItemID + "' and HNumber='" + SqlText(sNumber) + "'",
                                                  "Gy_OpenTmp", ref ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0) return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region"删除"
        public bool DeleteByID(long sItemID)
        {
            try
            {
                // The delete runs without BeginTran, so the catch block has nothing to roll back
                // and only reports false.
                oCN.RunProc("Delete from Gy_OpenTmp where HItemID='" + sItemID + "'"
                    , ref ClsPub.sExeReturnInfo);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
