/*
 * Holds program-wide static state (current user, accounting year and period, versions, last error
 * text) and helpers around it. The conversions turn null, DBNull or unparseable input into "", 0,
 * false or DateTime.MinValue instead of throwing. The database lookups open a new ClsCN per call
 * and report errors through sExeReturnInfo. Further helpers hash passwords, allocate bill IDs from
 * Gy_MaxNum and store grid column widths in an INI file.
 */
using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using SQLHelper;

namespace Pub_Class
{
    /// <summary>
    /// 公共函数、全局变量和枚举
    /// </summary>
    public class ClsPub
    {
        /// <summary>
        /// Shared by all callers, so each failing call overwrites the previous message.
        /// </summary>
        public static string sExeReturnInfo = "";   //执行语句的返回信息
        public static string AppPath = "";          //程序目录
        public static string CurUserID = "";        //当前用户编码
        public static string CurUserName = "";      //当前用户名
        public static int CurYear;                  //当前会计年度
        public static int CurPeriod;                //当前会计期间
        public static string VersionOld = Application.ProductVersion;  //本地版本
        /// <summary>
        /// Static fields initialize in text order, so VersionOld is already set here and both start
        /// equal.
        /// </summary>
        public static string VersionNew = VersionOld;                  //服务器版本

        public static string ComputerName
        {
            get { return Environment.MachineName; }
        }

        public static string IPAddress
        {
            get
            {
                try
                {
                    // Returns the first IPv4 address in the order DNS gives them; any lookup
                    // exception yields an empty string.
                    foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
                    {
                        if (ip.AddressFamily == AddressFamily.InterNetwork) return ip.ToString();
                    }
                }
                catch (Exception)
                {
                }
                return "";
            }
        }

        /// <summary>
        /// 窗体使用模式
        /// </summary>
        public enum Enum_InputMode
        {
            Add,
            Display,
            Update,
            ViewMode,
            AddNewMode,
            ModifyMode
        }

        public enum Enum_InputModeGroup
        {
            UnKnow,
            Search,
            Browse
        }

        /// <summary>
        /// 窗体返回标志：OK、bYes、Submit 都是确认，默认（0）为未确认
        /// </summary>
        public enum Enum_OKTag
        {
            /// <summary>
            /// All three names have the value 1, so they compare equal and any one of them can test
            /// a result.
            /// </summary>
            OK = 1,
            bYes = 1,
            Submit = 1
        }

        #region 类型转换
        public static string isStrNull(object s)
        {
            if (s == null || s is DBNull) return "";
            return s.ToString().Trim();
        }

        public static long isLong(object s)
        {
            long l;
            // Falls back to parsing as double and truncating toward zero: "12.9" gives 12, "-3.7"
            // gives -3, "1e3" gives 1000; text that parses as neither gives 0.
            if (long.TryParse(isStrNull(s), out l)) return l;
            return (long)isDoule(s);
        }

        public static int isInt(object s)
        {
            return (int)isLong(s);
        }

        public static double isDoule(object s)
        {
            double d;
            // Parsing follows the current culture's number format.
            if (double.TryParse(isStrNull(s), out d)) return d;
            return 0;
        }

        public static double isDoule(object s, int iDigits)
        {
            // Math.Round here rounds halves to even: 2.5 with 0 digits gives 2, 3.5 gives 4.
            return Math.Round(isDoule(s), iDigits);
        }

        public static bool isBool(object s)
        {
            if (s is bool) return (bool)s;
            string sValue = isStrNull(s).ToLower();
            // Matching is on trimmed, lower-cased text; anything else, including "yes" and "", is
            // false.
            return sValue == "1" || sValue == "true" || sValue == "是";
        }

        public static DateTime isDate(object s)
        {
            if (s is DateTime) return (DateTime)s;
            DateTime d;
            if (DateTime.TryParse(isStrNull(s), out d)) return d;
            return DateTime.MinValue;
        }

        public static string BoolToString(bool b)
        {
            // Writes the "1" or "0" that isBool reads back.
            return b ? "1" : "0";
        }
        #endregion

