/*
 * Wraps a report object so callers can fill it from a DataTable, set optional date-range fields,
 * then preview, print or export it. Rows reach the report through the Dt property and
 * ReportFetchRecordByDataTable. That method disposes the table after copying, so Dt must be set
 * again before another fill. The FirstDate and LastDate fields are written only when IsDate is
 * true.
 */
using System;
using System.Data;
using Pub_Class;
using gregn6Lib;
namespace BLL
{
    class ReportCls
    {
        // Fields...
        private string _spName = string.Empty;
        private object[] _parameterValues = null;
        private DataTable _Dt;
        /// <summary>
        /// Guards ReportBeforePostRecord; when false, the FirstDate and LastDate values are never
        /// written to the report.
        /// </summary>
        private bool _IsDate = false;
        private DateTime _FirstDate = DateTime.Today;
        private DateTime _LastDate = DateTime.Today;
        //报表
        GridppReport Report = new GridppReport();
        // Properties...
        public  DataTable Dt
        {
            get { return _Dt; }
            set { _Dt = value; }
        }
        public string spName
        {
            get { return _spName; }
            set { _spName = value; }
        }
        public object[] parameterValues
        {
            get { return _parameterValues; }
            set { _parameterValues = value; }
        }
        public bool IsDate
        {
            get { return _IsDate; }
            set { _IsDate = value; }
        }
        public DateTime  FirstDate
        {
            get { return _FirstDate; }
            set { _FirstDate = value; }
        }

        public DateTime LastDate
        {
            get { return _LastDate; }
            set { _LastDate = value; }
        }
        public  ReportCls()
        {
        }

        public void ReportBeforePostRecord()
        {
            if (_IsDate)
            {
                // Both fields must exist by these names in the report; the values default to
                // today's date.
                Report.FieldByName("FirstDate").AsDateTime = _FirstDate;
                Report.FieldByName("LastDate").AsDateTime = _LastDate;
            }
        }
        public void ReportFetchRecord()
        {
        }


          public void ReportFetchRecordByDataTable()
        {
            Utility.FillRecordToReport(Report, Dt);
            // Dt stays referenced after disposal, so a second call without reassigning Dt reuses
            // the disposed table.
            Dt.Dispose();
        }
        public  void ReportPreview()
        {
            Report.PrintPreview(true);
        }
        public   void ReportPrint()
        {
            Report.Print(true);
        }
        public void ReportExport()
        {
            // Exports in XLS format and passes the report's own Title as the export name.
            Report.ExportDirect(GRExportType.gretXLS, Report.Title, false, true);
        }


    }
}
