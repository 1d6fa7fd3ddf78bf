/*
 * Loads one print template row from Gy_OpenTmp, looked up by HItemID or by HNumber, into a freshly
 * created oModel. The id is converted to a long, and the number, name and file name are trimmed.
 * Both lookups return false when no row matches or when anything throws, so a caller should check
 * the result before reading oModel. MvarReportTitle and ClsName are fixed display strings set in
 * the constructor.
 */
using System;
using System.Windows.Forms;
using DBUtility;
using System.Data;
using SQLHelper;

namespace BLL
{
    class ClsGy_OpenTmp_View : IDisposable
    {
        private string mvarReportTitle;
        private SQLHelper.ClsCN oCN = new ClsCN();
        public string WherePart;
        public string ClsName;
        /// <summary>
        /// oModel stays null until a lookup reaches a matching row, and each such lookup replaces
        /// it with a new object.
        /// </summary>
        public ClsGy_OpenTmp_Model oModel;

        public string MvarReportTitle
        {
            get { return mvarReportTitle; }
            set { mvarReportTitle = value; }
        }

        public ClsGy_OpenTmp_View()
        {
            mvarReportTitle = "打印模板设置";
            //这是显示的设置
            ClsName = "打印模板";
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }


        public bool GetInfoByID(long sItemID)
        {
            try
            {
                DataSet oRec = oCN.RunProcReturn("Select * from Gy_OpenTmp Where HItemID='" + sItemID + "'", "Gy_OpenTmp", ref Pub_Class.ClsPub.sExeReturnInfo);
                // If several rows match, only the first row returned is read.
                if (oRec.Tables[0].Rows.Count == 0) return false;
                {
                    oModel = new ClsGy_OpenTmp_Model();
                    oModel.HItemID = Convert.ToInt64(oRec.Tables[0].Rows[0]["HItemID"]);//序列
                    oModel.HNumber = oRec.Tables[0].Rows[0]["HNumber"].ToString().Trim();//模板代码
                    oModel.HName = oRec.Tables[0].Rows[0]["HName"].ToString().Trim();//单据名称
                    oModel.HModel = oRec.Tables[0].Rows[0]["HModel"].ToString().Trim();//文件名称
                }
                return true;
            }
            catch (Exception err)
            {
                // A database or conversion error is reported as false, exactly like a missing row.
                return false;
            }
        }


        public bool GetInfoByNumber(string sNumber)
        {
            try
            {
                // The number is escaped inline the same way SqlText does it in ClsGy_MaxNum_Ctl,
                // with null treated as an empty string.
                DataSet oRec = oCN.RunProcReturn("Select * from Gy_OpenTmp Where HNumber='" + (sNumber == null ? "" : sNumber.Replace("'", "''")) + "'", "Gy_OpenTmp", ref Pub_Class.ClsPub.sExeReturnInfo);
                if (oRec.Tables[0].Rows.Count == 0) return false;
                {
                    oModel = new ClsGy_OpenTmp_Model();
                    // A null HItemID makes Convert.ToInt64 throw after oModel has already been
                    // replaced, and the catch then returns false.
                    oModel.HItemID = Convert.ToInt64(oRec.Tables[0].Rows[0]["HItemID"]);//序列
                    oModel.HNumber = oRec.Tables[0].Rows[0]["HNumber"].ToString().Trim();//模板代码
                    oModel.HName = oRec.Tables[0].Rows[0]["HName"].ToString().Trim();//单据名称
                    oModel.HModel = oRec.Tables[0].Rows[0]["HModel"].ToString().Trim();//文件名称
                }
                return true;
            }
            catch (Exception err)
            {
                return false;

            }
        }
    }
}
