/*
 * Helpers for WinForms list grids: find a column by its header text, set up a read-only report
 * grid, and apply a module's saved per-user layout (hidden columns, alignment, frozen columns) or
 * clear its saved widths. DisplayGrid first resets every column from the header rules, then lays
 * the saved settings over that, then freezes. Each call therefore starts again from the headers
 * rather than building on the previous layout.
 */
using System;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    /// <summary>
    /// 列表网格公用函数：找列、网格初始化、按模块设置显示、默认列宽
    /// </summary>
    public class Xt_BaseBillFun
    {
        //按列标题找列（不分大小写），找不到返回 0
        public static int Fun_GetCol(string sCol, DataGridView grd)
        {
            for (int i = 0; i < grd.ColumnCount; i++)
            {
                // Both sides are trimmed and upper-cased, so "hname " matches "HName"; the first
                // matching column wins.
                if (ClsPub.isStrNull(grd.Columns[i].HeaderText).ToUpper().Trim() == sCol.Trim().ToUpper())
                {
                    return i;
                }
            }
            return 0;
        }

        //报表列表：整行选择、可多选、只读
        public static void initGridRpt(DataGridView grd, string sModName)
        {
            grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grd.MultiSelect = true;
            grd.ReadOnly = true;
            grd.AllowUserToResizeRows = false;
        }

        /// <summary>
        /// 显示列表：H 开头的内码列隐藏，再按本用户该模块保存的设置（Xt_grdAlignment：序号|隐藏|对齐）；
        /// sSortFlag 为 是 时可点列头排序；冻结前 iFixCols 列
        /// </summary>
        public static void DisplayGrid(DataGridView grd, string sModName, string sSortFlag, int iFixCols)
        {
            for (int i = 0; i < grd.ColumnCount; i++)
            {
                string sText = ClsPub.isStrNull(grd.Columns[i].HeaderText);
                // The empty check comes first, so Substring never runs on an empty header;
                // "HItemID" is hidden and "代码" stays visible.
                grd.Columns[i].Visible = !(sText == "" || sText.Substring(0, 1).ToLower() == "h");
                grd.Columns[i].SortMode = sSortFlag == "是" ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                grd.Columns[i].Frozen = false;
            }
            string s = ClsPub.Fun_GetGridStrByModName(sModName);
            if (s != ClsIni.NotFound)
            {
                foreach (string sItem in s.Split(','))
                {
                    string[] sGrid = sItem.Split('|');
                    int iCol = ClsPub.isInt(sGrid[0]);
                    // An entry "3|1|R" hides column 3 and right-aligns it. Entries with fewer than
                    // three parts, or with a column past the end, are skipped, and any alignment
                    // code other than R or M means left.
                    if (sGrid.Length < 3 || iCol >= grd.ColumnCount) continue;
                    if (sGrid[1] == "1") grd.Columns[iCol].Visible = false;
                    if (sGrid[2] == "R") grd.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else if (sGrid[2] == "M") grd.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else grd.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
            // Frozen was cleared for every column above, so only the first iFixCols columns end up
            // frozen; zero freezes none.
            for (int i = 0; i < iFixCols && i < grd.ColumnCount; i++)
            {
                grd.Columns[i].Frozen = true;
            }
        }

        //默认列宽：各列回到默认宽度，并清除该模块保存的列宽
        public static void DefaultGridView(DataGridView grd, string sModName)
        {
            ClsPub.DefaultGridView(grd);
            ClsIni.WriteIni("GridWidth", sModName, "", ClsPub.AppPath + "\\grdWidth.wyini");
        }
    }
}
