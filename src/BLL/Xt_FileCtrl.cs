/*
 * Stores files as binary columns in SQL Server tables, reads them back to disk, and keeps a
 * metadata list of attachments tied to bills. Upload methods first read the whole file into a byte
 * array through FileToByteArray. They then insert it either over a fresh SqlConnection built from
 * the constructor's connection string or through a caller-supplied ClsSqlHelper. Download methods
 * read one row, copy the named binary column into a newly created local file, and close the
 * reader. The delete and metadata-insert methods run inside the helper's BeginTran/Commit and call
 * RollBack when an exception is thrown.
 */
using System;
using System.IO;
using System.Data;
using SQLHelper;
using System.Data.SqlClient;
using System.Windows.Forms;
using Pub_Class;
using Model;
using DAL;

namespace BLL
{
    /// <summary>
    /// Instances hold state. AddBill treats the public fields as the row to insert and assigns
    /// HInterID. ShowBill overwrites HInterID or HBillNo, and HFileName, with the row it finds, so
    /// a reused instance carries values from its last call.
    /// </summary>
    public class ClsXt_FileCtrl
    {
        //数据库fld-obj对象绑定
        /// <summary>
        /// 附件编号
        /// </summary>
        public long HInterID;     //int
        /// <summary>
        /// 附件大小
        /// </summary>
        public long HFileSize;    //int  
        /// <summary>
        /// 附件类型
        /// </summary>
        public string HFileType;  //992
        /// <summary>
        /// 附件路径
        /// </summary>
        public string HPath;      //992
        /// <summary>
        /// 附件名称
        /// </summary>
        public string HFileName;  //992
        /// <summary>
        /// 制单人
        /// </summary>
        public string HMaker;     //50 
        /// <summary>
        /// 制单日期
        /// </summary>
        public DateTime HMakeDate;  //datatime
        /// <summary>
        /// 备注
        /// </summary>
        public string HRemark;    //992
        /// <summary>
        /// 相关单据ID
        /// </summary>
        public long HBillID;   //int
        /// <summary>
        /// 相关单据编号
        /// </summary>
        public string HBillNo;  //50
        /// <summary>
        /// 相关单据类型
        /// </summary>
        public string HBillType; //50

        /// <summary>
        /// Passed to ClsPub.CreateBillID in AddBill to obtain a new HInterID; the constructor sets
        /// it to "8001".
        /// </summary>
        private	    string mvarItemKey;             //对应KeyItem中ItemKey值
        public string MvarItemKey
        {
            get
            {
                return mvarItemKey;
            }
            set
            {
                mvarItemKey = value;
            }
        }

        private string mvarReportTitle;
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
        /// <summary>
        /// Only the methods that open their own SqlConnection use this string (LoadUpImage,
        /// LoadUpFile with a file ID, LoadUpFile2, LoadUpFile3); the ClsSqlHelper-based methods
        /// ignore it.
        /// </summary>
        public string _sqlConnection;
        public ClsXt_FileCtrl()
        {
            //1、报表参数
            mvarItemKey = "8001"; //附件
            mvarReportTitle = "单据附件";
            //2、数据库公共参数

            if (ClsPub.isStrNull(ClsPub.AppPath) == "")
            {
                // When AppPath is empty, the working directory is used, so the ini file is looked
                // up relative to wherever the process was started.
                ClsPub.AppPath = System.Environment.CurrentDirectory;
            }

            // All four settings come from the same section of the same ini file under AppPath.
            string connServer = ClsIni.ReadIni("K32Erp", "Server", ClsPub.AppPath + "\\HXErp.ini");
            string connDataBase = ClsIni.ReadIni("K32Erp", "DataBase", ClsPub.AppPath + "\\HXErp.ini");
            string connUser = ClsIni.ReadIni("K32Erp", "UserName", ClsPub.AppPath + "\\HXErp.ini");
            string connPass = ClsIni.ReadIni("K32Erp", "PassWord", ClsPub.AppPath + "\\HXErp.ini");

            // For example, server S, database D, user U and password P give "Data
            // Source=S;DataBase=D;User ID=U;PWD=P;max pool size=512", with the values inserted
            // exactly as read.
            _sqlConnection = "Data Source=" + connServer + ";DataBase=" + connDataBase + ";User ID=" + connUser + ";PWD=" + connPass + ";max pool size=512";

        }

