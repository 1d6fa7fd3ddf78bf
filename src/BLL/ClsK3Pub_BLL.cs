/*
 * Runs a stored procedure through a K3 database helper to fetch a material's batch number,
 * returning "" for unrecognised versions, empty results or errors.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

using Pub_Class;

namespace BLL
{
    public class ClsK3Pub_BLL
    {
        /// <summary>
        /// 获取批次编号 K3最新接口通用
        /// </summary>
        public static string Fun_GetBatchNo_K3(long HMaterID,string VNum)
        {
            try
            {
                SQLHelper.ClsCNK3 myDB = new SQLHelper.ClsCNK3();
                DataSet Mydata = null;
                string RetStr = "";
                // Only "12.0" and "12.1" are handled, and both run the same query; a VNum of
                // "11.0" falls to default and yields "".
                switch (VNum)
                {
                    case "12.0":


                        // The ID is appended to the command as text, so an HMaterID of 1025 runs
                        // "exec h_p_Kf_GetBatchNo_K3 1025".
                        Mydata = myDB.RunProcReturn("exec h_p_Kf_GetBatchNo_K3 " + HMaterID.ToString(), "xt_xtgnb");
                        if (Mydata == null || Mydata.Tables[0].Rows.Count == 0)
                        {
                            return "";
                        }
                        // Only the first row's HBatchNo is read, and any further rows are ignored.
                        RetStr = ClsPub.isStrNull(Mydata.Tables[0].Rows[0]["HBatchNo"]);

                        break;
                    case "12.1":


                        Mydata = myDB.RunProcReturn("exec h_p_Kf_GetBatchNo_K3 " + HMaterID.ToString(), "xt_xtgnb");
                        if (Mydata == null || Mydata.Tables[0].Rows.Count == 0)
                        {
                            return "";
                        }
                        RetStr = ClsPub.isStrNull(Mydata.Tables[0].Rows[0]["HBatchNo"]);

                        break;
                    default :
                        RetStr = "";
                        break;
                }
               
                return RetStr;
            }
            catch (Exception ex)
            {
                // Any exception also returns "", so callers cannot tell a failure from an empty
                // batch number.
                return "";
            }

        }
       

     
    }
}
