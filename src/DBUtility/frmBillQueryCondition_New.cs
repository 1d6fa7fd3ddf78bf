/*
 * Builds a SELECT over a view from up to five field/operator/value rows. On load it reads the
 * view's column names and types. On OK it turns each filled row into an " and" condition, shaped
 * by the column's data type, and leaves the statement in SqlStr. Tag is "OK" after OK or 恢复 and
 * stays "" after cancel, so callers check Tag before using SqlStr.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace DBUtility
{
    /// <summary>
    /// 过滤条件：在视图的列上设条件，确定后 SqlStr 为 Select top 1000 * from 视图 where …（调用者再加 order by）；恢复清除条件
    /// </summary>
    public class frmBillQueryCondition_New : Form
    {
        /// <summary>
        /// Must be set before the form loads, since Load queries this view for its columns.
        /// </summary>
        public string ViewName = "";    //视图名
        public string ModName = "";     //调用模块
        public string SqlStr = "";      //查询语句，没有条件时为空
        private const int LineCount = 5;
        private ComboBox[] cmbField = new ComboBox[LineCount];
        private ComboBox[] cmbOper = new ComboBox[LineCount];
        private TextBox[] txtValue = new TextBox[LineCount];
        private DataTable oCols;

        public frmBillQueryCondition_New()
        {
            Text = "过滤条件";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(430, 240);
            Tag = "";
            Controls.Add(new Label { Text = "字段", Location = new Point(12, 12), AutoSize = true });
            Controls.Add(new Label { Text = "比较", Location = new Point(172, 12), AutoSize = true });
            Controls.Add(new Label { Text = "数值", Location = new Point(262, 12), AutoSize = true });
            for (int i = 0; i < LineCount; i++)
            {
                cmbField[i] = new ComboBox { Name = "cmbField" + i, DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 32 + i * 30), Width = 150 };
                cmbOper[i] = new ComboBox { Name = "cmbOper" + i, DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(172, 32 + i * 30), Width = 80 };
                cmbOper[i].Items.AddRange(new object[] { "=", "<>", ">", ">=", "<", "<=", "包含" });
                cmbOper[i].SelectedIndex = 0;
                txtValue[i] = new TextBox { Name = "txtValue" + i, Location = new Point(262, 32 + i * 30), Width = 156 };
                Controls.AddRange(new Control[] { cmbField[i], cmbOper[i], txtValue[i] });
            }
            Button btnOK = new Button { Name = "btnOK", Text = "确定", Location = new Point(172, 200) };
            Button btnReset = new Button { Name = "btnReset", Text = "恢复", Location = new Point(257, 200) };
            Button btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new Point(342, 200) };
            btnOK.Click += new EventHandler(btnOK_Click);
            btnReset.Click += new EventHandler(btnReset_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            Controls.AddRange(new Control[] { btnOK, btnReset, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Load += new EventHandler(frmBillQueryCondition_New_Load);
        }

        //字段列表：视图的列
        private void frmBillQueryCondition_New_Load(object sender, EventArgs e)
        {
            string sReturn = "";
            // top 0 returns the column schema with no rows.
            DataSet ds = new ClsCN().RunProcReturn("select top 0 * from " + ViewName, ViewName, ref sReturn);
            if (ds == null)
            {
                MessageBox.Show("读取视图的列失败！" + sReturn, "提示");
                // On failure the field lists stay empty and oCols stays null, so no condition can
                // be chosen.
                return;
            }
            oCols = ds.Tables[0];
            for (int i = 0; i < LineCount; i++)
            {
                // The blank first entry means "no condition" for that row.
                cmbField[i].Items.Add("");
                foreach (DataColumn oCol in oCols.Columns)
                {
                    cmbField[i].Items.Add(oCol.ColumnName);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string sWhere = "";
            for (int i = 0; i < LineCount; i++)
            {
                string sField = ClsPub.isStrNull(cmbField[i].SelectedItem);
                if (sField == "") continue;
                string sValue = txtValue[i].Text.Trim();
                Type oType = oCols.Columns[sField].DataType;
                // Any type other than string, DateTime or bool counts as a number and is written
                // unquoted after ClsPub.isDoule. Dates and bools are quoted as typed; e.g. HName =
                // O'Neil gives " and [HName] = 'O''Neil'".
                bool bNumber = oType != typeof(string) && oType != typeof(DateTime) && oType != typeof(bool);
                // 包含 always becomes like '%value%', even on numeric columns.
                if (cmbOper[i].Text == "包含")
                    sWhere += " and [" + sField + "] like '%" + Fun_SqlStr(sValue) + "%'";
                else if (bNumber)
                    sWhere += " and [" + sField + "] " + cmbOper[i].Text + " " + ClsPub.isDoule(sValue);
                else
                    sWhere += " and [" + sField + "] " + cmbOper[i].Text + " '" + Fun_SqlStr(sValue) + "'";
            }
            // where 1=1 lets every condition start with " and"; a single row HName 包含 ab gives
            // "Select top 1000 * from view where 1=1 and [HName] like '%ab%'". With no filled rows
            // SqlStr is "", but Tag is still "OK".
            SqlStr = sWhere == "" ? "" : "Select top 1000 * from " + ViewName + " where 1=1" + sWhere;
            Tag = "OK";
            Close();
        }

        //恢复：清除条件
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Gives the same result as OK with every row blank.
            SqlStr = "";
            Tag = "OK";
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves SqlStr as it was and Tag empty.
            Close();
        }

        private string Fun_SqlStr(string s)
        {
            return s.Replace("'", "''");
        }
    }
}
