/*
 * Keeps the rows of the Xt_AccountPeriod table (year, period, begin and end dates, end flag)
 * through one ClsCN connection held by the instance. To add or edit a row, the caller first fills
 * the public fields HYear, HPeriod, HBeginDate and HEndDate, then calls AddNew or ModifyByID.
 * Delete and lookup take the year and period as the key. Closing and reopening a period also
 * refresh the shared ClsPub.CurYear and ClsPub.CurPeriod. Every method catches all exceptions and
 * reports failure only as a false return.
 */
using System;
using Pub_Class;
using DAL;
using System.Data;

namespace BLL
{
    class ClsXt_AccountPeriod
    {
        /// <summary>
        /// Shared by every method; AddNew and ModifyByID run their statement inside a
        /// BeginTran/Commit pair on it and roll back on any exception.
        /// </summary>
        private SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
        private string _mvarItemKey;
		private string _mvarReportTitle;
		public int HYear;
		public int HPeriod;
		public string HBeginDate;
		public string HEndDate;
		public bool HEndFlag;
		public string MvarItemKey 
		{
			get { return _mvarItemKey;}
			set { _mvarItemKey = value;}
		}
		public string MvarReportTitle
		{
			get { return _mvarReportTitle;}
			set { _mvarReportTitle = value;}
		}
        public ClsXt_AccountPeriod()
        {
            MvarItemKey = "Xt_AccountPeriod";
            MvarReportTitle = "会计期间设置";
        }

        /// <summary>
        /// Builds the insert from the public fields and always writes HEndFlag as 0, whatever
        /// HEndFlag holds; a null date is written as an empty string and single quotes are doubled,
        /// so a value such as 2007'01 becomes '2007''01'.
        /// </summary>
        public bool AddNew()
       {
       
            try
            {
                //20070312 begin tran
                oCN.BeginTran();
                
                oCN.RunProc("Insert into Xt_AccountPeriod"
                    + "  (HYear,HPeriod,HBeginDate,HEndDate,HEndFlag)"
                    + "  Values("
                    + HYear.ToString() + "," + HPeriod.ToString()
                    + ",'" + (HBeginDate ?? "").Replace("'", "''") + "'"
                    + ",'" + (HEndDate ?? "").Replace("'", "''") + "',0)");
                //20070312 commit
                oCN.Commit();
                
                return true;
         
            
             }
            catch (Exception e)
            { 
              //20070312 rollback
              oCN.RollBack();
            return false;
             }
       
       }
        /// <summary>
        /// sYear and sPeriod pick the existing row, while the public fields give its new values,
        /// including the key columns, so a period can be moved to another year or number; HEndFlag
        /// is left unchanged.
        /// </summary>
        public bool ModifyByID(int sYear, int sPeriod)
       {
            try
            {
                //20070312 begin tran
                oCN.BeginTran();
                
                oCN.RunProc("Update Xt_AccountPeriod set "
                    + " HYear=" + HYear + ",HPeriod=" + HPeriod
                    + ",HBeginDate='" + (HBeginDate ?? "").Replace("'", "''") + "'"
                    + ",HEndDate='" + (HEndDate ?? "").Replace("'", "''") + "'"
                    + " Where " 
                    + " HYear=" + sYear.ToString()
                    + "  and  HPeriod=" + sPeriod.ToString());
                //20070312 commit
                oCN.Commit();
              
                return true; 
              
             }
            catch (Exception ed)
            {
                //20070312 rollback
                oCN.RollBack();
              return false;
             }
       
        }
        /// <summary>
        /// Runs without a transaction, and returns true even when no row matches the key.
        /// </summary>
        public bool DeleteByID(int sYear, int sPeriod)
       {
         try
           {
              oCN.RunProc("Delete from Xt_AccountPeriod where HYear="
                    + sYear.ToString() + "  and  HPeriod="
                    + sPeriod.ToString());
            
              return true; 
        
           }
         catch (Exception e)
           {
          return false;
            
            }
       
       }
        //检查主键是否重复
        public bool HavSameNumber(int sYear,int sPeriod)
       {
         try
           {
                    // Returns true when at least one row has this year and period; a failed query
                    // also returns false, the same result as no match.
                    DataSet sDS = oCN.RunProcReturn("Select HYear from Xt_AccountPeriod Where HYear="
                    +sYear+" and HPeriod="+sPeriod+"","Xt_AccountPeriod");
            
                    if (sDS.Tables[0].Rows.Count == 0) return false;
                    return true;
        
           }
               catch (Exception e)
           {
          return false;
            
            }
       
       }

        //关闭会计期间
        public bool CloseAcc()
        {
            try
            {
                // Reads the current period first so that the update flags that exact row.
                Pub_Class.ClsPub.Sub_GetCurPeriod(ref Pub_Class.ClsPub.CurYear, ref Pub_Class.ClsPub.CurPeriod);

                oCN.RunProc("UpDate Xt_AccountPeriod set HEndFlag=1"
                        + " where HYear="
                        + Pub_Class.ClsPub.CurYear + " and HPeriod="
                        + Pub_Class.ClsPub.CurPeriod);
                // Reads again after the flag is set, so ClsPub.CurYear and ClsPub.CurPeriod hold
                // whatever period Sub_GetCurPeriod reports once this one is closed.
                Pub_Class.ClsPub.Sub_GetCurPeriod(ref Pub_Class.ClsPub.CurYear, ref Pub_Class.ClsPub.CurPeriod);

                return true;
            }
            catch (Exception e)
            {
                return false; 

            }  
        }
           //反向关帐
        public bool UnCloseAcc()
        {
            try
            {
                Pub_Class.ClsPub.Sub_GetCurPeriod(ref Pub_Class.ClsPub.CurYear, ref Pub_Class.ClsPub.CurPeriod);
                // The stored procedure takes no arguments; the reads before and after it keep the
                // shared current period in step with the reopened state.
                oCN.RunProc("exec h_p_Xt_UnCloseAccount ");
                Pub_Class.ClsPub.Sub_GetCurPeriod(ref Pub_Class.ClsPub.CurYear, ref Pub_Class.ClsPub.CurPeriod);
                return true;
            }
            catch (Exception e)
            {
                return false; 

            }  
        }

    }
}
