/*
 * Builds a SQL Server connection string from one section of HXErp.ini in the application folder,
 * then runs statements and queries through it. Outside a transaction, each RunProc or
 * RunProcReturn call opens its own connection and closes it afterwards. Between BeginTran and
 * Commit or RollBack, those calls reuse the one connection and transaction held in oTranCon and
 * oTran. A failed query gives a null DataSet with the message in sReturn, while RunProc hands the
 * message back and then rethrows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Pub_Class;

namespace SQLHelper
{
    /// <summary>
    /// 帐套数据库连接（HXErp.ini 的 [Erp] 节）
    /// </summary>
    public class ClsCN
    {
        public string sServer;
        protected string sConnection;
        private SqlConnection oTranCon;
        private SqlTransaction oTran;

        public ClsCN() : this("Erp", null)
        {
        }

        /// <summary>
        /// A non-null sDataBase replaces the section's DataBase key, as ClsCNmaster does with
        /// master; the server, user and password always come from the section.
        /// </summary>
        protected ClsCN(string sSection, string sDataBase)
        {
            string sIni = ClsPub.AppPath + "\\HXErp.ini";
            sServer = ClsIni.ReadIni(sSection, "Server", sIni);
            sConnection = "Data Source=" + sServer
                + ";DataBase=" + (sDataBase ?? ClsIni.ReadIni(sSection, "DataBase", sIni))
                + ";User ID=" + ClsIni.ReadIni(sSection, "UserName", sIni)
                + ";PWD=" + ClsIni.ReadIni(sSection, "PassWord", sIni) + ";max pool size=512";
        }

        //事务中用事务的连接，否则新开一个
        protected SqlCommand NewCommand(string sSQL)
        {
            // Inside a transaction, a command must carry both the transaction's connection and its
            // SqlTransaction, or ADO.NET refuses to execute it.
            if (oTran != null) return new SqlCommand(sSQL, oTranCon, oTran);
            SqlConnection oCon = new SqlConnection(sConnection);
            oCon.Open();
            return new SqlCommand(sSQL, oCon);
        }

        protected void EndCommand(SqlCommand oCmd)
        {
            // The transaction connection stays open here; only Commit or RollBack closes it.
            if (oTran == null) oCmd.Connection.Close();
        }

        public bool CheckOpen()
        {
            try
            {
                using (SqlConnection oCon = new SqlConnection(sConnection))
                {
                    oCon.Open();
                }
                return true;
            }
            catch (Exception e)
            {
                // The failure reason goes to the shared ClsPub.sExeReturnInfo rather than to a
                // return argument.
                ClsPub.sExeReturnInfo = e.Message;
                return false;
            }
        }

        public DataSet RunProcReturn(string sSQL, string sTable)
        {
            string sReturn = "";
            return RunProcReturn(sSQL, sTable, ref sReturn);
        }

        public DataSet RunProcReturn(string sSQL, string sTable, ref string sReturn)
        {
            SqlCommand oCmd = null;
            try
            {
                oCmd = NewCommand(sSQL);
                DataSet ds = new DataSet();
                new SqlDataAdapter(oCmd).Fill(ds, sTable);
                return ds;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return null;
            }
            finally
            {
                if (oCmd != null) EndCommand(oCmd);
            }
        }

        public void RunProc(string sSQL)
        {
            string sReturn = "";
            RunProc(sSQL, ref sReturn);
        }

        public void RunProc(string sSQL, ref string sReturn)
        {
            SqlCommand oCmd = null;
            try
            {
                oCmd = NewCommand(sSQL);
                oCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                throw;
            }
            finally
            {
                if (oCmd != null) EndCommand(oCmd);
            }
        }

        public void BeginTran()
        {
            oTranCon = new SqlConnection(sConnection);
            oTranCon.Open();
            oTran = oTranCon.BeginTransaction();
        }

        public void Commit()
        {
            // With no open transaction, Commit does nothing, and RollBack likewise.
            if (oTran == null) return;
            oTran.Commit();
            EndTran();
        }

        public void RollBack()
        {
            if (oTran == null) return;
            try
            {
                oTran.Rollback();
            }
            finally
            {
                // EndTran runs even if the rollback throws, so the connection is closed and later
                // calls open their own connections again.
                EndTran();
            }
        }

        private void EndTran()
        {
            oTranCon.Close();
            oTran = null;
            oTranCon = null;
        }
    }
}
