/*
 * Shows one employee's card consumption records for one month in a read-only grid. The caller sets
 * HEmpNumber, HYear and HPeriod before the form loads. Load turns the year and month into a
 * half-open range from the first day of the month up to the first day of the next month, binds it
 * with the employee code to HSql, and runs it through ClsCNK32. Subclasses replace HSql and reuse
 * this loading.
 */
namespace PayM
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 消费明细：一个职员某年某月的卡消费记录（卡系统，金额为元）
    /// </summary>
    public class Pay_MonthWriteBillReportMX : Form
    {
        public int HYear;
        public int HPeriod;
        public string HEmpNumber = "";
        /// <summary>
        /// Consumption amounts are stored as negatives, so negating and dividing by 100 turns -1500
        /// into 15.
        /// </summary>
        protected string HSql = "select rec_date 日期, rec_type 类型, -money / 100 金额 from Card_Record"
            + " where emp_code=@HEmpCode and rec_type='消费' and rec_date>=@HBDate and rec_date<@HEDate order by rec_date";
        private DataGridView grdMain;

        public Pay_MonthWriteBillReportMX()
        {
            this.grdMain = new DataGridView();
            this.grdMain.Name = "grdMain";
            this.grdMain.Dock = DockStyle.Fill;
            this.grdMain.ReadOnly = true;
            this.grdMain.AllowUserToAddRows = false;
            this.Controls.Add(this.grdMain);
            this.ClientSize = new Size(640, 360);
            this.Name = "Pay_MonthWriteBillReportMX";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "消费明细";
            this.Load += new EventHandler(this.Pay_MonthWriteBillReportMX_Load);
        }

        private void Pay_MonthWriteBillReportMX_Load(object sender, EventArgs e)
        {
            this.Text = this.Text + " " + HEmpNumber + " " + HYear.ToString() + "年" + HPeriod.ToString() + "月";
            // HYear must be a valid year and HPeriod must be 1 to 12, or this constructor throws.
            DateTime HBDate = new DateTime(HYear, HPeriod, 1);
            // AddMonths(1) turns December into 1 January of the next year, so the upper bound is
            // exclusive.
            DataSet ds = new SQLHelper.ClsCNK32().RunProcReturn(HSql, "Card_Record", new SqlParameter("@HEmpCode", HEmpNumber),
                new SqlParameter("@HBDate", HBDate), new SqlParameter("@HEDate", HBDate.AddMonths(1)));
            // A null result means the query failed; ClsPub.sExeReturnInfo is appended to the
            // message.
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果！" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            grdMain.DataSource = ds.Tables[0].DefaultView;
        }
    }
}
