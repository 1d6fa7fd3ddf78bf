/*
 * Keeps a one-row totals grid aligned under a list grid and fills it with column sums. Both grids
 * must be assigned first. BuildTotalCols then sets which columns to sum, SetGridsum matches the
 * column layout and makes sure the single row exists, and Total writes the sums into that row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pub_Class
{
    /// <summary>
    /// 列表下方的合计行：与列表列对齐的一行网格，显示合计列之和
    /// </summary>
    public class ClsGridListSum
    {
        public DataGridView ogrdMain;   //列表
        public DataGridView oGridsum;   //合计行
        private List<int> TotalCols = new List<int>();

        //合计列（列序号）
        public void BuildTotalCols(string[] sCols)
        {
            TotalCols.Clear();
            // ClearSums walks oGridsum's rows, so oGridsum must already be set.
            ClearSums();   //列表换了，旧合计清空
            foreach (string s in sCols)
            {
                // Blank entries are skipped: {"3", "", "5"} gives columns 3 and 5.
                if (s.Trim() != "") TotalCols.Add(ClsPub.isInt(s));
            }
        }

        //合计行的列与列表对齐（列数、宽度、显示、冻结、滚动位置）
        public void SetGridsum()
        {
            oGridsum.ColumnHeadersVisible = false;
            oGridsum.AllowUserToResizeRows = false;
            oGridsum.RowHeadersVisible = ogrdMain.RowHeadersVisible;
            oGridsum.RowHeadersWidth = ogrdMain.RowHeadersWidth;
            // Columns are rebuilt only when the count differs, and the old rows are cleared first.
            if (oGridsum.ColumnCount != ogrdMain.ColumnCount)
            {
                oGridsum.Rows.Clear();
                oGridsum.ColumnCount = ogrdMain.ColumnCount;
            }
            if (oGridsum.RowCount == 0) oGridsum.RowCount = 1;
            for (int i = 0; i < ogrdMain.ColumnCount; i++)
            {
                oGridsum.Columns[i].DisplayIndex = ogrdMain.Columns[i].DisplayIndex;
                oGridsum.Columns[i].Width = ogrdMain.Columns[i].Width;
                oGridsum.Columns[i].Visible = ogrdMain.Columns[i].Visible;
                oGridsum.Columns[i].Frozen = ogrdMain.Columns[i].Frozen;
                oGridsum.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            // Copies the scroll position once; call again after the list scrolls to keep the two
            // grids aligned.
            oGridsum.HorizontalScrollingOffset = ogrdMain.HorizontalScrollingOffset;
        }

        private void ClearSums()
        {
            foreach (DataGridViewRow oRow in oGridsum.Rows) foreach (DataGridViewCell oCell in oRow.Cells) oCell.Value = null;
        }

        //求合计：文本列不合计
        public void Total()
        {
            oGridsum.CurrentCell = null;
            oGridsum.Rows[0].HeaderCell.Value = "合计";
            ClearSums();
            foreach (int iCol in TotalCols)
            {
                // Indexes past the list and string-typed columns are skipped, and their cells stay
                // empty.
                if (iCol >= ogrdMain.ColumnCount || ogrdMain.Columns[iCol].ValueType == typeof(string)) continue;
                double dSum = 0;
                for (int i = 0; i < ogrdMain.RowCount; i++)
                {
                    dSum += ClsPub.isDoule(ogrdMain.Rows[i].Cells[iCol].Value);
                }
                oGridsum.Rows[0].Cells[iCol].Value = ClsPub.isDoule(dSum, 6);
            }
        }
    }
}
