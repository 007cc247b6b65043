namespace PayM
{
    /// <summary>
    /// 过滤条件：会计年、部门代码范围（折现统计表、部门年度分析、工资年报表）
    /// </summary>
    public class Pay_YearToCashBillReportDlg : Pay_MonthSubsidyEntryBillReportDlg
    {
        public Pay_YearToCashBillReportDlg()
        {
            this.Name = "Pay_YearToCashBillReportDlg";
            cmbPeriod.Visible = false;
            lblPeriod.Visible = false;
        }
    }
}
