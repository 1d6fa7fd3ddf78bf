/*
 * Lets the user choose, for each column of another grid (oGrd), whether it is hidden and how it is
 * aligned, and stores those choices in an INI file under section GridHide, keyed by KeyItem. Load
 * runs initGrid, which adds the alignment column. The enabled timer then fires once and calls
 * Display. Display builds one row per eligible column of oGrd and applies any saved settings to
 * it. The save button calls DataBack, which turns the rows back into the same "index|flag|align"
 * text and writes it. The caller must set oGrd and KeyItem before the first tick, because Display
 * reads both directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
namespace BLL
{
    public class Gy_GridView_HideToBase : Form
    {
        /// <summary>
        /// Column indices into grdMain; the first three match the designer columns, while HDuiQiCol
        /// = 3 exists only after initGrid appends the alignment combo column.
        /// </summary>
        private int HSnoCol = 0;//序号列
        private int HCellNameCol = 1;//列名列
        private int HHideCol = 2;//隐藏列
        private int HDuiQiCol = 3;//对齐列
        private int HDecimalCol = 4;//小数列
        public ClsPub.Enum_InputMode InputMode;//定义新增修改模式
        public long HItemID;
        public string sCondition;
        public ClsPub.Enum_OKTag OKTag;
        private const string ViewName = " ";
        private const string ModName = "网格设置";
        /// <summary>
        /// The grid being configured; its column indices become the keys stored in the INI entry.
        /// </summary>
        public DataGridView oGrd;//网格
        /// <summary>
        /// Used as the INI key inside the GridHide section and as the module-name filter in the
        /// parameter query.
        /// </summary>
        public string KeyItem;
        private ClsCN oCn = new ClsCN();

        private System.ComponentModel.IContainer components = null;
        private ToolStripButton xz;
        private ToolStripButton sc;
        private ToolStripButton tc;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStrip ToolBar;
        private ImageList imageList1;
        private Timer timer1;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator5;
        private Panel panel1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton fh;
        private TabControl stTab;
        private TabPage tabPage1;
        private DataGridView grdMain;
        private DataGridViewTextBoxColumn 列序号;
        private DataGridViewTextBoxColumn 列名;
        private DataGridViewCheckBoxColumn 是否隐藏;
        private Panel panel2;
        private TextBox textBox1;
        private Label label1;
        private TextBox textBox2;
        private Label label2;
        private TextBox textBox4;
        private Label label4;
        private TextBox textBox3;
        private Label label3;
        private Label label5;
        private ComboBox cmbHSelTotal;
        private Label lblSortflag;
        private ComboBox cmbHSortFlag;

        public Gy_GridView_HideToBase()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Gy_GridView_HideToBase));
            this.ToolBar = new ToolStrip();
            this.xz = new ToolStripButton();
            this.sc = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.fh = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.mrlk = new ToolStripButton();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.bclk = new ToolStripButton();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.tc = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.imageList1 = new ImageList(this.components);
            this.timer1 = new Timer(this.components);
            this.panel1 = new Panel();
            this.stTab = new TabControl();
            this.tabPage1 = new TabPage();
            this.grdMain = new DataGridView();
            this.列序号 = new DataGridViewTextBoxColumn();
            this.列名 = new DataGridViewTextBoxColumn();
            this.是否隐藏 = new DataGridViewCheckBoxColumn();
            this.panel2 = new Panel();
            this.textBox4 = new TextBox();
            this.label4 = new Label();
            this.textBox3 = new TextBox();
            this.label3 = new Label();
            this.textBox2 = new TextBox();
            this.label2 = new Label();
            this.textBox1 = new TextBox();
            this.label1 = new Label();
            this.cmbHSortFlag = new ComboBox();
            this.lblSortflag = new Label();
            this.label5 = new Label();
            this.cmbHSelTotal = new ComboBox();
            this.ToolBar.SuspendLayout();
            this.panel1.SuspendLayout();
            this.stTab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBar
            // 
            this.ToolBar.AutoSize = false;
            this.ToolBar.BackgroundImage = ((Image)(resources.GetObject("ToolBar.BackgroundImage")));
            this.ToolBar.BackgroundImageLayout = ImageLayout.Stretch;
            this.ToolBar.ImageScalingSize = new Size(22, 22);
            this.ToolBar.Items.AddRange(new ToolStripItem[] {
            this.xz,
            this.sc,
            this.toolStripSeparator1,
            this.fh,
            this.toolStripSeparator3,
            this.toolStripSeparator8,
            this.mrlk,
            this.toolStripSeparator7,
            this.bclk,
            this.toolStripSeparator9,
            this.tc,
            this.toolStripSeparator5});
            this.ToolBar.Location = new Point(0, 0);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Padding = new Padding(0);
            this.ToolBar.Size = new Size(571, 50);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 13;
            this.ToolBar.Text = "toolStrip1";
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.ForeColor = SystemColors.ControlText;
            this.xz.Image = ((Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = ContentAlignment.BottomCenter;
            this.xz.ImageScaling = ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = Color.White;
            this.xz.Name = "xz";
            this.xz.Size = new Size(35, 47);
            this.xz.Text = "全选";
            this.xz.TextAlign = ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.xz.Click += new EventHandler(this.xz_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = ContentAlignment.BottomCenter;
            this.sc.ImageScaling = ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = Color.White;
            this.sc.Name = "sc";
            this.sc.Size = new Size(35, 47);
            this.sc.Text = "全清";
            this.sc.TextAlign = ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = TextImageRelation.ImageAboveText;
            this.sc.Click += new EventHandler(this.sc_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 50);
            // 
            // fh
            // 
            this.fh.AutoSize = false;
            this.fh.Image = ((Image)(resources.GetObject("fh.Image")));
            this.fh.ImageAlign = ContentAlignment.BottomCenter;
            this.fh.ImageScaling = ToolStripItemImageScaling.None;
            this.fh.ImageTransparentColor = Color.Magenta;
            this.fh.Name = "fh";
            this.fh.Size = new Size(35, 47);
            this.fh.Text = "保存";
            this.fh.TextAlign = ContentAlignment.BottomCenter;
            this.fh.TextImageRelation = TextImageRelation.ImageAboveText;
            this.fh.Click += new EventHandler(this.fh_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 50);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = ToolStripItemAlignment.Right;
            this.mrlk.Image = ((Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = TextImageRelation.ImageAboveText;
            this.mrlk.Click += new EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = ToolStripItemAlignment.Right;
            this.bclk.Image = ((Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = TextImageRelation.ImageAboveText;
            this.bclk.Click += new EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = ContentAlignment.BottomCenter;
            this.tc.ImageScaling = ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new Size(35, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tc.Click += new EventHandler(this.tc_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(6, 50);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "文件夹.bmp");
            this.imageList1.Images.SetKeyName(1, "文件夹2.bmp");
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.stTab);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(571, 642);
            this.panel1.TabIndex = 14;
            // 
            // stTab
            // 
            this.stTab.Controls.Add(this.tabPage1);
            this.stTab.Dock = DockStyle.Fill;
            this.stTab.Location = new Point(0, 0);
            this.stTab.Name = "stTab";
            this.stTab.SelectedIndex = 0;
            this.stTab.Size = new Size(571, 642);
            this.stTab.TabIndex = 17;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = SystemColors.Control;
            this.tabPage1.BorderStyle = BorderStyle.FixedSingle;
            this.tabPage1.Controls.Add(this.grdMain);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(563, 616);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "列表视图";
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = Color.White;
            this.grdMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Columns.AddRange(new DataGridViewColumn[] {
            this.列序号,
            this.列名,
            this.是否隐藏});
            this.grdMain.Dock = DockStyle.Fill;
            this.grdMain.Location = new Point(3, 3);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersVisible = false;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new Size(555, 490);
            this.grdMain.TabIndex = 0;
            this.grdMain.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
            // 
            // 列序号
            // 
            this.列序号.HeaderText = "列序号";
            this.列序号.Name = "列序号";
            this.列序号.ReadOnly = true;
            // 
            // 列名
            // 
            this.列名.HeaderText = "列名";
            this.列名.Name = "列名";
            this.列名.ReadOnly = true;
            // 
            // 是否隐藏
            // 
            this.是否隐藏.HeaderText = "是否隐藏";
            this.是否隐藏.Name = "是否隐藏";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.cmbHSelTotal);
            this.panel2.Controls.Add(this.lblSortflag);
            this.panel2.Controls.Add(this.cmbHSortFlag);
            this.panel2.Controls.Add(this.textBox4);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.textBox3);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.textBox2);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.textBox1);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(3, 493);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(555, 118);
            this.panel2.TabIndex = 1;
            // 
            // textBox4
            // 
            this.textBox4.Location = new Point(81, 53);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Size(170, 21);
            this.textBox4.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(20, 56);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "标题行高";
            // 
            // textBox3
            // 
            this.textBox3.Location = new Point(348, 53);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Size(190, 21);
            this.textBox3.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(284, 56);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "内容行高";
            // 
            // textBox2
            // 
            this.textBox2.Location = new Point(348, 18);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(190, 21);
            this.textBox2.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(284, 21);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "字体大小";
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(81, 18);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(169, 21);
            this.textBox1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 21);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "冻结列";
            // 
            // cmbHSortFlag
            // 
            this.cmbHSortFlag.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbHSortFlag.FormattingEnabled = true;
            this.cmbHSortFlag.Location = new Point(81, 85);
            this.cmbHSortFlag.Name = "cmbHSortFlag";
            this.cmbHSortFlag.Size = new Size(90, 20);
            this.cmbHSortFlag.TabIndex = 8;
            // 
            // lblSortflag
            // 
            this.lblSortflag.AutoSize = true;
            this.lblSortflag.Location = new Point(20, 85);
            this.lblSortflag.Name = "lblSortflag";
            this.lblSortflag.Size = new Size(53, 12);
            this.lblSortflag.TabIndex = 9;
            this.lblSortflag.Text = "点击排序";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(272, 86);
            this.label5.Name = "label5";
            this.label5.Size = new Size(65, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "选中行合计";
            // 
            // cmbHSelTotal
            // 
            this.cmbHSelTotal.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbHSelTotal.FormattingEnabled = true;
            this.cmbHSelTotal.Location = new Point(348, 85);
            this.cmbHSelTotal.Name = "cmbHSelTotal";
            this.cmbHSelTotal.Size = new Size(90, 20);
            this.cmbHSelTotal.TabIndex = 10;
            // 
            // Gy_GridView_HideToBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(571, 692);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ToolBar);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "Gy_GridView_HideToBase";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "设置";
            this.Load += new EventHandler(this.Gy_GridView_HideToBase_Load);
            this.FormClosing += new FormClosingEventHandler(this.Gy_GridView_HideToBase_FormClosing);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.stTab.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private void Gy_GridView_HideToBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves grdMain's own layout under this form's Name, so closing by any route keeps its
            // column widths.
            ClsPub.SaveGridView(this.grdMain, this.Name, ClsPub.AppPath);
        }

        private void Gy_GridView_HideToBase_Load(object sender, EventArgs e)
        {
            // initGrid must run before Display, which writes alignment cells at HDuiQiCol; the
            // timer tick is handled only after Load returns, so this order holds.
            initGrid();

            InputMode = ClsPub.Enum_InputMode.Display;
            RefreshTool();
        }

        // 判断是否允许保存
        private bool AllowSave()
        {
            return true;
        }

        /// <summary>
        /// 增加记录
        /// </summary>
        private void AddNew()
        {
            InputMode = ClsPub.Enum_InputMode.Add;
            Init();
        }

        /// <summary>
        /// 退出事件
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 显示显示按扭事件
        /// </summary>
        private void xs_Click(object sender, EventArgs e)
        {
            Display();
        }

        /// <summary>
        /// 显示查询按扭事件
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            Display();
        }

        /// <summary>
        /// 获取网格列位置
        /// </summary>
        /// <returns></returns>
        private int Fun_GetCol(string sCol)
        {
            // Compares headers trimmed and case-insensitively, so " name " matches "NAME".
            for (int i = 0; i < grdMain.ColumnCount; i++)
            {
                if (ClsPub.isStrNull(grdMain.Columns[i].HeaderText).ToUpper().Trim() == sCol.Trim().ToUpper())
                {
                    return i;
                }
            }

            // Not found also returns 0, the same value as a match on the first column, so callers
            // cannot tell the two cases apart.
            return 0;
        }

        private void RefreshTool()
        {
            if (InputMode == ClsPub.Enum_InputMode.Display)
            {
                // In display mode tabPage1 is removed and re-added, leaving it as the shown page,
                // and the grid and select buttons are enabled.
                this.stTab.SelectedIndex = 0;
                stTab.TabPages.Remove(tabPage1);
                stTab.TabPages.Add(tabPage1);
                grdMain.Enabled = true;
                this.tc.Enabled = true;
                this.xz.Enabled = true;
                this.sc.Enabled = true;
            }
            else
            {
                this.stTab.SelectedIndex = 1;
                stTab.TabPages.Remove(tabPage1);
                stTab.TabPages[0].Hide();
                // In add/update modes the grid and the select-all/clear-all buttons are disabled;
                // only exit stays enabled.
                grdMain.Enabled = false;
                this.tc.Enabled = true;
                this.xz.Enabled = false;
                this.sc.Enabled = false;
            }
        }

        /// <summary>
        /// 取消按扭事件
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            InputMode = ClsPub.Enum_InputMode.Display;
            RefreshTool();
        }


        /// <summary>
        /// 全清按扭事件
        /// </summary>
        private void sc_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                // Only visible rows are cleared, whereas xz_Click marks every row including hidden
                // ones.
                if (grdMain.Rows[i].Visible == true)
                {
                    this.grdMain.Rows[i].Cells[HHideCol].Value = false;
                }
            }
        }

        /// <summary>
        ///  全选按扭事件
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                // Stores a bool; DataBack reads the cell through ClsPub.isBool, so this and the
                // initial 0 from Display both pass through the same conversion.
                this.grdMain.Rows[i].Cells[HHideCol].Value = true;
            }
        }

        /// <summary>
        ///  修改按扭事件
        /// </summary>
        private void Modify()
        {
            if (AllowRow())
            {
                InputMode = ClsPub.Enum_InputMode.Update;
                RefreshTool();
                Init();
            }
        }

        /// <summary>
        /// 修改事件
        /// </summary>
        private void xg_Click(object sender, EventArgs e)
        {
        }

        // 判断当前是否有记录
        private bool AllowRow()
        {
            // True when the grid has a current row, which it lacks when empty.
            if (grdMain.CurrentRow != null) return true;
            return false;
        }

        /// <summary>
        /// 初始化窗体
        /// </summary>
        private bool Init()
        {
            Sub_Clear();

            RefreshTool();

            return true;
        }

        /// <summary>
        /// 保存记录
        /// </summary>
        private bool Save()
        {
            // Both Add and Update modes only redisplay the rows from oGrd and the INI file.
            if (InputMode == ClsPub.Enum_InputMode.Add)//新增
            {
                Display();
            }
            if (InputMode == ClsPub.Enum_InputMode.Update)
            {
                Display();
            }
            return true;
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores only grdMain's widths, not the hide/alignment settings.
            ClsPub.SaveGridView(grdMain, this.Name, ClsPub.AppPath);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            // Resets grdMain to its default layout and saves that at once, so the default also
            // survives the next open.
            ClsPub.DefaultGridView(grdMain);
            ClsPub.SaveGridView(grdMain, this.Name, ClsPub.AppPath);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first makes Display run once; otherwise every tick would clear and rebuild
            // the rows, discarding the user's edits.
            timer1.Enabled = false;
            Display();
        }

        /// <summary>
        /// 网格初始化
        /// </summary>
        private void initGrid()
        {

            this.grdMain.AllowUserToResizeRows = false;
            // The sequence column holds oGrd's column index, which is the key matched on load and
            // written on save, so it is kept but hidden.
            this.grdMain.Columns[HSnoCol].Visible = false;
            // Overrides the designer's ReadOnly = true so the check boxes and the alignment combo
            // can be edited.
            this.grdMain.ReadOnly = false;

            DataGridViewComboBoxColumn oDuiQi = new DataGridViewComboBoxColumn();
            oDuiQi.HeaderText = "对齐方式";
            oDuiQi.FlatStyle = FlatStyle.Standard;
            // These three strings must match those Display writes and ChangeStr maps to L, M and
            // R.
            oDuiQi.Items.Add("左对齐");
            oDuiQi.Items.Add("居中");
            oDuiQi.Items.Add("右对齐");
            // Appended after the three designer columns, so it lands at index 3, which is
            // HDuiQiCol.
            this.grdMain.Columns.Add(oDuiQi);
        }

        private static string SqlText(string s)
        {
            // Doubles single quotes for SQL string literals: "a'b" becomes "a''b", and null
            // becomes "".
            return s == null ? "" : s.Replace("'", "''");
        }

        private void Display()
        {
            int m = 0;
            char dh = Convert.ToChar(",");//字段行之间间隔符 
            char xgfg = Convert.ToChar("|");//同行中之间分隔符

            // ClsIni.NotFound is returned when no entry exists yet, and the overlay below is then
            // skipped.
            string sHid = ClsIni.ReadIni("GridHide", KeyItem, ClsPub.AppPath + "\\grdWidth.wyini");
            grdMain.Rows.Clear();//再次显示时重建各行
            ////----当前网格
            for (int u0 = 0; u0 <= oGrd.ColumnCount - 1; u0++)
            {
                // Skips columns with a blank header or a header starting with h or H. For headers
                // "hID", "Name", "Qty", rows 0 and 1 get sequence values 1 and 2, so row position
                // and stored index differ.
                if (oGrd.Columns[u0].HeaderText.Trim() != "" && oGrd.Columns[u0].HeaderText.Substring(0, 1).ToLower() != "h")
                {
                    grdMain.RowCount = grdMain.RowCount + 1;
                    grdMain.Rows[m].Cells[HSnoCol].Value = u0;
                    grdMain.Rows[m].Cells[HCellNameCol].Value = oGrd.Columns[u0].HeaderText;
                    grdMain.Rows[m].Cells[HHideCol].Value = 0;
                    m = m + 1;
                }
            }

            // Saved text is comma-separated entries of "index|hideflag|align", e.g. "1|1|L,2|0|R".
            if (sHid != ClsIni.NotFound)
            {
                //初始化网格
                string[] oHItem = sHid.Split(dh);
                for (int u2 = 0; u2 <= oHItem.Length - 1; u2++)
                {
                    for (int u1 = 0; u1 <= grdMain.RowCount - 1; u1++)
                    {
                        string[] oHid = oHItem[u2].Split(xgfg);
                        // Rows are matched by the stored oGrd index, not by row position, so
                        // skipped columns do not shift the mapping.
                        if (ClsPub.isStrNull(grdMain.Rows[u1].Cells[HSnoCol].Value) == oHid[0])
                        {
                            // The hide flag is read only when the entry has at least three fields,
                            // and only "1" counts as hidden.
                            if (oHid.Length > 2)
                            {
                                if (oHid[1] == "1")
                                {
                                    grdMain.Rows[u1].Cells[HHideCol].Value = true;
                                }
                                else
                                {
                                    grdMain.Rows[u1].Cells[HHideCol].Value = false;
                                }
                            }
                            if (oHid.Length > 2)
                            {
                                if (oHid[2] == "L")
                                {
                                    grdMain.Rows[u1].Cells[HDuiQiCol].Value = "左对齐";
                                }
                                else if (oHid[2] == "R")
                                {
                                    grdMain.Rows[u1].Cells[HDuiQiCol].Value = "右对齐";
                                }
                                else if (oHid[2] == "M")
                                {
                                    grdMain.Rows[u1].Cells[HDuiQiCol].Value = "居中";
                                }
                                else
                                {
                                    // Unknown alignment codes, and entries with fewer than three
                                    // fields, fall back to right alignment; rows with no saved
                                    // entry keep an empty alignment cell, which ChangeStr also
                                    // saves as "R".
                                    grdMain.Rows[u1].Cells[HDuiQiCol].Value = "右对齐";
                                }
                            }
                            else
                            {
                                grdMain.Rows[u1].Cells[HDuiQiCol].Value = "右对齐";
                            }
                        }
                    }
                }
            }





            //------------网格参数
            ClsCN oCN = new ClsCN();
            string SqlStr = "";
            // Filters by current user, KeyItem and oGrd.Name, each escaped through SqlText.
            SqlStr = "select * from h_v_Xt_GridParameterList where 操作员='" + SqlText(ClsPub.CurUserName) + "' and 模块名='" + SqlText(KeyItem) + "' and 网格名='" + SqlText(oGrd.Name) + "' ";
            DataSet oDs = oCN.RunProcReturn(SqlStr, "h_v_Xt_GridParameterList", ref ClsPub.sExeReturnInfo);



        }
        /// <summary>
        ///数据初始化
        /// </summary>
        private void Sub_Clear()
        {

            // Resets the record id used by Init for add/update modes.
            HItemID = 0;
        }

        /// <summary>
        /// 数据返回处理，按约定的网格格式处理
        /// </summary>
        private void DataBack()
        {
            // Moving focus off grdMain ends any in-progress cell edit, so the loop below reads the
            // committed check box and combo values.
            stTab.Focus();

            //保存参数
            String oValue = "";//行值
            for (int u1 = 0; u1 <= grdMain.RowCount - 1; u1++)
            {
                if (u1 == 0)
                {
                    // The first row starts the string and later rows are prefixed with a comma.
                    // The flag is whatever ClsPub.BoolToString yields, and Display treats only "1"
                    // as hidden.
                    oValue = ClsPub.isStrNull(grdMain.Rows[u1].Cells[HSnoCol].Value) + "|" + ClsPub.BoolToString(ClsPub.isBool(grdMain.Rows[u1].Cells[HHideCol].Value)) + "|" + ChangeStr(ClsPub.isStrNull(grdMain.Rows[u1].Cells[HDuiQiCol].Value));
                }
                else
                {
                    oValue = oValue + "," + ClsPub.isStrNull(grdMain.Rows[u1].Cells[HSnoCol].Value) + "|" + ClsPub.BoolToString(ClsPub.isBool(grdMain.Rows[u1].Cells[HHideCol].Value)) + "|" + ChangeStr(ClsPub.isStrNull(grdMain.Rows[u1].Cells[HDuiQiCol].Value));
                }
            }


            ClsIni oIni = new ClsIni();
            // Writes to the same file, section and key that Display reads, so the next open
            // restores these settings; with no rows an empty string is written.
            if (ClsIni.WriteIni("GridHide", KeyItem, oValue, ClsPub.AppPath + "\\grdWidth.wyini"))
                oValue = "";
        }

        private string ChangeStr(string s)
        {
            // Inverse of Display's mapping; anything else, including an empty cell, becomes "R".
            if (s == "左对齐")
            {
                return "L";
            }
            else if (s == "右对齐")
            {
                return "R";
            }
            else if (s == "居中")
            {
                return "M";
            }
            return "R";
        }

        private void fh_Click(object sender, EventArgs e)
        {
            // Saves the settings before closing; closing then also runs FormClosing, which saves
            // grdMain's widths.
            DataBack();
            Close();
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Keeps the column-name cells from being edited, since the grid itself was made
            // editable in initGrid.
            if (e.ColumnIndex == HCellNameCol)
            {
                e.Cancel = true;
            }
        }
    }
}
