/*
 * Looks up a Gy_Czygl user row by name and stored password, building the SQL with quote-doubled
 * string literals.
 */
using System.Data;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// 用户（Gy_Czygl）
    /// </summary>
    public class ClsUser
    {
        /// <summary>
        /// 用户名（Czymc）和密码（保存形式）都相符的用户；读不到数据库时返回 null
        /// </summary>
        public DataSet CheckCzymc(string sCzymc, string sCzmm)
        {
            ClsCN oCn = new ClsCN();
            // Czmm is compared as stored, so callers pass the ClsPub.StrToPsd form that
            // FrmChangePsd saves, not the typed text.
            return oCn.RunProcReturn("select * from Gy_Czygl where Czymc='" + SqlStr(sCzymc) + "' and Czmm='" + SqlStr(sCzmm) + "'", "Gy_Czygl", ref ClsPub.sExeReturnInfo);
        }

        //SQL字符串常量转义
        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }
    }
}
