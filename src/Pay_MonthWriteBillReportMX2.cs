/*
 * Reuses the parent's load and parameter binding and only changes the name, the title and HSql.
 * The same employee code and month bounds therefore feed a one-row balance summary.
 */
namespace PayM
{
    /// <summary>
    /// 综合：一个职员某月的卡余额变动（月初余额、充值、消费、扣款、月末余额，元）
    /// </summary>
    public class Pay_MonthWriteBillReportMX2 : Pay_MonthWriteBillReportMX
    {
        public Pay_MonthWriteBillReportMX2()
        {
            this.Name = "Pay_MonthWriteBillReportMX2";
            this.Text = "综合明细";
            // Treats save_money as the balance after all records: for example 5000 minus 1000
            // recorded since month start gives an opening 40. Top-ups stay positive, while
            // consumption and deductions are negated to show as positive amounts.
            HSql = "select a.emp_code 员工代码, a.emp_name 员工姓名,"
                + " (a.save_money - isnull((select sum(r.money) from Card_Record r where r.emp_code=a.emp_code and r.rec_date>=@HBDate), 0)) / 100 月初余额,"
                + " isnull((select sum(r.money) from Card_Record r where r.emp_code=a.emp_code and r.rec_type='充值' and r.rec_date>=@HBDate and r.rec_date<@HEDate), 0) / 100 充值,"
                + " -isnull((select sum(r.money) from Card_Record r where r.emp_code=a.emp_code and r.rec_type='消费' and r.rec_date>=@HBDate and r.rec_date<@HEDate), 0) / 100 消费,"
                + " -isnull((select sum(r.money) from Card_Record r where r.emp_code=a.emp_code and r.rec_type='扣款' and r.rec_date>=@HBDate and r.rec_date<@HEDate), 0) / 100 扣款,"
                + " (a.save_money - isnull((select sum(r.money) from Card_Record r where r.emp_code=a.emp_code and r.rec_date>=@HEDate), 0)) / 100 月末余额"
                + " from Card_Account a where a.emp_code=@HEmpCode";
        }
    }
}