        /// <summary>
        /// 密码的保存形式（同一密码得到同一结果）
        /// </summary>
        public static string StrToPsd(string sPsd)
        {
            using (MD5 oMd5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                // The 16-byte MD5 digest becomes 32 uppercase hex characters; null is hashed as an
                // empty string.
                foreach (byte b in oMd5.ComputeHash(Encoding.UTF8.GetBytes(sPsd ?? "")))
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }

        private static string SqlStr(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        /// <summary>
        /// 当前会计期间：第一个未结帐的期间
        /// </summary>
        public static bool Sub_GetCurPeriod(ref int sYear, ref int sPeriod)
        {
            // Picks the earliest period with HEndFlag 0, ordered by year then period; with no such
            // row the ref arguments are left unchanged.
            DataSet ds = new ClsCN().RunProcReturn("select top 1 HYear,HPeriod from Xt_AccountPeriod where HEndFlag=0 order by HYear,HPeriod", "Xt_AccountPeriod", ref sExeReturnInfo);
            if (ds == null || ds.Tables[0].Rows.Count == 0) return false;
            sYear = isInt(ds.Tables[0].Rows[0]["HYear"]);
            sPeriod = isInt(ds.Tables[0].Rows[0]["HPeriod"]);
            return true;
        }

        public static DateTime GetServerDate()
        {
            DataSet ds = new ClsCN().RunProcReturn("select getdate() as HDate", "HDate", ref sExeReturnInfo);
            // If the query fails the local clock is used; an unparseable value gives
            // DateTime.MinValue.
            if (ds == null || ds.Tables[0].Rows.Count == 0) return DateTime.Now;
            return isDate(ds.Tables[0].Rows[0]["HDate"]);
        }

        /// <summary>
        /// 单据内码：Gy_MaxNum 中该单据代码的下一个号（事务中先加一再读，更新锁住该行，同时取号的客户端等到提交后才取）
        /// </summary>
        public static long CreateBillID(string sBillCode, ref string sReturn)
        {
            ClsCN oCn = new ClsCN();
            try
            {
                oCn.BeginTran();
                oCn.RunProc("update Gy_MaxNum set NowNumber=NowNumber+1 where BillCode='" + SqlStr(sBillCode) + "'", ref sReturn);
                DataSet ds = oCn.RunProcReturn("select NowNumber from Gy_MaxNum where BillCode='" + SqlStr(sBillCode) + "'", "Gy_MaxNum", ref sReturn);
                // A null DataSet means the select failed; the increment is rolled back and 0
                // returned.
                if (ds == null)
                {
                    oCn.RollBack();
                    return 0;
                }
                long lNum = 1;
                // With no row for the code the update changed nothing, so a row with NowNumber 1
                // is inserted and 1 returned; the next call updates it to 2.
                if (ds.Tables[0].Rows.Count == 0)
                    oCn.RunProc("insert into Gy_MaxNum (BillCode,WhCode,KjYear,Period,NowNumber) values('" + SqlStr(sBillCode) + "','',0,0,1)", ref sReturn);
                else
                    lNum = isLong(ds.Tables[0].Rows[0]["NowNumber"]);
                oCn.Commit();
                return lNum;
            }
            catch (Exception e)
            {
                // Any exception also rolls back and returns 0, so 0 marks failure and issued
                // numbers start at 1.
                sReturn = e.Message;
                oCn.RollBack();
                return 0;
            }
        }

        #region 网格列宽
        public static void SaveGridView(DataGridView grd, string sName, string sPath)
        {
            string sWidth = "";
            for (int i = 0; i < grd.Columns.Count; i++)
            {
                // Widths are joined in column order, e.g. "100,80,120", and stored under key sName
                // in section GridWidth of grdWidth.wyini in sPath.
                sWidth += (i == 0 ? "" : ",") + grd.Columns[i].Width;
            }
            ClsIni.WriteIni("GridWidth", sName, sWidth, sPath + "\\grdWidth.wyini");
        }

        public static void GetGridView(DataGridView grd, string sName, string sPath)
        {
            string sWidth = ClsIni.ReadIni("GridWidth", sName, sPath + "\\grdWidth.wyini");
            // With nothing saved the widths are left as they are.
            if (sWidth == ClsIni.NotFound) return;
            string[] sWidths = sWidth.Split(',');
            // Extra saved widths or extra columns are ignored; the shorter of the two counts
            // applies.
            for (int i = 0; i < grd.Columns.Count && i < sWidths.Length; i++)
            {
                // Zero, negative and non-numeric entries leave that column's width unchanged.
                if (isInt(sWidths[i]) > 0) grd.Columns[i].Width = isInt(sWidths[i]);
            }
        }

        public static void DefaultGridView(DataGridView grd)
        {
            for (int i = 0; i < grd.Columns.Count; i++)
            {
                grd.Columns[i].Width = 100;
            }
        }

        /// <summary>
        /// 当前用户某模块保存的网格设置串（Xt_grdAlignment），没有时返回 没有找到！
        /// </summary>
        public static string Fun_GetGridStrByModName(string sModName)
        {
            // Settings are kept per CurUserName and module name.
            DataSet ds = new ClsCN().RunProcReturn("select HGridString from Xt_grdAlignment where HUserName='" + SqlStr(CurUserName) + "' and HModName='" + SqlStr(sModName) + "'", "Xt_grdAlignment", ref sExeReturnInfo);
            if (ds == null || ds.Tables[0].Rows.Count == 0) return ClsIni.NotFound;
            return isStrNull(ds.Tables[0].Rows[0]["HGridString"]);
        }
        #endregion
    }
}
