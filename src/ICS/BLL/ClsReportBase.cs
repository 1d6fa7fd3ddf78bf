/*
 * Wraps a Grid++ report: MainReport loads a template and resets the sub-report state. The
 * data-filling methods copy rows from Dr or Dt into the report. BeforePostRecord writes each entry
 * of the hashtable t into the report field of the same name as text. Sub-reports are held in
 * array: rpt_FetchRecord takes the next entry in turn and fills it, and rpt_BeforePostRecord then
 * applies that entry's own hashtable, so it relies on rpt_FetchRecord having set _subRpt first.
 */
using System;
using gregn6Lib;
using System.Data;
using System.Collections.Generic;

namespace BLL
{
    /// <summary>
    /// 报表基类
    /// </summary>
    [Serializable]
    public class ReportBase :IReport
    {

        #region 构造函数
        public ReportBase() { }
        #endregion
        #region 字段
        /// <summary>
        /// FetchRecord reads from this reader, and FetchRecordDataTable reads from Dt instead.
        /// </summary>
        public IDataReader Dr;//主报表数据集

        /// <summary>
        /// This starts as an empty report, and MainReport replaces it with the report passed in.
        /// </summary>
        GridppReport GRReport = new GridppReport();//主报表

        public DataTable Dt;

        public System.Collections.Hashtable t = new System.Collections.Hashtable();//值 键对
        #endregion

        #region 公共方法
        /// <summary>
        /// 加载主报表模板
        /// </summary>
        public void MainReport(GridppReport Report, string FileName)
        {
            array = new List<subRpt>();
            subRptIndex = 0;
            GRReport = Report;
            // For example, FileName "Sale" loads ApplicationBase + "report\Sale.grf".
            GRReport.LoadFromFile(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "report\\" + FileName + ".grf");
        }

        public void rpt_BeforePostRecord()
        {
            if (_subRpt.t != null)
            {
                // Every key must name a field of the current sub-report, and each value is written
                // through ToString.
                foreach (System.Collections.DictionaryEntry de in _subRpt.t)
                    _subRpt.Report.FieldByName(de.Key.ToString()).AsString = de.Value.ToString();
            }
        }

        public void rpt_FetchRecord()
        {
            // With two sub-reports, successive calls use index 0, then 1, then wrap back to 0 on
            // the third call.
            if (subRptIndex >= array.Count) subRptIndex = 0;   //预览后再打印时报表重新生成，子报表从头取
            _subRpt = array[subRptIndex];
            Utility.FillRecordToReport(_subRpt.Report, _subRpt.Dr);
            subRptIndex++;
        }

        public void BeforePostRecord()
        {
            if (t != null)
            {
                // This has the same key-to-field rule as the sub-report version, but it is applied
                // to the main report.
                foreach (System.Collections.DictionaryEntry de in t)
                    GRReport.FieldByName(de.Key.ToString()).AsString = de.Value.ToString();
            }
        }

        public void FetchRecord()
        {
            Utility.FillRecordToReport(GRReport, Dr);
        }

        public void FetchRecordDataTable()
        {
            Utility.FillRecordToReport(GRReport, Dt);
        }

        public void Print(bool ShowPrintDialg)
        {
            GRReport.Print(ShowPrintDialg);
        }

        public void PrintPreview(bool ShowModal)
        {
            GRReport.PrintPreview(ShowModal);
        }

        public void Export(GRExportType type, bool ShowOptionDlg, bool DoneOpen)
        {
            // The report title is used as the export name.
            GRReport.ExportDirect(type, GRReport.Title, ShowOptionDlg, DoneOpen);
        }

        public string GetPath()
        {
            // This only builds a path, such as the current directory plus Sales.xls for the title
            // Sales; it does not write the file.
            return System.IO.Path.Combine(System.Environment.CurrentDirectory, GRReport.Title + ".xls");
        }

        public object GetReport()
        {
            return GRReport;
        }
        #endregion

        #region 报表类嵌套类
        public class subRpt//报表类嵌套类
        {
            /// <summary>
            /// 报表
            /// </summary>
            private GridppReport report;
            /// <summary>
            /// 数据集
            /// </summary>
            private IDataReader dr;

            private System.Collections.Hashtable t1;

            /// <summary>
            /// The constructor stores all three values through the public properties.
            /// </summary>
            public subRpt(GridppReport Report, IDataReader Dr, System.Collections.Hashtable t)
            {
                //初始化变量
                this.Report = Report;
                this.Dr = Dr;
                this.t = t;
            }

            public GridppReport Report
            {
                get { return report; }
                set { report = value; }
            }

            public IDataReader Dr
            {
                get { return dr; }
                set { dr = value; }
            }

            public System.Collections.Hashtable t
            {
                get { return t1; }
                set { t1 = value; }
            }
        }

        /// <summary>
        /// This stays null until MainReport creates it, so rpt_FetchRecord needs MainReport to have
        /// run first.
        /// </summary>
        public List<subRpt> array = null;

        private subRpt _subRpt = null;

        /// <summary>
        /// This is the index of the next sub-report that rpt_FetchRecord will use; MainReport
        /// resets it to 0.
        /// </summary>
        private int subRptIndex = 0;
        #endregion
    }
}
