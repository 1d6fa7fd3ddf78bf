/*
 * Loads one accounting period (year, period number, begin and end dates, closing flag) from
 * Xt_AccountPeriod into public fields. GetInfoByID queries by year and period through the class's
 * own ClsCN and returns false when no row matches or any step throws.
 */
using System;
using System.Data;
using SQLHelper;

namespace BLL
{
    class ClsXt_AccountPeriodHlp
    {
        private string mvarReportTitle;  //报表标题   
        public string MvarReportTitle
        {
            get
            {
                return mvarReportTitle;
            }
            set
            {
                mvarReportTitle = value;
            }
        }

        //2、数据库查询参数  
        ClsCN oCN = new ClsCN();  //数据连接
        public string WherePart;        //查询的where语句部分
        public string ClsName;  //错误提示中显示的名称

        //数据库fld-obj对象绑定
        public int HYear;
        public int HPeriod;
        public string HBeginDate;
        public string HEndDate;
        public bool HEndFlag;
      
        public ClsXt_AccountPeriodHlp()
        {
            //3、报表参数
            mvarReportTitle = "会计期间设置";
            //4系统管理
            ClsName = "会计期间";
            
        }
        public bool GetInfoByID(int sYear,int sPeriod)
        {
            try
            {
                DataSet dsItem = oCN.RunProcReturn("Select * from Xt_AccountPeriod Where HYear=" + sYear.ToString() + " and HPeriod=" + sPeriod.ToString(), "Xt_AccountPeriod");

                if (dsItem.Tables[0].Rows.Count == 0)
                    return false;


                HYear = Pub_Class.ClsPub.isInt(dsItem.Tables[0].Rows[0]["HYear"]);
                HPeriod = Pub_Class.ClsPub.isInt(dsItem.Tables[0].Rows[0]["HPeriod"]);
                // Dates are formatted with ToShortDateString, so their text follows the current
                // culture.
                HBeginDate = Pub_Class.ClsPub.isDate(dsItem.Tables[0].Rows[0]["HBeginDate"]).ToShortDateString();
                HEndDate = Pub_Class.ClsPub.isDate(dsItem.Tables[0].Rows[0]["HEndDate"]).ToShortDateString();
                // A NULL HEndFlag makes the direct bool cast throw InvalidCastException, which
                // returns false after HYear through HEndDate have already been overwritten.
                HEndFlag = (bool)(dsItem.Tables[0].Rows[0]["HEndFlag"]);
                return true;
            }
            catch (Exception )
            {
                return false;
            }
        }

    }
}
