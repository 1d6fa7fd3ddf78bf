/*
 * Exercises the business classes against a live database. Each test creates rows through a control
 * or helper class and reads them back through a view, a helper or a raw query. It checks the
 * duplicate and not-found cases, then deletes what it made. Several tests depend on process-wide
 * values kept in ClsPub, such as the current period and the current user name. Attachment tests
 * pass bytes through temporary files and compare them byte for byte. Report tests call the report
 * objects in the order a report window does, and a timer closes any window that opens.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BLL;
using gregn6Lib;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace HXErp.Tests
{
    /// <summary>
    /// Shares the "db" collection with DataLayerTests, so xUnit runs these tests one at a time
    /// against the same database.
    /// </summary>
    [Collection("db")]
    public class BusinessTests
    {
        /// <summary>
        /// Counts the rows a query returns by filling a data set through ClsCN; the tests use it to
        /// show that a delete left zero matching rows.
        /// </summary>
        private static int Count(string sSQL)
        {
            return new ClsCN().RunProcReturn(sSQL, "T").Tables[0].Rows.Count;
        }

        [Fact]
        public void AccountPeriod_add_modify_close_reopen_delete()
        {
            ClsXt_AccountPeriod oAcc = new ClsXt_AccountPeriod();
            // The end date is set one day short so that the later ModifyByID and the helper's
            // read-back show the stored value changed.
            oAcc.HYear = 2027; oAcc.HPeriod = 1; oAcc.HBeginDate = "2027-01-01"; oAcc.HEndDate = "2027-01-30";
            Assert.True(oAcc.AddNew());
            Assert.False(oAcc.AddNew());                        //主键重复：插入失败，事务回滚
            Assert.True(oAcc.HavSameNumber(2027, 1));
            oAcc.HEndDate = "2027-01-31";
            Assert.True(oAcc.ModifyByID(2027, 1));
            ClsXt_AccountPeriodHlp oHlp = new ClsXt_AccountPeriodHlp();
            Assert.True(oHlp.GetInfoByID(2027, 1));
            // The helper gives dates back as short date strings in the current culture, so the
            // expected value is formatted the same way rather than written as a literal.
            Assert.Equal(new DateTime(2027, 1, 31).ToShortDateString(), oHlp.HEndDate);
            Assert.False(oHlp.HEndFlag);
            // Period 2 was never added, so this lookup must report not found.
            Assert.False(oHlp.GetInfoByID(2027, 2));

            Assert.True(oAcc.CloseAcc());                       //关闭 2026-12，2027-01 成为当前期间
            // Year and period are folded into one number, year times 100 plus period: 2027 period
            // 1 compares as 202701 and the period before it as 202612.
            Assert.Equal(2027 * 100 + 1, ClsPub.CurYear * 100 + ClsPub.CurPeriod);
            // The closed period must now carry the end flag; the && keeps the assert false if the
            // lookup itself fails.
            Assert.True(oHlp.GetInfoByID(2026, 12) && oHlp.HEndFlag);
            Assert.True(oAcc.UnCloseAcc());                     //反结帐：2026-12 重新打开
            Assert.Equal(2026 * 100 + 12, ClsPub.CurYear * 100 + ClsPub.CurPeriod);
            Assert.True(oHlp.GetInfoByID(2026, 12) && !oHlp.HEndFlag);

            // Deleting the added period lets a rerun add it again without hitting the duplicate
            // key.
            Assert.True(oAcc.DeleteByID(2027, 1));
            Assert.False(oAcc.HavSameNumber(2027, 1));
        }

        [Fact]
        public void BillNumber_refuses_a_duplicate_code_and_modifies_and_deletes()
        {
            ClsGy_BillNumber_Ctl oCtl = new ClsGy_BillNumber_Ctl();
            // A second AddNew with this same bill code must fail and set the duplicate message
            // instead of the success message.
            oCtl.oModel.BillCode = "7101"; oCtl.oModel.BillType = "采购"; oCtl.oModel.BillName = "采购订单";
            oCtl.oModel.Profix = "PO"; oCtl.oModel.CodeLen = 4; oCtl.oModel.TotalLen = 10;
            string sReturn = "";
            Assert.True(oCtl.AddNew(ref sReturn));
            Assert.Equal("保存成功！", sReturn);
            Assert.False(oCtl.AddNew(ref sReturn));
            Assert.Equal("单据类型重复！", sReturn);
            // The new name contains a single quote, so a successful update and an exact read-back
            // show the quote is stored as text rather than breaking the statement.
            oCtl.oModel.BillName = "采购订单'改";
            Assert.True(oCtl.ModifyByID("7101"));
            DataRow r = new ClsCN().RunProcReturn("select * from Gy_BillNumber where BillCode='7101'", "T").Tables[0].Rows[0];
            Assert.Equal("采购订单'改", r["BillName"]);
            // Profix is compared as well, to show the row holds the model's other fields after the
            // update and not only the changed name.
            Assert.Equal("PO", r["Profix"]);
            Assert.True(oCtl.DeleteByCode("7101"));
            Assert.False(oCtl.HavBillCode("7101"));
        }

        [Fact]
        public void MaxNum_rules_and_CreateBillID_counting_up()
        {
            ClsGy_MaxNum_Ctl oCtl = new ClsGy_MaxNum_Ctl();
            // The rule row is keyed by bill code together with a warehouse code; the warehouse
            // matters again when deleting.
            oCtl.oModel.BillCode = "7201"; oCtl.oModel.WhCode = "W1"; oCtl.oModel.KjYear = 2026; oCtl.oModel.Period = 12;
            string sReturn = "";
            Assert.True(oCtl.AddNew(ref sReturn));
            Assert.True(oCtl.HavBillCode("7201"));
            //重复代码：插入失败、回滚，方法给出“保存失败！”，同一对象随后照常工作
            Assert.ThrowsAny<Exception>(() => oCtl.AddNew(ref sReturn));
            // The failure message is set before the exception leaves AddNew, so the caller has the
            // text even though the call throws.
            Assert.Equal("保存失败！", sReturn);
            // With the current number raised to 5, the next CreateBillID gives 6 and the one after
            // gives 7.
            oCtl.oModel.NowNumber = 5;
            Assert.True(oCtl.ModifyByID("7201"));

            Assert.Equal(6, ClsPub.CreateBillID("7201", ref sReturn));
            Assert.Equal(7, ClsPub.CreateBillID("7201", ref sReturn));
            // Code 7202 was never added as a rule, yet numbering still starts at 1 and counts up
            // by one.
            Assert.Equal(1, ClsPub.CreateBillID("7202", ref sReturn));
            Assert.Equal(2, ClsPub.CreateBillID("7202", ref sReturn));
            //两个客户端同时取号：号不重复
            long[] lIDs = new long[60];
            // Sixty requests on up to three threads for a fresh code must give exactly 1 to 60
            // once sorted: any repeated or skipped number breaks the equality.
            System.Threading.Tasks.Parallel.For(0, lIDs.Length, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 3 }, i =>
            {
                string sErr = "";
                lIDs[i] = ClsPub.CreateBillID("7203", ref sErr);
            });
            // Sorting removes the thread order, so only the set of numbers handed out is compared.
            Assert.Equal(Enumerable.Range(1, lIDs.Length).Select(i => (long)i), lIDs.OrderBy(l => l));

            Assert.True(oCtl.DeleteByCode("7201", "W2"));       //仓库不符：不删
            Assert.True(oCtl.HavBillCode("7201"));
            // With the matching warehouse the row is removed and HavBillCode turns false.
            Assert.True(oCtl.DeleteByCode("7201", "W1"));
            Assert.False(oCtl.HavBillCode("7201"));
        }

        [Fact]
        public void OpenTmp_add_find_check_and_delete()
        {
            ClsGy_OpenTmp_Ctl oCtl = new ClsGy_OpenTmp_Ctl();
            // HModel holds the template file name that the view reads back later.
            oCtl.oModel.HNumber = "T71"; oCtl.oModel.HName = "入库单"; oCtl.oModel.HModel = "rk.grf";
            Assert.True(oCtl.AddNew());
            ClsGy_OpenTmp_View oView = new ClsGy_OpenTmp_View();
            Assert.True(oView.GetInfoByNumber("T71"));
            long lID = oView.oModel.HItemID;
            Assert.Equal("rk.grf", oView.oModel.HModel);
            // HavSameNumber takes an ID to leave out: with 0 the row just added counts as a
            // duplicate, and with its own ID it does not, which is the check an edit of that row
            // needs.
            Assert.True(oCtl.HavSameNumber(0, "T71"));
            Assert.False(oCtl.HavSameNumber(lID, "T71"));
            // HavParentCode also loads the found row's ID into the model, which the next assert
            // compares with the ID the view returned.
            Assert.True(oCtl.HavParentCode("T71", 0));
            Assert.Equal(lID, oCtl.oModel.HItemID);

            oCtl.oModel.HName = "入库单2";
            Assert.True(oCtl.ModifyByID(lID));
            Assert.True(oView.GetInfoByID(lID));
            Assert.Equal("入库单2", oView.oModel.HName);

            // No row names this template as its parent yet; the raw insert below sets HParentID to
            // its ID, and HavChildCodes then turns true.
            Assert.False(oCtl.HavChildCodes(lID));
            new ClsCN().RunProc("insert into Gy_OpenTmp (HNumber,HName,HModel,HParentID) values ('T71.1','子','',"+ lID + ")");
            Assert.True(oCtl.HavChildCodes(lID));

            Assert.True(oCtl.DeleteByID(lID));
            // After DeleteByID the view no longer finds the template by its ID.
            Assert.False(oView.GetInfoByID(lID));
        }

        [Fact]
        public void SystemLog_number_check_and_delete_through_the_list_view()
        {
            // The log row is written by raw SQL and its ID is read back through the list view's
            // hid column.
            new ClsCN().RunProc("insert into Xt_SystemLog (HNumber) values ('L71')");
            long lID = ClsPub.isLong(new ClsCN().RunProcReturn("select hid from h_v_Xt_SystemLogList where HNumber='L71'", "T").Tables[0].Rows[0][0]);
            ClsXt_SystemLog oLog = new ClsXt_SystemLog();
            Assert.True(oLog.HavSameNumber(0, "L71"));
            // Passing the row's own ID leaves that row out of the duplicate check.
            Assert.False(oLog.HavSameNumber(lID, "L71"));
            Assert.True(oLog.DeleteByID(lID));
            Assert.Equal(0, Count("select * from Xt_SystemLog where HNumber='L71'"));
        }

        [Fact]
        public void Xtgnb_GetInfoByID_found_and_missing()
        {
            // The five flag columns are given 1, 0, 1, 1, 0, so the helper has to map each column
            // to its own bool; swapping any two breaks the combined assert.
            new ClsCN().RunProc("insert into Xt_Xtgnb (id,gnbm,gnsy,gnmc,gnms,sjgnbm,mjbz,MenuList,RightFlag,useflag,NetMenuList) values (71,'0701','','附件','单据附件','07',1,0,1,1,0)");
            ClsXt_XtgnbHlp oHlp = new ClsXt_XtgnbHlp();
            string s = "";
            // The message from GetInfoByID becomes the assert message, so a failure shows why the
            // lookup failed.
            Assert.True(oHlp.GetInfoByID(71, ref s), s);
            Assert.Equal("附件", oHlp.gnmc);
            Assert.Equal("07", oHlp.sjgnbm);
            Assert.True(oHlp.mjbz && !oHlp.MenuList && oHlp.RightFlag && oHlp.useflag && !oHlp.NetMenuList);
            Assert.False(oHlp.GetInfoByID(72, ref s));
        }

        /// <summary>
        /// Writes the bytes to a uniquely named file in the temp folder and returns its path.
        /// </summary>
        private static string NewFile(byte[] data)
        {
            string sFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bin");
            File.WriteAllBytes(sFile, data);
            return sFile;
        }

        /// <summary>
        /// Returns the largest value of a column; the upload tests use it to find the ID of the row
        /// just inserted, since the upload methods return only a bool.
        /// </summary>
        private static long MaxID(string sField, string sTable)
        {
            return ClsPub.isLong(new ClsCN().RunProcReturn("select max(" + sField + ") as M from " + sTable, "T").Tables[0].Rows[0][0]);
        }

        [Fact]
        public void Attachment_bill_list_and_its_file_stored_and_read_back()
        {
            // Seventy thousand random bytes from a fixed seed give content that repeats on every
            // run and is not text.
            byte[] data = new byte[70000];
            new Random(71).NextBytes(data);
            string sIn = NewFile(data), sOut = sIn + ".out";
            ClsSqlHelper oCn = new ClsSqlHelper();
            ClsXt_FileCtrl oFile = new ClsXt_FileCtrl();
            // AddBill stamps the current user name as the maker, so the name is set first and then
            // checked on the stored row.
            ClsPub.CurUserName = "admin";
            oFile.HFileName = "图纸.bin"; oFile.HBillNo = "PO-71"; oFile.HBillType = "1101"; oFile.HFileSize = data.Length;
            string sReturn = "";
            Assert.True(oFile.AddBill(ref sReturn, oCn), sReturn);
            long lID = oFile.HInterID;
            Assert.True(lID > 0);
            // A second AddBill on the same object inserts another list row whose internal ID is
            // one above the first.
            oFile.AddBill(ref sReturn, oCn);
            Assert.Equal(lID + 1, oFile.HInterID);              //内码来自 CreateBillID，逐个加一
            DataRow r = new ClsCN().RunProcReturn("select * from Xt_FileList where HInterID=" + lID, "T").Tables[0].Rows[0];
            Assert.Equal("admin", r["HMaker"]);

            // The file name is cleared so ShowBill has to fill it again from the stored row.
            oFile.HFileName = "";
            Assert.True(oFile.ShowBill(lID, ref sReturn, oCn));
            Assert.Equal("图纸.bin", oFile.HFileName);
            // The same row is found by bill number and bill type instead of by internal ID; ID -1
            // matches nothing.
            Assert.True(oFile.ShowBill("PO-71", "1101", ref sReturn, oCn));
            Assert.False(oFile.ShowBill(-1, ref sReturn, oCn));
            Assert.Equal("附件未找到！", sReturn);

            // The file is stored into Xt_Accessories.HFile under the internal ID, then
            // CompressBackFile writes it to another path; equal bytes show the round trip kept
            // every byte.
            Assert.True(oFile.CompressFile(sIn, "Xt_Accessories", "HFile", lID, oCn));
            Assert.True(oFile.CompressBackFile(sOut, lID, oCn));
            Assert.Equal(data, File.ReadAllBytes(sOut));
            // This second store is keyed by bill number and type instead of by ID.
            Assert.True(oFile.CompressFile(sIn, "Xt_Accessories", "HFile", "PO-71", "1101", oCn));
            // The earlier output is deleted first so the next comparison cannot pass on the old
            // file.
            File.Delete(sOut);
            Assert.True(oFile.CompressBackFile(sOut, "PO-71", "1101", oCn));
            Assert.Equal(data, File.ReadAllBytes(sOut));
            Assert.False(oFile.WriteFile("", "HFile", sOut + "x", -1, oCn));        //没有附件：返回失败，不建文件
            Assert.False(oFile.WriteFile("", "HFile", sOut + "x", "PO-72", "1101", oCn));
            Assert.False(File.Exists(sOut + "x"));

            // DeleteBill removes both the list row and the stored file row for that ID.
            Assert.True(oFile.DeleteBill(lID, ref sReturn, oCn));
            Assert.Equal(0, Count("select * from Xt_FileList where HInterID=" + lID));
            Assert.Equal(0, Count("select * from Xt_Accessories where HInterID=" + lID));
        }

        [Fact]
        public void Attachment_uploads_by_own_connection_come_back_unchanged()
        {
            // A null byte, a non-ASCII character, CJK text and CR LF in one small payload expose
            // any text conversion or trimming on the way in or out.
            byte[] data = Encoding.UTF8.GetBytes("\0\u00ff图纸 bytes\r\n");
            string sIn = NewFile(data), sOut = sIn + ".out";
            ClsSqlHelper oCn = new ClsSqlHelper();
            ClsXt_FileCtrl oFile = new ClsXt_FileCtrl();
            string sReturn = "";

            // LoadUpFile takes no connection argument, and the new row's ID is found afterwards as
            // the largest FItemID.
            Assert.True(oFile.LoadUpFile(71, 2, sIn, data.Length, "a.bin", "admin"));
            long lID = MaxID("FItemID", "OA_Accessories");
            Assert.True(oFile.WriteFile("FFile", sOut, lID, oCn));
            Assert.Equal(data, File.ReadAllBytes(sOut));
            Assert.True(oFile.DeleteFile(lID, ref sReturn, oCn));
            Assert.Equal(0, Count("select * from OA_Accessories where FItemID=" + lID));

            // LoadUpFile2 stores into oa_PicBill; reading the row back with WriteFile2 sets its
            // HBillStatus to 1.
            Assert.True(oFile.LoadUpFile2(71, sIn, data.Length, "b.bin", "admin", "李四", "2026-12-05", 0));
            lID = MaxID("ID", "oa_PicBill");
            Assert.True(oFile.WriteFile2("Pic", sOut + "2", lID, oCn));
            Assert.Equal(data, File.ReadAllBytes(sOut + "2"));
            Assert.Equal(1, Count("select * from oa_PicBill where HBillStatus=1 and ID=" + lID));
            new ClsCN().RunProc("insert into oa_PicBill (MainID) values (72)");      //图纸内容为空：不下载，不标记已下载
            lID = MaxID("ID", "oa_PicBill");
            Assert.False(oFile.WriteFile2("Pic", sOut + "4", lID, oCn));
            Assert.Equal(1, Count("select * from oa_PicBill where HBillStatus=0 and ID=" + lID));
            // ID -1 matches no row, so WriteFile and WriteFile3 return false and do not create the
            // output file.
            Assert.False(oFile.WriteFile("FFile", sOut + "4", -1, oCn));
            Assert.False(oFile.WriteFile3("FFile", sOut + "4", -1, oCn));
            Assert.False(File.Exists(sOut + "4"));

            // LoadUpFile3 writes to oa_picturebill, keyed by YF_PictureID, and DeleteFile3 removes
            // that row again.
            Assert.True(oFile.LoadUpFile3(data.Length, "c.bin", "bin", sIn, "2026-12-05", "", 0, "admin"));
            lID = MaxID("YF_PictureID", "oa_picturebill");
            Assert.True(oFile.WriteFile3("FFile", sOut + "3", lID, oCn));
            Assert.Equal(data, File.ReadAllBytes(sOut + "3"));
            Assert.True(oFile.DeleteFile3(lID, ref sReturn, oCn));
            Assert.Equal(0, Count("select * from oa_picturebill where YF_PictureID=" + lID));

            // LoadUpImage writes into another database, addressed here as
            // HX_TELDERIXFile..Gy_SOPFile, under the file ID it is given.
            Assert.True(oFile.LoadUpImage(71, "d.bin", sIn));
            DataRow r = new ClsCN().RunProcReturn("select HFileName,HFile from HX_TELDERIXFile..Gy_SOPFile where HFileID=71", "T").Tables[0].Rows[0];
            Assert.Equal("d.bin", r["HFileName"]);
            Assert.Equal(data, (byte[])r["HFile"]);
        }

        [Fact]
        public void K3_batch_number_for_each_version_branch()
        {
            // Two stock rows for item 71 in the K3 database; the expected batch is the code that
            // sorts higher.
            new ClsCNK3().RunProc("insert into ICInventory (FItemID,FStockID,FBatchNo,FQty) values (71,1,'B2026-01',5)");
            new ClsCNK3().RunProc("insert into ICInventory (FItemID,FStockID,FBatchNo,FQty) values (71,1,'B2026-02',5)");
            // Versions 12.0 and 12.1 both return that batch, while 11.0 returns an empty string,
            // as does item 72, which has no stock rows.
            Assert.Equal("B2026-02", ClsK3Pub_BLL.Fun_GetBatchNo_K3(71, "12.0"));
            Assert.Equal("B2026-02", ClsK3Pub_BLL.Fun_GetBatchNo_K3(71, "12.1"));
            Assert.Equal("", ClsK3Pub_BLL.Fun_GetBatchNo_K3(71, "11.0"));
            Assert.Equal("", ClsK3Pub_BLL.Fun_GetBatchNo_K3(72, "12.0"));
        }

        [Fact]
        public void Reports_load_the_template_take_the_records_and_export_them()
        {
            //MainReport 读 ApplicationBase + "report\\"；测试宿主的 ApplicationBase 末尾没有分隔符
            string sDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "report";
            // The report folder is created beside the test binaries so MainReport can find
            // T_I7.grf there.
            Directory.CreateDirectory(sDir);
            // A minimal template whose title is the only thing checked, which shows MainReport
            // loaded this exact file.
            File.WriteAllText(Path.Combine(sDir, "T_I7.grf"), "Object Report\r\n\tVersion='6.0.0.6'\r\n\tTitle='库存报表I7'\r\nEnd\r\n");
            DataTable dt = new DataTable();
            dt.Columns.Add("HName");
            dt.Rows.Add("甲");
            dt.Rows.Add("乙");
            //报表窗口的调用次序：载入模板、交出记录和字段值、取记录、字段赋值、导出
            ReportBase oBase = new ReportBase();
            GridppReport oReport = new GridppReport();
            oBase.MainReport(oReport, "T_I7");
            Assert.Equal("库存报表I7", oReport.Title);
            oBase.Dt = dt;
            oBase.t["HTitle"] = "十二月";
            oBase.FetchRecordDataTable();
            oBase.BeforePostRecord();
            // The XLS export writes tab-separated text in the gb2312 code page to the path GetPath
            // returns: a header line, then one line per record.
            oBase.Export(GRExportType.gretXLS, false, false);
            Assert.Equal(new[] { "HName\tHTitle", "甲\t十二月", "乙\t十二月" }, File.ReadAllLines(oBase.GetPath(), Encoding.GetEncoding("gb2312")));
            File.Delete(oBase.GetPath());

            //主报表从读取器取记录；子报表逐个取记录、赋字段值
            string sReturn = "";
            // A second report takes its records from a data reader instead of a table.
            ReportBase oBase2 = new ReportBase();
            oBase2.MainReport(new GridppReport(), "T_I7");
            oBase2.Dr = new ClsSqlHelper().RunReader("select Czymc from Gy_Czygl where Czybm='admin'", "T", ref sReturn);
            oBase2.FetchRecord();
            Assert.Equal("admin", ((GridppReport)oBase2.GetReport()).Records.Rows[0]["Czymc"]);
            GridppReport oSub = new GridppReport();
            // The subreport gets its own reader and a table of field values, and each fetched row
            // receives HTitle from that table.
            oBase2.array.Add(new ReportBase.subRpt(oSub, dt.CreateDataReader(), new System.Collections.Hashtable { { "HTitle", "子表" } }));
            oBase2.rpt_FetchRecord();
            oBase2.rpt_BeforePostRecord();
            Assert.Equal(2, oSub.Records.Rows.Count);
            Assert.Equal("子表", oSub.Records.Rows[1]["HTitle"]);
            oBase2.array[0].Dr = dt.CreateDataReader();      //预览后再打印：再次取子报表记录
            oBase2.rpt_FetchRecord();
            // Fetching again appends: the two new rows join the two already held, giving four.
            Assert.Equal(4, oSub.Records.Rows.Count);

            // With IsDate set, FirstDate and LastDate are added as columns after the record's own
            // fields, as the export header shows.
            ReportCls oCls = new ReportCls();
            oCls.Dt = dt; oCls.IsDate = true; oCls.FirstDate = new DateTime(2026, 12, 1); oCls.LastDate = new DateTime(2026, 12, 31);
            oCls.ReportFetchRecordByDataTable();
            oCls.ReportBeforePostRecord();
            oCls.ReportExport();
            // ReportExport writes a file named ".xls" in the current directory, which the test
            // reads and then deletes.
            string sFile = Path.Combine(Environment.CurrentDirectory, ".xls");
            string[] sLines = File.ReadAllLines(sFile, Encoding.GetEncoding("gb2312"));
            File.Delete(sFile);
            Assert.Equal(3, sLines.Length);
            Assert.Equal("HName\tFirstDate\tLastDate", sLines[0]);
            Assert.StartsWith("乙\t" + new DateTime(2026, 12, 1), sLines[2]);

            Form oShown = null;
            // The timer closes the first open form once the preview shows it, so ReportPreview can
            // return and the test can check that a window appeared.
            Timer oTimer = new Timer { Interval = 300 };
            oTimer.Tick += delegate { if (Application.OpenForms.Count > 0) { oShown = Application.OpenForms[0]; oShown.Close(); } };
            oTimer.Start();
            oCls.ReportPreview();
            oTimer.Stop();
            Assert.NotNull(oShown);
        }

        [Fact]
        public void Grid_export_offers_only_the_xls_type_that_it_writes()
        {
            string sTypes = null;
            // The timer waits for a visible form, collects the items of its drop-down-list combo
            // boxes, then stops and closes the form so DataToExcel can return.
            Timer oTimer = new Timer { Interval = 100 };
            oTimer.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Visible);
                if (f == null) return;
                oTimer.Stop();
                // Only DropDownList combo boxes are read, which picks out the file type choices.
                sTypes = string.Join("|", f.Controls.OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDownList).SelectMany(c => c.Items.Cast<object>()));
                f.Close();
            };
            oTimer.Start();
            ClsPub_BLL.DataToExcel(new DataGridView());      //导出的是以制表符分隔的文本，只能存为 xls
            Assert.Contains("Excel(*.xls)", sTypes);
            Assert.DoesNotContain("xlsx", sTypes);
        }
    }
}
