/*
 * Checks the data-access classes directly against the test databases: typed reads, transactions,
 * error reporting, access across databases, binary storage and INI files. Each test makes its own
 * tables or uniquely keyed rows, and it compares values read back using the exact types the
 * readers return. The "db" collection keeps these tests from running in parallel with
 * BusinessTests.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace HXErp.Tests
{
    [Collection("db")]
    public class DataLayerTests
    {
        [Fact]
        public void RunProcReturn_gives_typed_rows_limited_by_top()
        {
            ClsCN oCn = new ClsCN();
            // Each column has a different SQL type, so the asserts show bit comes back as bool,
            // datetime as DateTime and nvarchar as string.
            oCn.RunProc("create table T_Types (HID int, HFlag bit, HName nvarchar(20), HDate datetime)");
            oCn.RunProc("insert into T_Types (HID,HFlag,HName,HDate) values (1,1,'甲','2026-01-02')");
            oCn.RunProc("insert into T_Types (HID,HFlag,HName,HDate) values (2,0,'乙','2026-01-03')");
            // top 1 with order by HID keeps only the first row, and the name passed in becomes the
            // result table's name.
            DataSet ds = oCn.RunProcReturn("select top 1 * from T_Types order by HID", "T_Types");
            Assert.Equal("T_Types", ds.Tables[0].TableName);
            Assert.Equal(1, ds.Tables[0].Rows.Count);
            DataRow r = ds.Tables[0].Rows[0];
            Assert.Equal(true, r["HFlag"]);
            Assert.Equal(1, Convert.ToInt32(r["HID"]));
            Assert.Equal("甲", r["HName"]);
            Assert.Equal(new DateTime(2026, 1, 2), r["HDate"]);
        }

        [Fact]
        public void RunProc_inside_a_transaction_is_undone_by_RollBack_and_kept_by_Commit()
        {
            ClsCN oCn = new ClsCN();
            oCn.RunProc("create table T_Tran (HID int)");
            oCn.BeginTran();
            oCn.RunProc("insert into T_Tran (HID) values (1)");
            // The rolled-back insert leaves 0 rows, while the committed insert later leaves 1.
            oCn.RollBack();
            Assert.Equal(0, oCn.RunProcReturn("select * from T_Tran", "T_Tran").Tables[0].Rows.Count);
            oCn.BeginTran();
            oCn.RunProc("insert into T_Tran (HID) values (2)");
            oCn.Commit();
            Assert.Equal(1, oCn.RunProcReturn("select * from T_Tran", "T_Tran").Tables[0].Rows.Count);
        }

        [Fact]
        public void A_bad_statement_gives_null_with_the_message_or_throws()
        {
            ClsCN oCn = new ClsCN();
            string sReturn = "";
            // The overload with a ref message returns null and puts the server's error text, which
            // names the table, into sReturn.
            Assert.Null(oCn.RunProcReturn("select * from T_NoSuchTable", "T", ref sReturn));
            Assert.Contains("T_NoSuchTable", sReturn);
            sReturn = "";
            // RunProc with a ref message both fills the message and lets the SqlException through.
            Assert.ThrowsAny<SqlException>(() => oCn.RunProc("delete from T_NoSuchTable", ref sReturn));
            Assert.Contains("T_NoSuchTable", sReturn);
        }

        [Fact]
        public void K3_and_master_connections_reach_their_own_databases()
        {
            string sK3 = "";
            // GetDataBase returns the ERP database name for the account set and gives the K3
            // database name back through its ref argument.
            Assert.Equal("HXErp", new ClsCNmaster().GetDataBase("01-演示帐套", ref sK3));
            Assert.Equal("K3", sK3);
            Assert.NotNull(new ClsCNK3().RunProcReturn("select * from ICInventory", "ICInventory"));
            // ICInventory exists only in the K3 database, so the same query through ClsCN fails
            // and returns null.
            Assert.Null(new ClsCN().RunProcReturn("select * from ICInventory", "ICInventory"));
        }

        [Fact]
        public void Another_database_by_name_and_exec_of_a_script_procedure()
        {
            new ClsCNK3().RunProc("insert into ICInventory (FItemID,FStockID,FBatchNo,FQty) values (901,1,'B901',5)");
            // The database..table name reaches the K3 table from the main connection.
            DataSet ds = new ClsCN().RunProcReturn("select FBatchNo from K3..ICInventory where FItemID=901", "ICInventory");
            Assert.Equal("B901", ds.Tables[0].Rows[0]["FBatchNo"]);
            // The script procedure returns the batch in a column named HBatchNo.
            ds = new ClsCNK3().RunProcReturn("exec h_p_Kf_GetBatchNo_K3 901", "xt_xtgnb");
            Assert.Equal("B901", ds.Tables[0].Rows[0]["HBatchNo"]);
        }

        [Fact]
        public void CreateCommand_stores_bytes_that_RunReader_gives_back()
        {
            byte[] data = new byte[100000];
            new Random(7).NextBytes(data);
            ClsSqlHelper oCn = new ClsSqlHelper();
            string sReturn = "";
            // The byte array is bound to @FileList; 100000 random bytes check that nothing is cut
            // off or altered.
            Assert.True(oCn.CreateCommand("insert into Xt_Accessories (HInterID,HFile) values (9901,@FileList)", data, ref sReturn), sReturn);
            using (SqlDataReader r = oCn.RunReader("select HFile from Xt_Accessories where HInterID=9901", "Xt_Accessories", ref sReturn))
            {
                Assert.True(r.Read());
                Assert.Equal(data, (byte[])r["HFile"]);
            }
            //事务中关闭读取器不关事务的连接：随后的语句和提交照常
            oCn.BeginTran();
            oCn.RunReader("select HFile from Xt_Accessories where HInterID=9901", "Xt_Accessories", ref sReturn).Close();
            oCn.RunProc("delete from Xt_Accessories where HInterID=9901");
            oCn.Commit();
            Assert.Equal(0, oCn.RunProcReturn("select * from Xt_Accessories where HInterID=9901", "T").Tables[0].Rows.Count);
        }

        [Fact]
        public void Ini_round_trips_reports_missing_keys_and_matches_names_like_Windows()
        {
            string sDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            // The write uses a forward slash, and the read below uses a backslash and different
            // letter case; both resolve to the same file.
            Assert.True(ClsIni.WriteIni("Erp", "Server", "127.0.0.1,1433", sDir + "/HXErp.ini"));
            // Writing the same key again replaces its value, which the read below returns.
            ClsIni.WriteIni("Erp", "Server", "127.0.0.1,1434", sDir + "/HXErp.ini");
            Assert.Equal("127.0.0.1,1434", ClsIni.ReadIni("Erp", "Server", sDir + "\\HXERP.ini"));
            // A missing key and a missing section both return the same not-found text instead of
            // an empty string.
            Assert.Equal("没有找到！", ClsIni.ReadIni("Erp", "DataBase", sDir + "/HXErp.ini"));
            Assert.Equal("没有找到！", ClsIni.ReadIni("K3Erp", "Server", sDir + "/HXErp.ini"));
        }
    }
}
