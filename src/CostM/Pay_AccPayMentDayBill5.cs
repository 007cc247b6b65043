/*
 * Last step of the daily wage wizard: it shows the completion text and relabels the base step's
 * button2 as 完成.
 */
using System.Windows.Forms;
using PayM;

namespace CostM
{
    /// <summary>
    /// 日工资核算向导第5步：完成
    /// </summary>
    public class Pay_AccPayMentDayBill5 : Pay_WizardStep
    {
        public Pay_AccPayMentDayBill5() : base("日工资核算向导", "核算完成。\r\n\r\n在列表中点【查询】查看日工资。")
        {
            button2.Text = "完成";
        }
    }
}
