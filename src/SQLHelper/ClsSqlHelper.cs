/*
 * Adds to ClsCN a data reader and a command with one binary @FileList parameter, both made by the
 * inherited NewCommand and cleaned up by EndCommand.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SQLHelper
{
    /// <summary>
    /// 帐套数据库连接，带附件用的读取器和二进制参数命令
    /// </summary>
    public class ClsSqlHelper : ClsCN
    {
        /// <summary>
        /// 打开的读取器，关闭读取器时关闭连接（事务中的连接由提交或回滚关闭）；出错返回 null
        /// </summary>
        public SqlDataReader RunReader(string sSQL, string sTable, ref string sReturn)
        {
            SqlCommand oCmd = null;
            try
            {
                oCmd = NewCommand(sSQL);
                // Outside a transaction CloseConnection ties the connection to the reader, so
                // closing the reader closes it; inside one the connection stays open for the rest
                // of the transaction.
                return oCmd.ExecuteReader(oCmd.Transaction == null ? CommandBehavior.CloseConnection : CommandBehavior.Default);
            }
            catch (Exception e)
            {
                // Cleaned up here only on failure; on success the command is left for the returned
                // reader.
                if (oCmd != null) EndCommand(oCmd);
                sReturn = e.Message;
                return null;
            }
        }

        /// <summary>
        /// 执行带 @FileList 二进制参数的语句
        /// </summary>
        public bool CreateCommand(string sSQL, byte[] FileList, ref string sReturn)
        {
            SqlCommand oCmd = null;
            try
            {
                oCmd = NewCommand(sSQL);
                // A byte[] value maps to a varbinary parameter.
                oCmd.Parameters.AddWithValue("@FileList", FileList);
                oCmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
            finally
            {
                // Runs on success and failure alike.
                if (oCmd != null) EndCommand(oCmd);
            }
        }
    }
}
