/*
 * Picks one date. A mouse selection on MC1 or the OK button sets isSelected and closes the form,
 * so callers read MC1 only when isSelected is true.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BLL
{
    /// <summary>
    /// 选择日期：双击或“确定”选中 MC1 上的日期
    /// </summary>
    public class FrmSelectDate : Form
    {
        public MonthCalendar MC1 = new MonthCalendar();
        /// <summary>
        /// Stays false when the window is closed any other way.
        /// </summary>
        public bool isSelected;
        internal Button cmdOK = new Button();

        public FrmSelectDate()
        {
            Text = "选择日期";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            MC1.MaxSelectionCount = 1;
            MC1.Location = new Point(8, 8);
            cmdOK.Text = "确定";
            cmdOK.Location = new Point(8, MC1.Bottom + 8);
            cmdOK.Click += delegate { isSelected = true; Close(); };
            // DateSelected fires on a single mouse selection, so one click on a day already closes
            // the form.
            MC1.DateSelected += delegate { isSelected = true; Close(); };
            Controls.Add(MC1);
            Controls.Add(cmdOK);
            AcceptButton = cmdOK;
            ClientSize = new Size(MC1.Right + 8, cmdOK.Bottom + 8);
        }
    }
}
