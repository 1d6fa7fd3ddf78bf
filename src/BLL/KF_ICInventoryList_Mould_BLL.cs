/*
 * Shows rows of the h_v_KF_ICInventoryList_Mould view in a grid, filtered by the node picked in a
 * tree on the left, with a totals grid underneath. The tree is built one level at a time from
 * either h_v_IF_Mould or h_v_IF_MouldStock, depending on which of the two toolbar toggles wl and
 * ck is checked. Clicking a node loads its children and calls Display, which builds a query from
 * the node's code or from the condition dialog's SQL, binds the result and refreshes the totals.
 * When the form is used as a picker, the return button checks that the selected rows agree on the
 * sPrimaryCol column and then hides the form with an OK result.
 */
namespace BLL
{
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using Model;
using Pub_Class;
using SQLHelper;
using DAL;

    public class KF_ICInventoryList_Mould_BLL : System.Windows.Forms.Form
    { 
        #region 变量定义

        /// <summary>
        /// Also used as the table name of the returned DataSet and handed to the condition dialog.
        /// Display writes the same view name into its SQL text, so both must change together.
        /// </summary>
        const string ViewName = "h_v_KF_ICInventoryList_Mould";//单据视图名
        const string ModName = "模具仓位资料";
        /// <summary>
        /// Created in Load, before the timer's first Display reads its SqlStr. It is replaced on
        /// each query and its SqlStr is cleared on a tree click.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;//查询条件
        public Pub_Class.ClsPub.Enum_InputModeGroup InputMode;//窗体使用模式
        public long HItemID;
        public long HItemGroupID;
        private int HItemIDCol = 0;//商品ID所在列
        private int HNumberCol = 0;//商品编码所在列
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        SQLHelper.ClsCNK3 oCnK3 = new SQLHelper.ClsCNK3();
        ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// Starts as an unnamed node, so Display treats it as "no tree filter". LoadTree resets it
        /// in the same way.
        /// </summary>
        TreeNode CurNode = new TreeNode();
        ClsPub oPub = new ClsPub();
        /// <summary>
        /// Separates code and name in node text, for example "01.02~name". Display splits on it and
        /// keeps the code part.
        /// </summary>
        char spChar = System.Convert.ToChar("~");
        #endregion
        public KF_ICInventoryList_Mould_BLL()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Makes the two toggles mutually exclusive, then rebuilds the tree from the other table
        /// and refreshes the list.
        /// </summary>
        private void ck_Click(object sender, EventArgs e)
        {
            ck.Checked = true; wl.Checked = false;
            LoadTree();
            Display();
        }
        private void wl_Click(object sender, EventArgs e)
        {
            ck.Checked = false; wl.Checked = true;
            LoadTree();
            Display();
        }
        private void KF_ICInventory_Load(object sender, EventArgs e)
        {
            lblCaption.Text = ModName;
            this.Text = ModName;
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            LoadTree();
            initGrid();
            InputMode = Pub_Class.ClsPub.Enum_InputModeGroup.Browse;//显示
        }       
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void xs_Click(object sender, EventArgs e)
        {
            Display();
        }
        /// <summary>
        /// A fresh dialog is built each time, with Tag set to an empty string. Only a Tag of "OK"
        /// set by the dialog triggers a refresh, so cancelling leaves the grid unchanged.
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            frmCondition.Dispose();
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = this.Name;
            frmCondition.ShowDialog();     
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }
        /// <summary>
        /// The column index comes from Xt_BaseBillFun. AllowBack treats a result of 0 as "no check
        /// needed".
        /// </summary>
        public int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol,grdMain);
        }
        /// <summary>
        /// Children are fetched on the first click on a node that has none; a node that already has
        /// children is not reloaded. Clearing SqlStr makes the tree selection replace any earlier
        /// condition query.
        /// </summary>
        private void tv_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            CurNode = e.Node;
            if (CurNode != null)
            {
                if (CurNode.Nodes.Count == 0)
                {
                    LoadAllNodes(CurNode);
                }
                frmCondition.SqlStr = "";
                Display();
            }
        }
        private bool AllowRow()
        {
            if (grdMain.CurrentRow.Index >= 0 && grdMain.CurrentRow.Index <= grdMain.RowCount - 1)
                return true;
            return false;
        }
        private void bclk_Click(object sender, EventArgs e)
        {
            Pub_Class.ClsPub.SaveGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        /// <summary>
        /// Fires once: it switches itself off and runs the first Display after the form has loaded.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Display();
        }
        private void initGrid()
        {
            Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
        }
        /// <summary>
        /// Precedence order: the condition dialog's SQL first, then the selected tree node, then
        /// the unfiltered top 1000 rows.
        /// </summary>
        private void Display()
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            DataSet ds;
            string sSql = "";
            string sFill = "";
            string sCurGYID = "";
            if (CurNode.Name.Trim().Length == 0)
            {
                sCurGYID = "";
            }
            else
            {
                // Example: node text "01.02~Press" gives "01.02". A root node's text, such as
                // "模具资料", has no separator, so the whole text is kept and matched below as "show
                // all".
                string[] sArray = CurNode.Text.Split(spChar);
                sCurGYID = sArray[0];
            }
            if (frmCondition.SqlStr.Trim().Length == 0)
            {
                if (sCurGYID == "" || sCurGYID == "模具资料" || sCurGYID == "仓位资料")
                {
                    sSql = "Select top 1000 * from h_v_KF_ICInventoryList_Mould where 1=1 " + sFill + " order by 模具仓位资料代码";
                }
                else
                {
                    // In ck mode the code is compared with no wildcard. In wl mode it becomes
                    // "01.02.%", which matches codes that start with "01.02." and so rows under
                    // that node.
                    if (wl.Checked == false)
                    {
                        sSql = "Select top 1000 * from h_v_KF_ICInventoryList_Mould where 模具仓位代码 like '" +
                                    sCurGYID.Replace("'", "''") + "' " + sFill + " order by 模具仓位资料代码";
                    }
                    else
                    {
                        sSql = "Select top 1000 * from h_v_KF_ICInventoryList_Mould where 模具代码 like '" +
                                    sCurGYID.Replace("'", "''") + ".%' " + sFill + " order by 模具仓位资料代码";
                    }
                }
            }
            else
            {
                // The dialog's SQL is used as given and an ORDER BY clause is appended, so it must
                // not end with its own ORDER BY.
                sSql = frmCondition.SqlStr + " " + sFill + " order by 模具仓位资料代码";
            }
            ds = oCn.RunProcReturn(sSql, ViewName);

            // On a null result the grid keeps its previous data and the message adds the last
            // execution info.
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！"
                     + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }
            int count_i = 0;
            // Clears the frozen state of every current column before the new source is bound;
            // DisplayGrid and GetGridView then apply the saved layout.
            for (count_i = 0; count_i < grdMain.ColumnCount; count_i++)
            {
                grdMain.Columns[count_i].Frozen = false;
            }
            grdMain.DataSource = ds.Tables[0].DefaultView;
            string sTotalStr = "";
            // GetTotalCols returns a comma-separated list of columns, which the totals grid uses
            // to decide what to sum.
            sTotalStr = ClsPub_BLL.GetTotalCols(ds);
            string[] sTotalCol = sTotalStr.Split(System.Convert.ToChar(","));
            oSumGrid.BuildTotalCols(sTotalCol);
            Xt_BaseBillFun.DisplayGrid(grdMain,this.Name ,"是", 0);
            Pub_Class.ClsPub.GetGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
            Total();
        }
        /// <summary>
        /// Node names are "T" plus an item ID, and Substring(1) strips the "T" to get the parent
        /// ID. For example, "T25" queries HParentID=25 and the root "T0" queries HParentID=0.
        /// Existing children are cleared first so a reload does not duplicate them, and only rows
        /// with HStopflag=0 are shown. If the query fails, a message box is shown and the node
        /// keeps whatever children were added before the failure.
        /// </summary>
        private void LoadAllNodes(TreeNode sNode)
        {
            string tablename;
            if (wl.Checked)
                tablename = "h_v_IF_Mould";
            else
                tablename = "h_v_IF_MouldStock";
            if (sNode != null)
            {
                try
                {
                    sNode.Nodes.Clear();
                    System.Data.DataSet ds = oCn.RunProcReturn("select hitemid,hnumber,hname from " + tablename + "  where HStopflag=0 and HParentID=" + sNode.Name.Trim().Substring(1, sNode.Name.Trim().Length - 1) + " order by HNumber ", tablename);
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        TreeNode oNewNode = sNode.Nodes.Add("T" + ds.Tables[0].Rows[i]["HItemID"].ToString(), ds.Tables[0].Rows[i]["HNumber"].ToString() + spChar + ds.Tables[0].Rows[i]["HName"].ToString(), 0, 1);
                    }
                    sNode.Expand();
                }
                catch (Exception e)
                {
                    MessageBox.Show("加载子项目失败！" + e.Message, "提示");
                }
            }
        }
        /// <summary>
        /// The root's caption depends on the toggle, and its name "T0" makes LoadAllNodes fetch
        /// top-level items. CurNode is reset so the next Display is not filtered by a node from the
        /// old tree.
        /// </summary>
        private void LoadTree()
        {
            string strName;
            if (wl.Checked)
            {
                strName = "模具资料";
            }
            else
            {
                strName = "仓位资料";
            }
            try
            {
                tv.Nodes.Clear();
                CurNode = new TreeNode();
                tv.ImageList = imageList1;
                TreeNode oNode = tv.Nodes.Add("T0", strName, 0, 1);
                LoadAllNodes(oNode);
            }
            catch (Exception e)
            {
                MessageBox.Show("加载树型失败！" + e.Message, "提示");
            }
        }
        /// <summary>
        /// Runs only when the grid has rows and columns. It is also called after column resizes and
        /// mouse-ups so the totals grid stays in line with grdMain.
        /// </summary>
        private void Total()
        {
            if ((grdMain.Rows.Count > 0) && (grdMain.ColumnCount > 0))
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }
        private void fh_Click(object sender, EventArgs e)
        {
            Sub_DataBack();
        }
        /// <summary>
        /// The first non-empty value among the selected rows becomes the reference, and any later
        /// different value returns false. For example, rows A, A, B return false. A leading empty
        /// value does not fix the reference: for rows "", A, the reference becomes A. An empty
        /// sPrimaryCol, or a column index of 0, always allows the return.
        /// </summary>
        private bool AllowBack()
        {
            string eBillNO = "";
            if (sPrimaryCol.Trim() != "")
            {
                int iBillCol;
                iBillCol = Fun_GetCol(sPrimaryCol);
                if (iBillCol == 0)
                {
                    return true;
                }
                for (int count_i = 0; count_i < grdMain.SelectedRows.Count; count_i++)
                {
                    if (eBillNO == "")
                    {
                        eBillNO = ClsPub.isStrNull(grdMain.Rows[grdMain.SelectedRows[count_i].Index].Cells[iBillCol].Value);
                    }
                    if (eBillNO != ClsPub.isStrNull(grdMain.Rows[grdMain.SelectedRows[count_i].Index].Cells[iBillCol].Value))
                        return false;
                }
            }
            else
            {
                return true;
            }
            return true;
        }
        /// <summary>
        /// The form is hidden rather than closed, so the caller can still read the public grdMain,
        /// OKTag and the selection after the dialog ends.
        /// </summary>
        private void Sub_DataBack()
        {
            if (!AllowBack())
            {
                MessageBox.Show("不允许选择不同的" + sPrimaryCol + "！", "提示");
                return;
            }
            OKTag = ClsPub.Enum_OKTag.OK;
            this.DialogResult = DialogResult.OK;
            this.Visible = false;
        }
        #region 窗体代码

        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Frees the designer container, which owns imageList1 and timer1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KF_ICInventoryList_Mould_BLL));
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("项目");
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.wl = new System.Windows.Forms.ToolStripButton();
            this.ck = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cx = new System.Windows.Forms.ToolStripButton();
            this.xs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.fh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tv = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.stTab = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.ToolBar.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.stTab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolBar
            // 
            this.ToolBar.AutoSize = false;
            this.ToolBar.BackColor = System.Drawing.SystemColors.Control;
            this.ToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolBar.BackgroundImage")));
            this.ToolBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolBar.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.yl,
            this.toolStripSeparator6,
            this.wl,
            this.ck,
            this.toolStripSeparator2,
            this.cx,
            this.xs,
            this.toolStripSeparator3,
            this.toolStripSeparator8,
            this.mrlk,
            this.toolStripSeparator7,
            this.bclk,
            this.toolStripSeparator9,
            this.fh,
            this.toolStripSeparator1,
            this.tc,
            this.toolStripSeparator5});
            this.ToolBar.Location = new System.Drawing.Point(0, 0);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Padding = new System.Windows.Forms.Padding(0);
            this.ToolBar.Size = new System.Drawing.Size(877, 50);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 13;
            this.ToolBar.Text = "toolStrip1";
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new System.Drawing.Size(35, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            // 
            // wl
            // 
            this.wl.AutoSize = false;
            this.wl.Checked = true;
            this.wl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.wl.Image = ((System.Drawing.Image)(resources.GetObject("wl.Image")));
            this.wl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.wl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.wl.ImageTransparentColor = System.Drawing.Color.White;
            this.wl.Name = "wl";
            this.wl.Size = new System.Drawing.Size(35, 47);
            this.wl.Text = "物料";
            this.wl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.wl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.wl.Click += new System.EventHandler(this.wl_Click);
            // 
            // ck
            // 
            this.ck.AutoSize = false;
            this.ck.Image = ((System.Drawing.Image)(resources.GetObject("ck.Image")));
            this.ck.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ck.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ck.ImageTransparentColor = System.Drawing.Color.White;
            this.ck.Name = "ck";
            this.ck.Size = new System.Drawing.Size(35, 47);
            this.ck.Text = "仓库";
            this.ck.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ck.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ck.Click += new System.EventHandler(this.ck_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            // 
            // cx
            // 
            this.cx.AutoSize = false;
            this.cx.Image = ((System.Drawing.Image)(resources.GetObject("cx.Image")));
            this.cx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cx.ImageTransparentColor = System.Drawing.Color.White;
            this.cx.Name = "cx";
            this.cx.Size = new System.Drawing.Size(35, 47);
            this.cx.Text = "查询";
            this.cx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cx.Click += new System.EventHandler(this.cx_Click);
            // 
            // xs
            // 
            this.xs.AutoSize = false;
            this.xs.Image = ((System.Drawing.Image)(resources.GetObject("xs.Image")));
            this.xs.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.xs.Name = "xs";
            this.xs.Size = new System.Drawing.Size(35, 47);
            this.xs.Text = "刷新";
            this.xs.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xs.Click += new System.EventHandler(this.xs_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
            // 
            // fh
            // 
            this.fh.AccessibleDescription = "C";
            this.fh.AutoSize = false;
            this.fh.Image = ((System.Drawing.Image)(resources.GetObject("fh.Image")));
            this.fh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fh.ImageTransparentColor = System.Drawing.Color.White;
            this.fh.Name = "fh";
            this.fh.Size = new System.Drawing.Size(33, 42);
            this.fh.Text = "返回";
            this.fh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fh.Click += new System.EventHandler(this.fh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = "C";
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(35, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "文件夹.bmp");
            this.imageList1.Images.SetKeyName(1, "文件夹2.bmp");
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 50);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tv);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.stTab);
            this.splitContainer1.Size = new System.Drawing.Size(877, 495);
            this.splitContainer1.SplitterDistance = 138;
            this.splitContainer1.TabIndex = 16;
            // 
            // tv
            // 
            this.tv.BackColor = System.Drawing.Color.White;
            this.tv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv.ForeColor = System.Drawing.Color.Black;
            this.tv.ImageIndex = 0;
            this.tv.ImageList = this.imageList1;
            this.tv.Indent = 18;
            this.tv.ItemHeight = 18;
            this.tv.LineColor = System.Drawing.Color.Navy;
            this.tv.Location = new System.Drawing.Point(0, 20);
            this.tv.Name = "tv";
            treeNode3.ForeColor = System.Drawing.Color.Black;
            treeNode3.Name = "tjbb";
            treeNode3.NodeFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            treeNode3.StateImageKey = "文件夹1.ico";
            treeNode3.Text = "项目";
            this.tv.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode3});
            this.tv.SelectedImageIndex = 1;
            this.tv.Size = new System.Drawing.Size(138, 475);
            this.tv.TabIndex = 16;
            this.tv.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseClick);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.lblCaption);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(138, 20);
            this.panel1.TabIndex = 15;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new System.Drawing.Point(0, 3);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(29, 12);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "资料";
            // 
            // stTab
            // 
            this.stTab.Controls.Add(this.tabPage1);
            this.stTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stTab.Location = new System.Drawing.Point(0, 0);
            this.stTab.Name = "stTab";
            this.stTab.SelectedIndex = 0;
            this.stTab.Size = new System.Drawing.Size(735, 495);
            this.stTab.TabIndex = 15;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage1.Controls.Add(this.grdMain);
            this.tabPage1.Controls.Add(this.grdSum);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(727, 469);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "列表视图";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.Color.White;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.Location = new System.Drawing.Point(3, 3);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(719, 442);
            this.grdMain.TabIndex = 20;
            this.grdMain.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdMain_CellMouseUp);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(3, 445);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(719, 19);
            this.grdSum.TabIndex = 66;
            // 
            // KF_ICInventoryList_Mould
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(877, 545);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.ToolBar);
            this.Name = "KF_ICInventoryList_Mould_BLL_K3";
            this.Text = "资料";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.KF_ICInventory_Load);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.stTab.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Set by the caller. When it is empty, AllowBack skips the same-value check.
        /// </summary>
        public string sPrimaryCol = "";
        /// <summary>
        /// Set to OK only in Sub_DataBack.
        /// </summary>
        public Pub_Class.ClsPub.Enum_OKTag OKTag;
        private ToolStripButton yl;
        private ToolStripButton tc;
        private ToolStrip ToolBar;
        private ImageList imageList1;
        private Timer timer1;
        private SplitContainer splitContainer1;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator5;
        private TreeView tv;
        private Panel panel1;
        private Label lblCaption;
        private TabControl stTab;
        private TabPage tabPage1;
        private ToolStripSeparator toolStripSeparator6;
        /// <summary>
        /// Checked in the designer, so the first tree is built from h_v_IF_Mould under the root
        /// "模具资料".
        /// </summary>
        private ToolStripButton wl;
        private ToolStripButton ck;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton cx;
        private ToolStripButton xs;
        private DataGridView grdSum;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton fh;
        private ToolStripSeparator toolStripSeparator1;
        public DataGridView grdMain;


    }
}
