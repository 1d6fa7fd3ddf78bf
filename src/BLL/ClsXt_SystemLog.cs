/*
 * Keeps the fields of one system-log record with its item key and title, and runs two SQL commands
 * through a ClsCN connection: deleting rows by hid and checking whether another record already
 * uses an HNumber. Both methods catch any exception and return false.
 */
using System;
using System.Data;
namespace BLL
{
	internal class ClsXt_SystemLog
	{
		private string _mvarItemKey;
		public string MvarItemKey
		{
			get{return _mvarItemKey;}
			set{_mvarItemKey = value;}
		}

		private string _mvarReportTitle;
		public string MvarReportTitle
		{
			get{return _mvarReportTitle;}
			set{_mvarReportTitle = value;}
		}

		public long id;
		public DateTime BeginDate;
		public string userid;
		public string WorkstationName;
		public string WorkList;
		public string SystemName;
		public string NetuserName;
		public string State;
		
		
		private SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
		
		public ClsXt_SystemLog()
		{
			MvarItemKey = "Xt_SystemLog";
			MvarReportTitle = "系统日志";
		}

		
		/// <summary>
		/// 删除
		/// </summary>
		public bool DeleteByID(long sid)
		{
			try
			{
				oCN.RunProc("Delete from h_v_Xt_SystemLogList where hid='"+  sid + "'");
				return true;
			}
			catch(Exception)
			{
				// Any exception is reported only as false, so callers cannot tell why the delete
				// failed.
				return false;
			}
		}
		/// <summary>
		/// 控制HNumber 是否与数据中的相等
		/// </summary>
		public bool HavSameNumber(long sItemID,string sNumber)
		{
			try
			{
				// Quotes are doubled so the number stays one SQL literal, and null counts as
				// empty; excluding sItemID keeps a record from matching itself.
				DataSet dsItem=oCN.RunProcReturn("Select HItemID from Xt_SystemLog Where HItemID<>'" + sItemID + "' and HNumber='" + (sNumber ?? "").Replace("'", "''") + "'","Xt_SystemLog");
				if(dsItem.Tables[0].Rows.Count!=0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception)
			{
				// A failed query also returns false, the same answer as "no duplicate".
				return false;
			}
		}
	}
}
