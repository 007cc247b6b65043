/*
 * Final page of the wizard, reporting that the import is done.
 */
using System.Windows.Forms;

namespace PayM
{
    /// <summary>
    /// 消费金额导入向导第5步：完成
    /// </summary>
    public class Pay_MonthExpenseEntryBill5 : Pay_WizardStep
    {
        public Pay_MonthExpenseEntryBill5() : base("消费金额导入向导", "消费金额已导入。\r\n\r\n在列表中点【查询】查看。")
        {
            // On this last page, button2 is relabelled 完成.
            button2.Text = "完成";
        }
    }
}
