// 替身：Grid++Report 报表组件（gregn6Lib）。只有本程序调用的成员：载入模板、填入记录、字段赋值、打印、预览、导出
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace gregn6Lib
{
    public enum GRExportType
    {
        gretXLS = 1
    }

    /// <summary>
    /// 报表：保存载入的模板和填入的记录，打印、预览、导出的都是这些记录
    /// </summary>
    public class GridppReport
    {
        public string Title = "";                       //报表标题（模板中的 Title='…'）
        public string Template = "";                    //载入的模板
        public DataTable Records = new DataTable();     //填入的记录

        public bool LoadFromFile(string FileName)
        {
            FileName = FileName.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(FileName)) return false;
            Template = File.ReadAllText(FileName);
            // Only a Title='…' line sets anything from the template, so printing, preview and
            // export ignore the template's layout, unlike Grid++Report, which lays out the report
            // from its template.
            Match m = Regex.Match(Template, @"^\s*Title='(.*)'\s*$", RegexOptions.Multiline);
            if (m.Success) Title = m.Groups[1].Value;
            return true;
        }

        public IGRField FieldByName(string Name)
        {
            if (!Records.Columns.Contains(Name)) Records.Columns.Add(Name, typeof(object));
            return new IGRField(Records, Name);
        }

        //标题和记录逐行画到纸上
        public void Print(bool ShowPrintDialog)
        {
            PrintDocument oDoc = new PrintDocument();
            oDoc.DocumentName = Title;
            List<string> oLines = Lines();
            oLines.Insert(0, Title);
            int i = 0;
            oDoc.PrintPage += delegate (object sender, PrintPageEventArgs e)
            {
                using (Font oFont = new Font(FontFamily.GenericSansSerif, 10))
                {
                    for (float y = e.MarginBounds.Top; i < oLines.Count && y < e.MarginBounds.Bottom; i++, y += oFont.GetHeight(e.Graphics))
                        e.Graphics.DrawString(oLines[i], oFont, Brushes.Black, e.MarginBounds.Left, y);
                }
                e.HasMorePages = i < oLines.Count;
            };
            if (ShowPrintDialog)
            {
                PrintDialog oDlg = new PrintDialog();
                oDlg.Document = oDoc;
                if (oDlg.ShowDialog() != DialogResult.OK) return;
            }
            oDoc.Print();
        }

        //预览：标题和记录表格
        public void PrintPreview(bool ShowModal)
        {
            Form oFrm = new Form();
            oFrm.Text = Title;
            DataGridView oGrd = new DataGridView();
            oGrd.Dock = DockStyle.Fill;
            oGrd.ReadOnly = true;
            oGrd.AllowUserToAddRows = false;
            oGrd.DataSource = Records;
            oFrm.Controls.Add(oGrd);
            if (ShowModal) oFrm.ShowDialog(); else oFrm.Show();
        }

        //导出记录：制表符分隔的文本，Excel 可直接打开；选项对话框、导出后打开文件替身不做
        public void ExportDirect(GRExportType ExportType, string FileName, bool ShowOptionDlg, bool DoneOpen)
        {
            if (Path.GetExtension(FileName) == "") FileName += ".xls";
            File.WriteAllLines(FileName, Lines(), Encoding.GetEncoding("gb2312"));
        }

        //表头和每条记录，一行一条，制表符分隔
        private List<string> Lines()
        {
            List<string> oLines = new List<string>();
            List<string> oCells = new List<string>();
            foreach (DataColumn oCol in Records.Columns) oCells.Add(oCol.ColumnName);
            oLines.Add(string.Join("\t", oCells));
            foreach (DataRow oRow in Records.Rows) oLines.Add(string.Join("\t", oRow.ItemArray));
            return oLines;
        }
    }

    /// <summary>
    /// 报表字段：赋值写到每条记录的该列
    /// </summary>
    public class IGRField
    {
        private readonly DataTable oRecords;
        private readonly string sName;

        public IGRField(DataTable Records, string Name)
        {
            oRecords = Records;
            sName = Name;
        }

        public string AsString
        {
            // Assigning writes the value into every record already filled in and stores nothing
            // when there are none, whereas a Grid++Report field assignment sets only the current
            // record's field.
            set { foreach (DataRow oRow in oRecords.Rows) oRow[sName] = value; }
        }

        public DateTime AsDateTime
        {
            set { foreach (DataRow oRow in oRecords.Rows) oRow[sName] = value; }
        }
    }

    /// <summary>
    /// 把数据集的记录填入报表
    /// </summary>
    public static class Utility
    {
        public static void FillRecordToReport(GridppReport Report, IDataReader dr)
        {
            Report.Records.Load(dr);
        }

        public static void FillRecordToReport(GridppReport Report, DataTable dt)
        {
            Report.Records.Load(dt.CreateDataReader());
        }
    }
}
