/*
 * A modal date picker built in code. The caller sets sDate, shows it, then reads isSelected and
 * MC1.SelectionStart. The OK button and a calendar date selection both set the flag and close,
 * while closing any other way leaves it false.
 */
namespace BLL
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// 日期选择：sDate 为初始日期，双击日期或确定后 isSelected 为 true
    /// </summary>
    public class FrmMonthCalendar : Form
    {
        public MonthCalendar MC1 = new MonthCalendar();
        public DateTime sDate = DateTime.Today;
        public bool isSelected;

        public FrmMonthCalendar()
        {
            Text = "日期选择";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            // Limits the selection to a single day.
            MC1.MaxSelectionCount = 1;
            Button cmdOK = new Button();
            cmdOK.Text = "确定";
            // The button sits below the calendar, and ClientSize uses its Bottom so the form fits
            // both.
            cmdOK.Top = MC1.Height + 12;
            cmdOK.Left = 8;
            cmdOK.Click += delegate
            {
                isSelected = true;
                Close();
            };
            Controls.Add(MC1);
            Controls.Add(cmdOK);
            AcceptButton = cmdOK;
            ClientSize = new System.Drawing.Size(MC1.Width, cmdOK.Bottom + 8);
            MC1.DateSelected += delegate
            {
                isSelected = true;
                Close();
            };
            // 每次显示时按 sDate 定位，并清除上次的选择
            VisibleChanged += delegate
            {
                if (Visible)
                {
                    // Resetting on every showing stops a reused instance from reporting an earlier
                    // choice.
                    isSelected = false;
                    // SetDate throws for dates outside MinDate to MaxDate, so an out-of-range
                    // sDate is skipped and the calendar stays where it was.
                    if (sDate >= MC1.MinDate && sDate <= MC1.MaxDate)
                    {
                        MC1.SetDate(sDate);
                    }
                }
            };
        }
    }
}
