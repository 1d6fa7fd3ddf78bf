/*
 * Shows a DataTable in a read-only grid and lets the user pick one row, which is left in oRow;
 * closing any other way leaves oRow null. Column setup waits for data binding, and Enter,
 * double-click and the OK button all go through Sub_OK. FrmBaseDownMenu reuses all of this as a
 * borderless popup at a given screen point that closes when it loses focus.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DBUtility
{
    /// <summary>
    /// 基础资料选择窗口：双击、回车或“确定”选中当前行，“取消”或 Esc 不选
    /// </summary>
    public class FrmBaseSelect : Form
    {
        public DataRow oRow;    //选中的行，未选为 null
        internal DataGridView grdMain = new DataGridView();
        internal Button cmdOK = new Button();
        internal Button cmdCancel = new Button();
        protected FlowLayoutPanel pnlButton = new FlowLayoutPanel();

        public FrmBaseSelect(DataTable oTable, string sClsName)
        {
            Text = sClsName + "选择";
            Size = new Size(640, 420);
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            grdMain.Dock = DockStyle.Fill;
            grdMain.ReadOnly = true;
            grdMain.AllowUserToAddRows = false;
            grdMain.RowHeadersVisible = false;
            grdMain.MultiSelect = false;
            grdMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // Columns exist only after binding, so hiding and relabeling run on
            // DataBindingComplete rather than in the constructor.
            grdMain.DataBindingComplete += delegate { Sub_SetColumns(); };
            // Double-clicking a header gives RowIndex -1 and is ignored.
            grdMain.CellDoubleClick += delegate(object s, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) Sub_OK(); };
            cmdOK.Text = "确定";
            cmdOK.Click += delegate { Sub_OK(); };
            cmdCancel.Text = "取消";
            cmdCancel.Click += delegate { Close(); };
            pnlButton.Dock = DockStyle.Bottom;
            pnlButton.Height = 34;
            pnlButton.FlowDirection = FlowDirection.RightToLeft;
            pnlButton.Controls.Add(cmdCancel);
            // With right-to-left flow the first added control sits at the right edge, so Cancel is
            // rightmost and OK is to its left.
            pnlButton.Controls.Add(cmdOK);
            Controls.Add(grdMain);
            // The panel is added after the grid so docking gives it the bottom strip first, and
            // the Fill grid takes only what remains.
            Controls.Add(pnlButton);
            // Binding comes last, after the handler is attached, so DataBindingComplete fires with
            // Sub_SetColumns already in place.
            grdMain.DataSource = oTable;
        }

        //内码、停用标志不显示，其余用中文列头
        private void Sub_SetColumns()
        {
            foreach (DataGridViewColumn oCol in grdMain.Columns)
            {
                // EndsWith is case-sensitive: HItemID and HUnitID are hidden, but a column named
                // Hid is not.
                oCol.Visible = !(oCol.Name == "HStopflag" || oCol.Name.EndsWith("ID"));
                switch (oCol.Name)
                {
                    case "HNumber": oCol.HeaderText = "代码"; break;
                    case "HName": oCol.HeaderText = "名称"; break;
                    case "HModel": oCol.HeaderText = "规格型号"; break;
                    case "HQtyDecimal": oCol.HeaderText = "数量小数位"; break;
                    case "HPriceDecimal": oCol.HeaderText = "单价小数位"; break;
                    case "HExRate":
                    case "HExchangeRate": oCol.HeaderText = "汇率"; break;
                }
            }
        }

        internal void Sub_OK()
        {
            if (grdMain.CurrentRow == null)
                return;
            // When the grid is bound to a DataTable, each row's item is a DataRowView, whose Row
            // is the table's own row.
            oRow = ((DataRowView)grdMain.CurrentRow.DataBoundItem).Row;
            Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                Sub_OK();
                return true;
            }
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    /// <summary>
    /// 下拉列表：无边框，显示在屏幕点 (x, y)，失去焦点即关闭（不选）
    /// </summary>
    public class FrmBaseDownMenu : FrmBaseSelect
    {
        public FrmBaseDownMenu(DataTable oTable, int x, int y) : base(oTable, "")
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(x, y);
            Size = new Size(420, 220);
            pnlButton.Visible = false;
            Deactivate += delegate { Close(); };
        }
    }
}
