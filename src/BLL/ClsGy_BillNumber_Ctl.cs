/*
 * Adds, updates, looks up and deletes bill-numbering rule rows in the table named by MvarItemKey,
 * building SQL text from the public oModel fields and the shared connection oCn. Callers fill
 * oModel before calling AddNew or ModifyByID. AddNew first asks HavBillCode whether the code
 * already exists and only then inserts inside a transaction. HavBillCode also copies the found
 * code back into oModel, and DeleteByCode runs without a transaction.
 */
using DBUtility;
using SQLHelper;
using Pub_Class;
using System.Data;
using System;

namespace BLL
{
	public class ClsGy_BillNumber_Ctl : ClsGy_Base_Ctl
	{
		SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
		public ClsGy_BillNumber_Model oModel = new ClsGy_BillNumber_Model();
		public string HOldNumber;//Gy_BillNumber_Ctl类
		public ClsGy_BillNumber_Ctl()
		{
			this.MvarItemKey = "Gy_BillNumber";
			this.MvarReportTitle = "单据编号规则表设置";
			oModel = new ClsGy_BillNumber_Model();
		}

		/// <summary>
		/// Doubles each single quote so text stays inside its SQL string literal, for example a'b
		/// becomes a''b; null passes through as null.
		/// </summary>
		private static string SqlText(string sValue)
		{
			return sValue == null ? null : sValue.Replace("'", "''");
		}

		public bool AddNew(ref string sReturn)
		{
			try
			{
				// The duplicate check runs before the transaction begins, so a repeated code
				// returns false with a message and writes nothing.
				if (this.HavBillCode(oModel.BillCode))
				{
					sReturn ="单据类型重复！";
					return false;
				}

				oCn.BeginTran();
				// String fields are quoted through SqlText, while the numeric fields are
				// concatenated as they are.
				oCn.RunProc("Insert into " + this.MvarItemKey + "  (BillType,BillCode,BillName,BillCodeMode,Profix,CodeLen,TotalLen,Glida,IDNow)  Values('" + SqlText(oModel.BillType) + "','" + SqlText(oModel.BillCode) + "','" + SqlText(oModel.BillName) + "'," + oModel.BillCodeMode + ",'" + SqlText(oModel.Profix) + "'," + oModel.CodeLen + "," + oModel.TotalLen + "," + oModel.Glida + "," + oModel.IDNow + ")" ,ref ClsPub.sExeReturnInfo);
				oCn.Commit();
				sReturn = "保存成功！";
				return true;
			}
			catch(Exception ex)
			{
				// sReturn is a ref parameter, so the caller's variable holds the failure text even
				// though the exception still propagates.
				oCn.RollBack();
				sReturn = "保存失败！";
				throw ex;
			}
		}

		public bool ModifyByID(string sItemID)
		{
			try
			{
				oCn.BeginTran();
				// The row is matched by sItemID in the WHERE clause, so this update never changes
				// BillCode itself.
				oCn.RunProc("Update " + this.MvarItemKey + " set  BillType='" + SqlText(oModel.BillType) + "',BillName='" + SqlText(oModel.BillName) + "',BillCodeMode=" + oModel.BillCodeMode + ",Profix='" + SqlText(oModel.Profix) + "',CodeLen=" + oModel.CodeLen + ",TotalLen=" + oModel.TotalLen + ",Glida=" + oModel.Glida + ",IDNow=" + oModel.IDNow + " Where BillCode='" + SqlText(sItemID) + "'" ,ref ClsPub.sExeReturnInfo);
				oCn.Commit();
				return true;
			}
			catch(Exception ex)
			{
				oCn.RollBack();
				throw ex;
			}
		}

		public bool HavBillCode(string sItemID)
		{
			try
			{
				//检测是否有记录
				DataSet dsItem;
				dsItem=oCn.RunProcReturn("Select BillCode from " + this.MvarItemKey + " Where BillCode = '" + SqlText(sItemID) + "'" ,this.MvarItemKey,ref ClsPub.sExeReturnInfo);
				if (dsItem.Tables[0].Rows.Count == 0)
				{
					return false;
				}
				else
				{
					// This overwrites oModel.BillCode as a side effect, which also happens when
					// AddNew calls this method for its duplicate check.
					oModel.BillCode = Convert.ToString(dsItem.Tables[0].Rows[0]["BillCode"]);
					return true;
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public bool DeleteByCode(string sCode)
		{
			try
			{
				//删除记录
				oCn.RunProc("Delete from "+ this.MvarItemKey +" where BillCode='" + SqlText(sCode) + "'" ,ref ClsPub.sExeReturnInfo);
				return true;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
