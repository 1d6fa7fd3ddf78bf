/*
 * Opens a modal stock-list dialog and, once the user confirms, turns each selected grid row into a
 * BillSelect holding its material, warehouse, hspid and batch values plus this object's title and
 * type key. The results go into oBillSelectColl, which each call rebuilds. The two Refresh
 * overloads run the same steps; one first sets the dialog's filter through sDlgWhere.
 */
using System;
using System.Windows.Forms;
using Pub_Class;//包含公共类
using System.Collections.Generic;
namespace BLL
{
	public class Cls_S_KF_ICInventoryList_K3
	{
		private const string ViewName="h_v_KF_ICInventoryList_K3";
		private string mvarReportTitle;
		public string MvarReportTitle
		{
			get{return mvarReportTitle;}
			set{mvarReportTitle=value;}
		}

		private string mvarItemKey;
		public string MvarItemKey
		{
			get{return mvarItemKey;}
			set{mvarItemKey=value;}
		}
		/// <summary>
		/// Created once per instance and reused by every call, so values set on it, such as
		/// sDlgWhere, carry over between calls.
		/// </summary>
		private KF_ICInventoryList_K3  oFrm=new KF_ICInventoryList_K3();
		public List<DBUtility.BillSelect> oBillSelectColl=new List<DBUtility.BillSelect>();
		public Cls_S_KF_ICInventoryList_K3()
		{
			mvarReportTitle="即时库存";
			mvarItemKey="JSKC";
		}
		public bool Refresh(string sWhere)
		{
			string sError="";
			
			try
			{
				oFrm.sDlgWhere=sWhere;
				// Reset before showing so an OK left over from an earlier call is not taken as
				// this one's confirmation.
				oFrm.OKTag=0;
				oFrm.ShowDialog();
				// Cleared only after the dialog closes, so a cancelled dialog leaves an empty list
				// and the method returns false.
				oBillSelectColl.Clear();
				int iCol_mainid;
				int iCol_subid;
				int iCol_spid;
				int iCol_batchno;
				// Columns are found by field name, so the grid must expose hmaterid, hwhid, hspid
				// and 批次 columns.
				iCol_mainid=oFrm.Fun_GetCol("hmaterid");
				iCol_subid=oFrm.Fun_GetCol("hwhid");
				iCol_spid=oFrm.Fun_GetCol("hspid");
				iCol_batchno=oFrm.Fun_GetCol("批次");
				if (oFrm.OKTag==(ClsPub.Enum_OKTag.OK))
				{
					for(int i=0;i<oFrm.grdMain.SelectedRows.Count ;i++)
					{
						DBUtility.BillSelect oParm=new DBUtility.BillSelect();
						// Each selected row is read through its grid index, in the order
						// SelectedRows lists them.
						oParm.BillMainID=ClsPub.isLong(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[iCol_mainid].Value);
						oParm.BillSubID=ClsPub.isLong(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[iCol_subid].Value);
						oParm.SPID=ClsPub.isLong(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[iCol_spid].Value);
						oParm.BatchNo=ClsPub.isStrNull(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[iCol_batchno].Value);
						oParm.BillTitle=mvarReportTitle;
						oParm.BillType=mvarItemKey;
						oBillSelectColl.Add(oParm);
					}
				}
				// True only if the user confirmed with at least one row selected.
				if (oBillSelectColl.Count >0) return true;
				else return false;
			}
			catch(Exception ex)
			{
				// Any exception returns false, and rows added before it stay in the list.
				sError=ex.Message;
				return false;
			}
		}
		/// <summary>
		/// Same as Refresh(sWhere), but the dialog keeps whatever sDlgWhere was last set on it.
		/// </summary>
		public bool Refresh()
		{
			string sError="";
			
			try
			{
				oFrm.OKTag=0;
				oFrm.ShowDialog();
				oBillSelectColl.Clear();
				int iCol_mainid;
				int iCol_subid;
				int iCol_spid;
				int iCol_batchno;
				iCol_mainid=oFrm.Fun_GetCol("hmaterid");
				iCol_subid=oFrm.Fun_GetCol("hwhid");
				iCol_spid=oFrm.Fun_GetCol("hspid");
				iCol_batchno=oFrm.Fun_GetCol("批次");
				if (oFrm.OKTag==(ClsPub.Enum_OKTag.OK))
				{
					for(int i=0;i<oFrm.grdMain.SelectedRows.Count ;i++)
					{
						DBUtility.BillSelect oParm=new DBUtility.BillSelect();
						oParm.BillMainID=ClsPub.isLong(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[iCol_mainid].Value);
						oParm.BillSubID=ClsPub.isLong(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[iCol_subid].Value);
						oParm.SPID=ClsPub.isLong(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[iCol_spid].Value);
						oParm.BatchNo=ClsPub.isStrNull(oFrm.grdMain.Rows[oFrm.grdMain.SelectedRows[i].Index].Cells[iCol_batchno].Value);
						oParm.BillTitle=mvarReportTitle;
						oParm.BillType=mvarItemKey;
						oBillSelectColl.Add(oParm);
					}
				}
				if (oBillSelectColl.Count >0) return true;
				else return false;
			}
			catch(Exception ex)
			{
				sError=ex.Message;
				return false;
			}
		}
	}
}
