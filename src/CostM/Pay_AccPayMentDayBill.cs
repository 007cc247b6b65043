/*
 * First step of the daily wage wizard: it only passes the title and explanatory text to the base
 * step and disables the base step's button1.
 */
using System.Windows.Forms;
using PayM;

namespace CostM
{
    /// <summary>
    /// 日工资核算向导第1步：说明
    /// </summary>
    public class Pay_AccPayMentDayBill : Pay_WizardStep
    {
        public Pay_AccPayMentDayBill() : base("日工资核算向导", "本向导核算一个月每天的日工资：每天先按各工作组取集体结算，再取单人结算，每人每天生成一张日工资单（已有的被替换）。\r\n\r\n点【下一步】继续。")
        {
            button1.Enabled = false;
        }
    }
}