        //SQL字符串常量转义
        private static string SqlStr(string sValue)
        {
            // Doubles single quotes so a value can sit inside a '...' SQL literal, so a'b becomes
            // a''b; null becomes the empty string.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        //压缩文件sFilePath,保存到sTable和sField中的ID
        public bool CompressFile(string sFilePath, string sTable, string sFieldName, long HInterID, ClsSqlHelper oCn)
        {

            // The file bytes are stored unchanged by LoadUpFile, and its true/false result is
            // passed straight through.
            if (LoadUpFile(sTable, sFieldName, sFilePath, HInterID, oCn))
            {
                return true;
            }
            else
            {
                return false;
            }
       
          
        }



        #region OPC自定义上传
        /// <summary>
        /// 自定义附件上传
        /// </summary>
        /// <param name="sHFileID"></param>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public bool LoadUpImage(long sHFileID, string sSafeFileName, string sPath)
        {
            SqlConnection m_DbCon = new SqlConnection(_sqlConnection);
            try
            {

                m_DbCon.Open();
                // The file is read after the connection opens. A missing or unreadable file throws
                // into the catch, which closes the connection and returns false.
                byte[] buffer = FileToByteArray(sPath);

                // The insert targets a table qualified with another database name. HFileID is
                // concatenated as a number, while the name and bytes are bound as parameters.
                // HFileSize is always written as 0, and HUpTime comes from the server's getdate().
                string sSQL = "" + "  INSERT INTO  HX_TELDERIXFile..Gy_SOPFile (HFileID,HFileName,HFileSize,HFile,HUpTime) VALUES (" + sHFileID + ",@FileName,0,@FileList,getdate())";

                SqlCommand sqlmLoad = new SqlCommand(sSQL, m_DbCon);
                sqlmLoad.Parameters.AddWithValue("@FileName", sSafeFileName ?? "");
                sqlmLoad.Parameters.AddWithValue("@FileList", buffer);
                sqlmLoad.ExecuteNonQuery();


                m_DbCon.Close();
            }
            catch (Exception err)
            {
                // Errors are not reported; the caller sees only false, and the connection is
                // closed on both paths.
                m_DbCon.Close();
                return false;
            }
            return true;
        }
        #endregion



        //创建一个附件保存到关联相关单据
        public bool CompressFile(string sFilePath, string sTable, string sFieldName, string HBillNo,string sType, ClsSqlHelper oCn)
        {

            // Same as the ID-based overload, but the row is keyed by bill number and bill type
            // instead of HInterID.
            if (LoadUpFile(sTable, sFieldName, sFilePath, HBillNo, sType,oCn))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="sFilePath">文件地址</param>
        /// <param name="HInterID">绑定单据编号</param>
        /// <param name="oCn"></param>
        /// <returns></returns>
        public bool CompressBackFile(string sFilePath, long HInterID, ClsSqlHelper oCn)
        {

            // Passes an empty SQL string and the column "HFile", so the HFile content stored under
            // HInterID in Xt_Accessories is written to sFilePath.
            if (WriteFile("", "HFile", sFilePath, HInterID, oCn))
            {
                return true;
            }
            else
            {
                // A message box is shown before returning false, so callers do not need to report
                // this failure themselves.
                MessageBox.Show("读取数据库文件失败！");
                return false;
            }
        }

        public bool CompressBackFile(string sFilePath, string HBillNo,string sType, ClsSqlHelper oCn)
        {

            // Reads the newest Xt_Accessories row for the bill number and type (highest HItemID)
            // into sFilePath.
            if (WriteFile("", "HFile", sFilePath, HBillNo,sType, oCn))
            {
                return true;
            }
            else
            {
                MessageBox.Show("读取数据库文件失败！");
                return false;
            }
        }

        #region 自定义附件上传
        /// <summary>
        /// Inserts into OA_Accessories. sSize is taken from the caller rather than from the byte
        /// array, and sPath is both stored as FPath and used to read the file.
        /// </summary>
        public bool LoadUpFile(long iFileID, int iMainType, string sPath,  int sSize, string sFileName,string sUpMan)
        {

            SqlConnection m_DbCon = new SqlConnection(_sqlConnection);
            try
            {
                m_DbCon.Open();
                byte[] buffer = FileToByteArray(sPath);

                // The numeric values iFileID, iMainType and sSize are concatenated into the text;
                // the string and byte values are bound as parameters.
                string sSQL = "" + "  INSERT INTO  OA_Accessories (FFileID,FMainType,FPath,FFileSize,FFileName,FFile,FUpMan) VALUES (" 
                    + iFileID.ToString() +"," + iMainType.ToString() + ",@Path," 
                    + sSize.ToString() + ",@FileName,@FileList,@UpMan)";
               
                SqlCommand sqlmLoad = new SqlCommand(sSQL, m_DbCon);
                sqlmLoad.Parameters.AddWithValue("@Path", sPath);
                sqlmLoad.Parameters.AddWithValue("@FileName", sFileName ?? "");
                sqlmLoad.Parameters.AddWithValue("@FileList", buffer);
                sqlmLoad.Parameters.AddWithValue("@UpMan", sUpMan ?? "");
                sqlmLoad.ExecuteNonQuery();
                m_DbCon.Close();

                
            }
            catch (Exception err)
            {
                m_DbCon.Close();
                return false;
            }
            return true;
        }
        #endregion 

        #region 图纸电子文件传图纸
        /// <summary>
        /// Inserts into oa_PicBill with isread 0, an empty Status and the caller's HBillStatus;
        /// WriteFile2 later sets HBillStatus to 1 when the file is downloaded.
        /// </summary>
        public bool LoadUpFile2(long iFileID, string sPath, int sSize, string sFileName, string sUpMan, string ROperator, string LoadDate, int HBillStatus)
        {

            SqlConnection m_DbCon = new SqlConnection(_sqlConnection);
            try
            {
                m_DbCon.Open();
                byte[] buffer = FileToByteArray(sPath);
                string sSQL = "" + "  INSERT INTO  oa_PicBill (MainID,sPath,picsize,sFileName,pic,operator,ROperator,isread,Status,LoadDate,HBillStatus) VALUES ("
                    + iFileID.ToString() + ",@Path,"
                    + sSize.ToString() + ",@FileName,@FileList2,@UpMan,@ROperator,0,'',@LoadDate,@BillStatus)";

                SqlCommand sqlmLoad = new SqlCommand(sSQL, m_DbCon);
                sqlmLoad.Parameters.AddWithValue("@Path", sPath);
                sqlmLoad.Parameters.AddWithValue("@FileName", sFileName ?? "");
                sqlmLoad.Parameters.AddWithValue("@FileList2", buffer);
                sqlmLoad.Parameters.AddWithValue("@UpMan", sUpMan ?? "");
                sqlmLoad.Parameters.AddWithValue("@ROperator", ROperator ?? "");
                // LoadDate is passed as a string, so SQL Server converts it to the column type and
                // a malformed value fails the insert.
                sqlmLoad.Parameters.AddWithValue("@LoadDate", LoadDate ?? "");
                sqlmLoad.Parameters.AddWithValue("@BillStatus", HBillStatus);
                sqlmLoad.ExecuteNonQuery();
                m_DbCon.Close();


            }
            catch (Exception err)
            {
                m_DbCon.Close();
                return false;
            }
            return true;
        }
        #endregion 
  
        //压缩文件sFilePath,保存到sTable和sField中
        public bool LoadUpFile(string sTable, string sFieldName, string sPath, long HInterID, ClsSqlHelper oCn)
        {
            try
            {
                string sReturn = "";

                //写入文件
                byte[] buffer = FileToByteArray(sPath);

                // sTable and sFieldName are placed in the SQL text verbatim, so they must be plain
                // identifiers. HInterID is a number, and the buffer goes to the helper's
                // CreateCommand for @FileList; CreateCommand's result decides the return value.
                string sSQL = "" + "  INSERT INTO " + sTable + "(HInterID," + sFieldName + ") VALUES (" + HInterID.ToString() + ",@FileList)";


                if (!(oCn.CreateCommand(sSQL, buffer, ref sReturn)))
                {
                    return false;
                }
                return true;
            }
            catch (Exception err)
            {
                return false;
            }
        }

        public bool LoadUpFile(string sTable, string sFieldName, string sPath, string HBillNo,string sType, ClsSqlHelper oCn)
        {
            try
            {
                string sReturn="";
                byte[] buffer = FileToByteArray(sPath);

                // The bill number and type are escaped with SqlStr and written as quoted literals;
                // only the file content travels as a parameter.
                string sSQL = "" + "  INSERT INTO " + sTable + "(HBillNo,HBillType," + sFieldName + ") VALUES ('" + SqlStr(HBillNo) + "','"+ SqlStr(sType) +"',@FileList)";

              
                if (!(oCn.CreateCommand(sSQL, buffer, ref sReturn)))
                {
                    return false;
                }
                return true;
            }
            catch (Exception err)
            {
               
                return false;
            }
        }


        /// <summary>
        ///自定义上传附件方法2
        /// </summary>
        /// <param name="sLoadMan"></param>
        /// <returns></returns>
        public bool LoadUpFile3(long FFileSize, string PicName, string PicType, string PicPath,string LoadDate,string Remark,int  ParentID,string sLoadMan)
        {
            SqlConnection m_DbCon = new SqlConnection(_sqlConnection);
            try
            {

                m_DbCon.Open();

                byte[] buffer = FileToByteArray(PicPath);

                // Inserts into oa_picturebill, writing zeros or empty strings into the
                // YF_Cmpolder*, BbNumber and BbID columns. WriteFile3 and DeleteFile3 later
                // address these rows by YF_PictureID.
                string sSQL = "" + "  INSERT INTO  oa_picturebill (FFileSize,PicName,PicType,PicPath,LoadDate,Remark,YF_CmpolderMainID,YF_CmpolderSubID,YF_CmpolderType,ParentID,BbNumber,FFile,BbID,LoadMan) VALUES ("
                    + FFileSize.ToString() + ",@PicName,@PicType,@PicPath,@LoadDate,@Remark,0,0,'',"+ ParentID.ToString()+",'',@FileList,0,@LoadMan)";
                SqlCommand sqlmLoad = new SqlCommand(sSQL, m_DbCon);
                sqlmLoad.Parameters.AddWithValue("@PicName", PicName ?? "");
                sqlmLoad.Parameters.AddWithValue("@PicType", PicType ?? "");
                sqlmLoad.Parameters.AddWithValue("@PicPath", PicPath);
                sqlmLoad.Parameters.AddWithValue("@LoadDate", LoadDate ?? "");
                sqlmLoad.Parameters.AddWithValue("@Remark", Remark ?? "");
                sqlmLoad.Parameters.AddWithValue("@FileList", buffer);
                sqlmLoad.Parameters.AddWithValue("@LoadMan", sLoadMan ?? "");
                sqlmLoad.ExecuteNonQuery();
                m_DbCon.Close();
            }
            catch (Exception err)
            {
                m_DbCon.Close();
                return false;
            }
            return true;
        }



        //把文件读成字节数组
        public byte[] FileToByteArray(string FilePath)
        {
            // Loads the whole file into memory in one buffer sized to the file length.
            FileStream fs = new FileInfo(FilePath).OpenRead();
            byte[] buffer = new byte[fs.Length];
            // A file longer than Int32.MaxValue bytes makes Convert.ToInt32 throw
            // OverflowException. Every upload caller catches the exception and returns false.
            fs.Read(buffer, 0, Convert.ToInt32(fs.Length));
            fs.Close();
            fs = null;
            return buffer;
        }
       
        //读取附件,并保存到sFileName中
        public bool WriteFile(string sFieldName, string sFileName, long HInterID, ClsSqlHelper oCn)
        {
            //读入二进制文件
            string sReturn = "";

            // Selects only FFile by FItemID, so sFieldName must be "FFile". Any other name makes
            // the reader's indexer throw, and this method has no try block, so the exception
            // reaches the caller.
            SqlDataReader oReadr = oCn.RunReader("select FFile from OA_Accessories where FItemID=" + HInterID.ToString(), "OA_Accessories", ref sReturn);
            // A null reader means the helper's query failed; its message in sReturn is not passed
            // back.
            if (oReadr == null)
            {
                return false;

            }
            byte[] fileData = null;
            if (oReadr.Read())
            {
                // The as byte[] cast turns a DBNull column into null, so a NULL value and a
                // missing row both end at the check below and return false.
                fileData = oReadr[sFieldName] as byte[];
            }
            if (fileData == null)
            {
                oReadr.Close();
                return false;
            }

            FileStream obStream;
            FileInfo fl = new FileInfo(sFileName);
            // FileInfo.Create creates the target file or truncates an existing one.
            obStream = fl.Create();
            obStream.Write(fileData, 0, fileData.Length);
            obStream.Close();
            
            oReadr.Close();
            return true;
        }

        //读取附件,并保存到sFileName中
        public bool WriteFile2(string sFieldName, string sFileName, long HInterID, ClsSqlHelper oCn)
        {
            //图纸电子文件,客户下载后标记状态


            //读入二进制文件
            string sReturn = "";

            // Reads Pic from oa_PicBill by ID, so sFieldName must be "Pic".
            SqlDataReader oReadr = oCn.RunReader("select Pic from oa_PicBill where ID=" + HInterID.ToString(), "oa_PicBill", ref sReturn);
            if (oReadr == null)
            {
                return false;

            }
            byte[] fileData = null;
            if (oReadr.Read())
            {
                fileData = oReadr[sFieldName] as byte[];
            }
            if (fileData == null)
            {
                oReadr.Close();
                return false;
            }

            FileStream obStream;
            FileInfo fl = new FileInfo(sFileName);
            obStream = fl.Create();
            obStream.Write(fileData, 0, fileData.Length);
            obStream.Close();
            oReadr.Close();
            // The status is set to 1 only after the file has been written, so a failed download
            // leaves the row unmarked; the update's message goes into the shared
            // ClsPub.sExeReturnInfo.
            oCn.RunProc("Update  oa_PicBill set HBillStatus= 1 Where ID =" + HInterID.ToString(), ref ClsPub.sExeReturnInfo);
            return true;
        }


        //读取附件,并保存到sFileName中
        public bool WriteFile(string sSQL, string sFieldName, string sFileName, long HInterID, ClsSqlHelper oCn)
        {
            //读入二进制文件
            string sReturn = "";

            // Reads HFile from Xt_Accessories by HInterID, so sFieldName must be "HFile", which is
            // what CompressBackFile passes.
            SqlDataReader oReadr = oCn.RunReader("select HFile from Xt_Accessories where HInterID=" + HInterID.ToString(), "Xt_Accessories", ref sReturn);
            if (oReadr == null)
            {
                return false;

            }
            byte[] fileData = null;
            if (oReadr.Read())
            {
                fileData = oReadr[sFieldName] as byte[];
            }
            if (fileData == null)
            {
                oReadr.Close();
                return false;
            }

            FileStream obStream;
            FileInfo fl = new FileInfo(sFileName);
            obStream = fl.Create();
            obStream.Write(fileData, 0, fileData.Length);
            obStream.Close();
           
            oReadr.Close();
            return true;
        }


        public bool WriteFile3(string sFieldName, string sFileName, long YF_PictureID, ClsSqlHelper oCn)
        {
            //读入二进制文件
            string sReturn = "";
            // Counterpart of LoadUpFile3; reads FFile from oa_picturebill by YF_PictureID, so
            // sFieldName must be "FFile".
            SqlDataReader oReadr = oCn.RunReader("select FFile from oa_picturebill where YF_PictureID=" + YF_PictureID.ToString(), "oa_picturebill", ref sReturn);
            if (oReadr == null)
                return false;

            byte[] fileData = null;
            if (oReadr.Read())
            {
                fileData = oReadr[sFieldName] as byte[];
            }
            if (fileData == null)
            {
                oReadr.Close();
                return false;
            }
            FileStream obStream;
            FileInfo fl = new FileInfo(sFileName);
            obStream = fl.Create();
            obStream.Write(fileData, 0, fileData.Length);
            obStream.Close();

            oReadr.Close();
            return true;
        }

        public bool WriteFile(string sSQL, string sFieldName, string sFileName, string HBillNo, string sType, ClsSqlHelper oCn)
        {
            //读入二进制文件
            string sReturn = "";

            // Orders the rows by HItemID descending and reads only the first, so when a bill has
            // several attachments, the newest one is written to sFileName.
            SqlDataReader oReadr = oCn.RunReader("select HFile from Xt_Accessories where HBillNo='" + SqlStr(HBillNo) + "' and HBillType='" + SqlStr(sType) + "' order by HItemID desc", "Xt_Accessories", ref sReturn);
            if (oReadr == null)
            {
                return false;

            }
            byte[] fileData = null;
            if (oReadr.Read())
            {
                fileData = oReadr[sFieldName] as byte[];
            }
            if (fileData == null)
            {
                oReadr.Close();
                return false;
            }

            FileStream obStream;
            FileInfo fl = new FileInfo(sFileName);
            obStream = fl.Create();
            obStream.Write(fileData, 0, fileData.Length);
            obStream.Close();


            oReadr.Close();
            return true;
        }
        /// <summary>
        /// 删除单据附件
        /// </summary>
        /// <param name="lngBillKey"></param>
        /// <returns></returns>
        public bool DeleteFile(long lngBillKey, ref string sReturn, ClsSqlHelper oCn)
        {
            try
            {
                //删除附件
                oCn.BeginTran();
              
                // If RunProc throws, the catch puts the exception text in sReturn and calls
                // RollBack.
                oCn.RunProc("Delete From OA_Accessories where FItemID=" + lngBillKey.ToString());
              
                sReturn = "删除附件成功！";
                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message; oCn.RollBack();
                return false;
            }
        }

        public bool DeleteFile3(long lngBillKey, ref string sReturn, ClsSqlHelper oCn)
        {
            try
            {
                //删除附件
                oCn.BeginTran();

                // Removes the oa_picturebill rows that LoadUpFile3 created and WriteFile3 reads.
                oCn.RunProc("Delete From oa_picturebill where YF_PictureID=" + lngBillKey.ToString());

                sReturn = "删除附件成功！";
                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message; oCn.RollBack();
                return false;
            }
        }
        /// <summary>
        /// 删除单据附件
        /// </summary>
        /// <param name="lngBillKey"></param>
        /// <returns></returns>
        public bool DeleteBill(long lngBillKey, ref string sReturn, ClsSqlHelper oCn)
        {
            try
            {
                //删除附件
                oCn.BeginTran();
                //删除附件列表
                oCn.RunProc("Delete From Xt_Accessories where HInterID=" + lngBillKey.ToString());
                // Both deletes share one transaction on oCn, so if either throws, RollBack runs
                // for both.
                oCn.RunProc("Delete From Xt_FileList where HInterID=" + lngBillKey.ToString());
                sReturn = "删除附件成功！";
                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message; oCn.RollBack();
                return false;
            }
        }
        /// <summary>
        /// 新增单据附件
        /// </summary>
        /// <returns></returns>
        public bool AddBill(ref string sReturn, ClsSqlHelper oCn)
        {
            try
            {
                // The ID is allocated before BeginTran, outside the transaction opened on oCn, and
                // it is stored in HInterID even if the insert later fails.
                HInterID = ClsPub.CreateBillID(MvarItemKey, ref ClsPub.sExeReturnInfo);
                oCn.BeginTran();

                // The HMaker and HMakeDate fields are not used: the current user
                // ClsPub.CurUserName and the server date are written instead. The string fields
                // are escaped with SqlStr, and HFileSize is concatenated as a number.
                oCn.RunProc("Insert Into Xt_FileList   (HInterID,HFileSize,HFileType,HPath,HFileName,HMaker,HMakeDate,HRemark,HBillNo,HBillType)  values("
                    + HInterID.ToString() + "," + HFileSize.ToString() + ",'" + SqlStr(HFileType) + "','" + SqlStr(HPath) + "','" + SqlStr(HFileName) + "','" + SqlStr(ClsPub.CurUserName)
                            + "','" + ClsPub.GetServerDate() + "','" + SqlStr(HRemark) +  "','"+ SqlStr(HBillNo) + "','" + SqlStr(HBillType) + "') ");



                sReturn = "保存附件成功！";
                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message; oCn.RollBack();
                return false;
            }
        }
        /// <summary>
        /// 显示单据附件
        /// </summary>
        /// <param name="lngBillKey"></param>
        /// <returns></returns>
        public bool ShowBill(long lngBillKey, ref string sReturn, ClsSqlHelper oCn)
        {
            try
            {
                // Only HInterID and HFileName are copied from the row; the other public fields
                // keep their previous values.
                DataSet dsADC = oCn.RunProcReturn("Select * from Xt_FileList Where HInterID=" + lngBillKey.ToString(), "Xt_FileList");

                // An empty result returns false with the not-found message in sReturn.
                if (dsADC.Tables[0].Rows.Count == 0)
                {
                    sReturn = "附件未找到！";
                    return false;
                }
                //附件属性挂接

                HInterID = ClsPub.isLong(dsADC.Tables[0].Rows[0]["HInterID"].ToString());
                HFileName = ClsPub.isStrNull(dsADC.Tables[0].Rows[0]["HFileName"].ToString());

                sReturn = "显示附件成功！";
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message; 
                return false;
            }
        }

        public bool ShowBill(string sBillNo, string sType, ref string sReturn, ClsSqlHelper oCn)
        {
            try
            {
                // Takes the newest row for the bill number and type by HItemID and sets HBillNo
                // and HFileName; HInterID is left as it was.
                DataSet dsADC = oCn.RunProcReturn("Select top 1 * from Xt_FileList Where HBillNo='" + SqlStr(sBillNo) + "'  and HBillType='" + SqlStr(sType) + "'  order by HItemID desc", "Xt_FileList");

                if (dsADC.Tables[0].Rows.Count == 0)
                {
                    sReturn = "附件未找到！";
                    return false;
                }
                HBillNo = ClsPub.isStrNull(dsADC.Tables[0].Rows[0]["HBillNo"].ToString());
                HFileName = ClsPub.isStrNull(dsADC.Tables[0].Rows[0]["HFileName"].ToString());

                sReturn = "显示附件成功！";
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message; 
                return false;
            }
        }

    }
}
