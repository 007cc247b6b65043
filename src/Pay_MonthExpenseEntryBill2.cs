/*
 * Second page of the wizard. The department-range selection comes entirely from
 * Pay_WizardDeptStep, which is given the wizard title.
 */
using System.Windows.Forms;

namespace PayM
{
    /// <summary>
    /// 消费金额导入向导第2步：部门范围
    /// </summary>
    public class Pay_MonthExpenseEntryBill2 : Pay_WizardDeptStep
    {
        public Pay_MonthExpenseEntryBill2() : base("消费金额导入向导")
        {
        }
    }
}
