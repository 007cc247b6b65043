/*
 * Last step of the wage cost wizard: it shows the completion text and relabels the base step's
 * button2 as 完成.
 */
using System.Windows.Forms;
using PayM;

namespace CostM
{
    /// <summary>
    /// 工资成本核算向导第5步：完成
    /// </summary>
    public class Pay_PayMentBillAutoAddnew5 : Pay_WizardStep
    {
        public Pay_PayMentBillAutoAddnew5() : base("工资成本核算向导", "工资单已生成。\r\n\r\n在列表中点【查询】查看。")
        {
            button2.Text = "完成";
        }
    }
}
