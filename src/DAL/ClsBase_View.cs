/*
 * Base for the base-data views: a subclass supplies a view name and a class name. This class
 * either loads one row by ID, number or name into omodel, or lists rows whose HStopflag is 0 in a
 * dialog or drop-down and copies the picked row into both oModel and omodel. Rows become models by
 * reflection, which copies each column into the public field of the same name. On a miss or an
 * empty pick both models keep their earlier contents, so callers must check the bool result before
 * reading them.
 */
using System;
using System.Data;
using System.Reflection;
using Model;
using Pub_Class;
using SQLHelper;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// 基础资料视图：各 ClsXx_Yy_View 只给出视图名 h_v_Xx_Yy 和模型，
    /// 查询、选择窗口、下拉列表都在这里
    /// </summary>
    public class ClsBase_View<T> where T : ClsBase_Model, new()
    {
        public ClsBase_Model oModel = new ClsBase_Model();  //选中的行
        public T omodel = new T();                          //视图的模型
        protected string ViewName;
        protected string ClsName;
        private ClsCN oCn = new ClsCN();

        protected ClsBase_View(string sViewName, string sClsName)
        {
            ViewName = sViewName;
            ClsName = sClsName;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null gives an empty string.
        /// </summary>
        private static string SqlText(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        //按条件取一行填入 omodel
        private bool Fun_GetInfo(string sWhere)
        {
            // The condition is appended as raw SQL; a failing query reports through
            // ClsPub.sExeReturnInfo.
            DataSet ds = oCn.RunProcReturn("select * from " + ViewName + " where " + sWhere, ViewName, ref ClsPub.sExeReturnInfo);
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                return false;
            omodel = Fun_Fill<T>(ds.Tables[0].Rows[0]);
            return true;
        }

        public bool GetInfoByID(long sItemID)
        {
            return Fun_GetInfo("HItemID=" + sItemID);
        }

        public bool GetInfoByNumber(string sNumber)
        {
            return Fun_GetInfo("HNumber='" + SqlText(sNumber) + "'");
        }

        public bool GetInfoByName(string sName)
        {
            return Fun_GetInfo("HName='" + SqlText(sName) + "'");
        }

        //行中与模型字段同名的列填入模型
        private static M Fun_Fill<M>(DataRow oRow) where M : ClsBase_Model, new()
        {
            M o = new M();
            foreach (FieldInfo f in typeof(M).GetFields())
            {
                // Columns without a matching field, fields without a column and DBNull values are
                // skipped, leaving the field at its default; Convert.ChangeType throws if a value
                // cannot be converted to the field type.
                if (oRow.Table.Columns.Contains(f.Name) && !(oRow[f.Name] is DBNull))
                    f.SetValue(o, Convert.ChangeType(oRow[f.Name], f.FieldType));
            }
            return o;
        }

        //列出视图中未停用且满足条件的行，选中则填入 oModel、omodel
        private bool Fun_Select(string sWhere, bool bDown, int x, int y)
        {
            // sWhere is appended after HStopflag=0, so it must be empty or begin with " and ".
            DataSet ds = oCn.RunProcReturn("select * from " + ViewName + " where HStopflag=0 " + sWhere + " order by HNumber", ViewName, ref ClsPub.sExeReturnInfo);
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                return false;
            // bDown chooses the drop-down list placed at x, y; otherwise the dialog gets ClsName
            // and the coordinates are unused.
            FrmBaseSelect oFrm = bDown ? new FrmBaseDownMenu(ds.Tables[0], x, y) : new FrmBaseSelect(ds.Tables[0], ClsName);
            oFrm.ShowDialog();
            oFrm.Dispose();     //oRow 是表中的行，窗口释放后仍可用
            if (oFrm.oRow == null)
                return false;
            oModel = Fun_Fill<ClsBase_Model>(oFrm.oRow);
            omodel = Fun_Fill<T>(oFrm.oRow);
            return true;
        }

        public bool RefreshView()
        {
            return Fun_Select("", false, 0, 0);
        }

        public bool RefreshViewDownMenu(string sWhere, int x, int y)
        {
            return Fun_Select(sWhere, true, x, y);
        }

        //大类：顶层的分组
        public bool RefreshViewForBig()
        {
            return Fun_Select(" and HParentID=0", false, 0, 0);
        }

        //物料默认仓库下的仓位
        public bool RefreshViewByRelation(long HMaterID)
        {
            // Keeps places whose HWHID is the warehouse of the h_v_K3_Material row with HItemID
            // equal to HMaterID.
            return Fun_Select(" and HWHID in (select HWHID from h_v_K3_Material where HItemID=" + HMaterID + ")", false, 0, 0);
        }

        //仓库下的仓位
        public bool RefreshViewByWH(long HWHID)
        {
            return Fun_Select(" and HWHID=" + HWHID, false, 0, 0);
        }
    }
}
