/*
 * Reads one row of the Xt_Xtgnb system function table by its id into public fields that callers
 * then read. GetInfoByID opens its own ClsCN for each call, selects the row, and copies each
 * column into the matching field. It returns false when no row matches, or when an exception
 * occurs, in which case the message goes into s. The fields keep their earlier values until a
 * later load succeeds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using Pub_Class;

namespace BLL
{
#region Xt_Xtgnb 系统功能表
internal class ClsXt_XtgnbHlp
{

    private string mvarReportTitle;// As String
    public string MvarReportTitle 
    {
        get{ return mvarReportTitle;}
        set{mvarReportTitle = value;}
    }


    public ClsXt_XtgnbHlp()
    {
        // ClsName is set here, and no code shown reads it or WherePart.
        this.MvarReportTitle = "系统功能表设置";
        this.ClsName = "系统功能表";
    }


    /// <summary>
    /// 根据主键值获取记录信息，并把数据显示到源数据集属性中，以便做其他用途
    /// </summary>
    /// <param name="sItemID"></param>
    /// <param name="s"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public bool GetInfoByID (long sItemID, ref string s)
    {
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        System.Data.DataSet dsItem;
        try
        {
            //检测是否有记录
            dsItem = oCn.RunProcReturn("Select * from Xt_Xtgnb Where id="+sItemID.ToString()+"" ,"Xt_Xtgnb");
            // With no matching row, the fields stay as they were, so callers must check the return
            // value before using them.
            if (dsItem.Tables[0].Rows.Count == 0)
            {
				return false;
            }
			else
			{
						this.id = ClsPub.isLong(dsItem.Tables[0].Rows[0]["id"]);
						this.gnbm = dsItem.Tables[0].Rows[0]["gnbm"].ToString();
						this.gnsy = dsItem.Tables[0].Rows[0]["gnsy"].ToString();
						this.gnmc = dsItem.Tables[0].Rows[0]["gnmc"].ToString();
						this.gnms = dsItem.Tables[0].Rows[0]["gnms"].ToString();
						// Only sjgnbm is trimmed; the other text columns keep any padding stored
						// in the database.
						this.sjgnbm = dsItem.Tables[0].Rows[0]["sjgnbm"].ToString().Trim();
						this.mjbz = ClsPub.isBool(dsItem.Tables[0].Rows[0]["mjbz"]);
						this.MenuList = ClsPub.isBool(dsItem.Tables[0].Rows[0]["MenuList"]);
						this.RightFlag = ClsPub.isBool(dsItem.Tables[0].Rows[0]["RightFlag"]);
						this.useflag = ClsPub.isBool(dsItem.Tables[0].Rows[0]["useflag"]);
						this.NetMenuList = ClsPub.isBool(dsItem.Tables[0].Rows[0]["NetMenuList"]);
				return true;
			}
        }
		catch(System.Exception ex)
		{
			// Unlike a throw, the failure comes back as false with the message in s, the same
			// result as a missing row apart from s.
			s=ex.Message;
			return false;
		}

    }

    /// <summary>
    /// These fields are filled by GetInfoByID and stay at their defaults until it succeeds.
    /// </summary>
    public long id;// As Number
    public string gnbm;// As String
    public string gnsy;// As String
    public string gnmc;// As String
    public string gnms;// As String
    public string sjgnbm;// As String
    public bool mjbz;// As Boolean
    public bool MenuList;// As Boolean
    public bool RightFlag;// As Boolean
    public bool useflag;// As Boolean
    public bool NetMenuList;// As Boolean

    public string WherePart;
    public string ClsName;
}
#endregion
}
