/*
 * First page of the expense import wizard, showing only a title and explanatory text.
 */
using System.Windows.Forms;

namespace PayM
{
    /// <summary>
    /// 消费金额导入向导第1步：说明
    /// </summary>
    public class Pay_MonthExpenseEntryBill1 : Pay_WizardStep
    {
        public Pay_MonthExpenseEntryBill1() : base("消费金额导入向导", "本向导从刷卡系统导入所选部门职员一个月的消费：每人一条，记消费次数和金额。\r\n\r\n点【下一步】继续。")
        {
            // button1 from the wizard base is disabled on this first page.
            button1.Enabled = false;
        }
    }
}
