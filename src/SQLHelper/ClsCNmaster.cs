/*
 * Reads the account list in the master database of the [Erp] server to map an account to its
 * database names.
 */
using System.Data;

namespace SQLHelper
{
    /// <summary>
    /// 服务器 master 库连接（帐套列表 HDSystem_DataBases）
    /// </summary>
    public class ClsCNmaster : ClsCN
    {
        public ClsCNmaster() : base("Erp", "master")
        {
        }

        /// <summary>
        /// 由帐套（Number-CountingRoomName）得到帐套数据库名，K3 数据库名由 sK3DataBase 带回
        /// </summary>
        public string GetDataBase(string sAccount, ref string sK3DataBase)
        {
            // Only the text before the first '-' is matched, with quotes doubled: "001-Main" looks
            // up Number '001'. No row or a failed query gives "" and leaves sK3DataBase unchanged.
            string sNumber = sAccount.Split('-')[0].Trim().Replace("'", "''");
            DataSet ds = RunProcReturn("select DataBaseName,K3DataBaseName from HDSystem_DataBases where Number='" + sNumber + "'", "HDSystem_DataBases");
            if (ds == null || ds.Tables[0].Rows.Count == 0) return "";
            sK3DataBase = ds.Tables[0].Rows[0]["K3DataBaseName"].ToString();
            return ds.Tables[0].Rows[0]["DataBaseName"].ToString();
        }
    }
}
