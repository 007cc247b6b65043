/*
 * Fourth page of the wizard. Its Next action runs a stored procedure through the base's department
 * run helper.
 */
using System.Windows.Forms;

namespace PayM
{
    /// <summary>
    /// 消费金额导入向导第4步：确认后由 h_p_Pay_MonthExpenseEntryBill 从刷卡系统导入
    /// </summary>
    public class Pay_MonthExpenseEntryBill4 : Pay_WizardDeptRunStep
    {
        public Pay_MonthExpenseEntryBill4() : base("消费金额导入向导", "从刷卡系统导入消费金额")
        {
        }

        protected override bool Fun_Next()
        {
            // Returns the helper's result for h_p_Pay_MonthExpenseEntryBill directly as the
            // outcome of Fun_Next.
            return Fun_RunProc("h_p_Pay_MonthExpenseEntryBill");
        }
    }
}
