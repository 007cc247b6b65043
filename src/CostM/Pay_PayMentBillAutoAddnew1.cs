/*
 * First step of the wage cost wizard: a text-only page built by the base step, with its button1
 * disabled.
 */
using System.Windows.Forms;
using PayM;

namespace CostM
{
    /// <summary>
    /// 工资成本核算向导第1步：说明
    /// </summary>
    public class Pay_PayMentBillAutoAddnew1 : Pay_WizardStep
    {
        public Pay_PayMentBillAutoAddnew1() : base("工资成本核算向导", "本向导为所选部门生成一个月的工资单：每个部门一张，部门里每个在用的职员一行，各工资项目按工资计算取数。\r\n\r\n点【下一步】继续。")
        {
            button1.Enabled = false;
        }
    }
}
