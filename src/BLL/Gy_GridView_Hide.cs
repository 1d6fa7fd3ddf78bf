/*
 * Lets the user pick, for each column of a DataGridView passed in by the caller, whether it is
 * hidden and how it is aligned, and then stores those choices. On load, initGrid adds an alignment
 * combo column, and the timer, enabled at design time, fires once to call Display. Display builds
 * one row per eligible column of oGrd and overlays the settings already stored under KeyItem.
 * Saving (fh) runs DataBack, which encodes every row as "index|flag|align" joined by commas and
 * writes it to an ini file. If that write succeeds, DataBack also replaces the user's row in
 * Xt_grdAlignment. The column positions HSnoCol, HBoolCol and HDuiQiCol tie these steps together,
 * so they must match grdMain's column order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms ;
using System.Data.SqlClient ;
using System.ComponentModel;
using Pub_Class;
using SQLHelper;
namespace BLL
{
    public partial class Gy_GridView_Hide : System.Windows.Forms.Form
    {
        /// <summary>
        /// Column positions in grdMain: 0-2 are the designer columns, and 3 is the alignment combo
        /// column that initGrid appends.
        /// </summary>
        private int HSnoCol = 0;
        private int HCellNameCol = 1;
        private int HBoolCol = 2;
        /// <summary>
        /// This column only exists after initGrid has run, so Display must not run before the
        /// form's Load handler.
        /// </summary>
        private int HDuiQiCol = 3;
        private int HDecimalCol = 4;
        private int HEditCol = 5;
        private SQLHelper.ClsCN oCn=new ClsCN ();  
        private const string  ViewName=" " ;
        private const string  ModName="网格设置";
        public ClsPub.Enum_InputMode InputMode ;         
        public long HItemID;
        public string  sCondition;
        public ClsPub.Enum_OKTag OKTag ;
        /// <summary>
        /// The caller must assign oGrd and KeyItem before showing the form. Display reads oGrd's
        /// columns, and both Display and DataBack use KeyItem as the storage key.
        /// </summary>
        public DataGridView oGrd;
        public string KeyItem;
       
        public Gy_GridView_Hide()
        {
            InitializeComponent();
           

        }

        private void Gy_GridView_Hide_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Persists the layout of grdMain itself, not of oGrd, under this form's Name.
            Pub_Class.ClsPub.SaveGridView(grdMain, this.Name,Pub_Class.ClsPub.AppPath);          
        }

        private void Gy_GridView_Hide_Load(object sender, EventArgs e)
        {
            // initGrid runs before the timer-driven Display, which relies on the combo column it
            // adds.
            this.initGrid();
             InputMode = ClsPub.Enum_InputMode.ViewMode;
             RefreshTool();
            
        }

        #region   公共函数

        private bool AllowSave()         
       {        
                 return true ;
       }     

        private void AddNew()
       {
             InputMode =ClsPub.Enum_InputMode.AddNewMode;
                Init();
       }
        private void tc_Click(object sender, EventArgs e)
        {
                    this.Close();             
        }

        private void xs_Click(object sender, EventArgs e)
        {
            Display();
        }

        private  void cx_Click(object sender, EventArgs e)
        {
            Display();
        }
        #region 共用函数

        /// <summary>
        /// Compares headers case-insensitively after trimming. When nothing matches it returns 0,
        /// which cannot be told apart from a match on the first column.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            for (int i = 0; i < grdMain.ColumnCount; i++)
            {
                if (ClsPub.isStrNull(grdMain.Columns[i].HeaderText).ToUpper().Trim() == sCol.Trim().ToUpper())
                {
                    return i;
                }
            }
            return 0;          
        }
       #endregion
        #region 界面控制（按钮）
        /// <summary>
        /// In view mode the grid and the select-all/clear buttons are enabled. In any other mode
        /// they are disabled and only exit stays usable.
        /// </summary>
        void RefreshTool() 
        {
             if (this.InputMode ==  ClsPub.Enum_InputMode.ViewMode)
             {
                 stTab.SelectedIndex = 0;
                 stTab.TabPages.Remove(this.tabPage1);//若不先移除页面，则调用showdialog后无过渡窗口
                 stTab.TabPages.Add(tabPage1);
                 grdMain.Enabled = true  ;
                 tc.Enabled = true  ; 
                 xz.Enabled = true  ;
                 sc.Enabled = true  ;
             }                           
             else
             {
                 stTab.SelectedIndex = 1;
                 stTab.TabPages.Remove(this.tabPage1);//若不先移除页面，则调用showdialog后无过渡窗口
                 stTab.TabPages[0].Hide();
                 grdMain.Enabled = false   ;            
                 tc.Enabled = true ;              
                 xz.Enabled = false   ;
                 sc.Enabled = false   ;                
             }          
        }
        #endregion
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.InputMode = ClsPub.Enum_InputMode .ViewMode ;
            RefreshTool();
        }
        #endregion
        private void sc_Click(object sender, EventArgs e)
        {
            // Clears only rows that are visible, whereas xz checks every row.
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                if (grdMain.Rows[i].Visible == true)
                {
                    grdMain.Rows[i].Cells[HBoolCol].Value = false ;
                }
            }
            
        }

        private void xz_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                grdMain.Rows[i].Cells[HBoolCol].Value = true;
            }
        }

        /// <summary>
        /// Does nothing without a current row. Otherwise it switches to ModifyMode, and Init then
        /// resets HItemID and refreshes the toolbar again.
        /// </summary>
        private void Modify()
        {                        
        if (AllowRow())
         {
              InputMode = ClsPub.Enum_InputMode.ModifyMode;
              RefreshTool();
              Init();
         }
        }

        private void xg_Click(object sender, EventArgs e)
        {
        }

        private bool AllowRow()
        {
            if (grdMain.CurrentRow != null)
                 return true;  
            else
                 return false;                                 
        }
       
        private bool Init()
        {           
            Sub_Clear();
            RefreshTool();//恢复界面控制
            return true;
         }
        /// <summary>
        /// In add or modify mode this reloads the rows from stored settings. It writes nothing and
        /// always returns true.
        /// </summary>
        private bool Save()
        {
               if (this.InputMode ==ClsPub .Enum_InputMode.AddNewMode )
               {                                                                                                                                              
                   Display();
               }
               if (this.InputMode == ClsPub.Enum_InputMode.ModifyMode)
               {                                                                                                                                               
                       Display();
               }               
                return true;
        }
        #region 界面操作函数
        
                #region   使用列
        private void bclk_Click(object sender, EventArgs e)
        {
            Pub_Class.ClsPub.SaveGridView(grdMain, this.Name,Pub_Class.ClsPub.AppPath);            
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores the default widths and saves them at once, so the defaults are what gets
            // loaded next time.
            Pub_Class.ClsPub.DefaultGridView(grdMain);
            Pub_Class.ClsPub.SaveGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);                    
        }
        #endregion 
       #region   自动显示
       private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes this tick run once. By the time it fires, Load has
            // already added the alignment column.
            timer1.Enabled = false;
            Display();
        }
        #endregion
        #region 进入默认焦点
        private void initGrid()
        {
            grdMain.AllowUserToResizeRows = false;
            // Hidden because it holds oGrd's column index, which serves as the key in the stored
            // string rather than as user data.
            grdMain.Columns[HSnoCol].Visible = false;
            // The designer makes the grid read-only. Opening it allows the checkbox and combo
            // cells to be edited, while CellBeginEdit still blocks the name column.
            grdMain.ReadOnly = false;        
            //选择对齐方式列
            DataGridViewComboBoxColumn dgCol = new DataGridViewComboBoxColumn();
            dgCol.HeaderText = "对齐方式";
            dgCol.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            dgCol.Items.Add("左对齐");
            dgCol.Items.Add("居中");
            dgCol.Items.Add("右对齐");
            grdMain.Columns.Add(dgCol);                  
        }
        
        #endregion
        #region sql函数
        private void Display()
        {
            Int32 m = 0;
            Int32 i;      
            char c = System.Convert.ToChar(",");
            char d = System.Convert.ToChar("|");
            
       string s =ClsPub.Fun_GetGridStrByModName(this.KeyItem);
       grdMain.Rows.Clear();//再次显示时重建各行
       for (i = 0; i <= oGrd.ColumnCount - 1; i++)
        {
            // Skips columns with a blank header or a header starting with h or H. Example: headers
            // "名称","HID","数量" yield two rows whose HSnoCol values are 0 and 2, which is why the
            // row keeps oGrd's index rather than its own position.
            if (oGrd.Columns[i].HeaderText.Trim() !="" && oGrd.Columns[i].HeaderText.Substring(0,1).ToLower() !="h" )
            {
            grdMain.RowCount = grdMain.RowCount + 1;
            grdMain.Rows[m].Cells[HSnoCol].Value = i;
            grdMain.Rows[m].Cells[HCellNameCol].Value = oGrd.Columns[i].HeaderText;
            // Each row starts unchecked; stored settings below may overwrite this.
            grdMain.Rows[m].Cells[HBoolCol].Value = 0;
            m = m + 1;
            }
        }     
            // Each comma-separated entry is matched to rows by its first field. Example: "2|1|R"
            // checks the row whose HSnoCol is 2 and sets it to 右对齐. An entry with fewer than three
            // fields leaves the checkbox unchanged and sets left alignment. An unknown letter also
            // falls back to 左对齐.
            if (s !=ClsIni.NotFound)
            {
                string[] sAll = s.Split(c);
                for (i = 0; i <= sAll.Length - 1; i++)
                {
                    for (m = 0; m <= grdMain.RowCount - 1; m++)
                    {
                        string[] sGrid1 = sAll[i].Split(d);                     

                        if (ClsPub.isStrNull(grdMain.Rows[m].Cells[HSnoCol].Value) == sGrid1[0])
                        {
                            if (sGrid1.Length>2)
                            {   
                            if (sGrid1[1] == "1")
                            {
                                grdMain.Rows[m].Cells[HBoolCol].Value  = true;
                            }
                            else
                            {
                                grdMain.Rows[m].Cells[HBoolCol].Value  = false ;
                            }
                            }
                            if (sGrid1.Length > 2)
                            { 
                            if (sGrid1[2] == "L")
                            {
                                grdMain.Rows[m].Cells[HDuiQiCol].Value  = "左对齐";
                            }
                            else if(sGrid1[2] == "R")
                            {
                                grdMain.Rows[m].Cells[HDuiQiCol].Value  = "右对齐";
                            }
                            else if (sGrid1[2] == "M")
                            {
                                grdMain.Rows[m].Cells[HDuiQiCol].Value  = "居中";
                            }
                            else
                            {
                                grdMain.Rows[m].Cells[HDuiQiCol].Value   = "左对齐";
                            }
                            }
                            else
                            {
                                  grdMain.Rows[m].Cells[HDuiQiCol].Value   = "左对齐";
                            }
                        }
                    }
                }

            }
            else
            {
                // With nothing stored, every row is unchecked and left-aligned.
                for (i = 0; i <= grdMain.ColumnCount - 1 ; i++)
                {
                    for (m = 0; m <= grdMain.RowCount - 1; m++)
                    {
                        grdMain.Rows[m].Cells[HBoolCol].Value = false;
                        grdMain.Rows[m].Cells[HDuiQiCol].Value  = "左对齐";
                    }
                }
            }             
          
        }               
       #endregion
       #region 辅助函数
        private void Sub_Clear()
        {
            HItemID = 0;          
        }
        #endregion
        #endregion  
        #region 返回右边
        private void DataBack()
        {       
            string sTemp="";
            // Moving focus off the grid commits a pending checkbox or combo edit before the cells
            // are read.
            this.stTab.Focus ();//回车赋值
         // Builds one entry per row, whether hidden or not. Example: a row with index 2, checked,
         // 居中 becomes "2|" + BoolToString(true) + "|M", and entries are separated by commas.
         for (int i =0; i<=grdMain.RowCount -1 ; i++)
            {
         if (i==0)
         {
             sTemp = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSnoCol].Value) + "|"
                     + ClsPub.BoolToString(ClsPub.isBool (grdMain.Rows[i].Cells[HBoolCol].Value)) + "|"
                     + ChangeStr(ClsPub.isStrNull(grdMain.Rows[i].Cells[HDuiQiCol].Value));
         }
         else
         {
             sTemp = sTemp + "," + ClsPub.isStrNull(grdMain.Rows[i].Cells[HSnoCol].Value) + "|"
                     + ClsPub.BoolToString(ClsPub.isBool(grdMain.Rows[i].Cells[HBoolCol].Value)) + "|"
                     + ChangeStr(ClsPub.isStrNull(grdMain.Rows[i].Cells[HDuiQiCol].Value));                    
         }           
            }
           ClsIni My_Ini = new ClsIni();          
         // The database is touched only if the ini write reports success. Any database exception
         // is swallowed, so the form still closes.
         if (ClsIni.WriteIni("GridHide", KeyItem, sTemp, ClsPub.AppPath + "\\grdWidth.wyini"))
         {

             try
             {
                 ClsCN oCn = new ClsCN();
                 // Delete-then-insert keeps a single row per user and KeyItem. The text-box values
                 // go through ClsPub.isInt before being placed in the statement.
                 oCn.RunProc("Delete from Xt_grdAlignment where HUserName='" + SqlStr(ClsPub.CurUserName) + "' and HModName='" + SqlStr(KeyItem) + "' ");
                 oCn.RunProc("insert into Xt_grdAlignment (HUserName,HModName,HGridString,HFixCols,HFontSize,HHeadTextHeight,HTextHeight,HSortFlag,HSelTotal)  values('"
                 + SqlStr(ClsPub.CurUserName) + "','" + SqlStr(KeyItem) + "','" + SqlStr(sTemp) + "'," + ClsPub.isInt(txtHFixCols.Text) + "," + ClsPub.isInt(txtHFontSize.Text) + ","
                 + ClsPub.isInt(txtHHeadTextHeight.Text) + "," + ClsPub.isInt(txtHTextHeight.Text) + ",'"
                 + SqlStr(cmbHSortFlag.Text) + "','" + SqlStr(cmbHSelTotal.Text) + "')");
             }
             catch (Exception)
             {
             }
         }                
        }

        /// <summary>
        /// Doubles single quotes so values can sit inside quoted SQL literals, e.g. "O'Neil"
        /// becomes "O''Neil". Null becomes an empty string.
        /// </summary>
        private string SqlStr(string s)
        {
            if (s == null)
            {
                return "";
            }
            return s.Replace("'", "''");
        }

        /// <summary>
        /// Maps in both directions: Chinese labels become letters, and letters become labels.
        /// Anything else, including an empty cell, becomes "L". DataBack uses only the
        /// label-to-letter direction.
        /// </summary>
        private string ChangeStr(string s)
        {
            if (s =="左对齐")
            {
                return "L";
            }
            else if(s =="右对齐")
            {
                return "R";
            }
            else if(s =="居中")
            {
                return "M";
            }
            else if (s == "L")
            {
                return "左对齐";
            }
            else if (s == "R")
            {
                return "右对齐";
            }
            else if (s == "M")
            {
                return "居中";
            }
            else
            {
                return "L";
            }
        }

        private void fh_Click(object sender, EventArgs e)
        {           
            // DataBack must run before Close. FormClosing then additionally saves grdMain's
            // layout.
            this.DataBack();
            this.Close();            
        }
        #endregion
        #region 合法性检验

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Keeps the column names copied from oGrd from being edited, since they only label the
            // rows and are not saved.
            if (e.ColumnIndex == HCellNameCol)
            {
                e.Cancel = true;
            }
        }
        #endregion
    }
}
