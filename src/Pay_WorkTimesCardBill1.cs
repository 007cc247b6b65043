/*
 * Opens the card-record import wizard with an explanation; the previous button is disabled on this
 * first step.
 */
using System.Windows.Forms;

namespace PayM
{
    /// <summary>
    /// 考勤记录导入向导第1步：说明
    /// </summary>
    public class Pay_WorkTimesCardBill1 : Pay_WizardStep
    {
        public Pay_WorkTimesCardBill1() : base("考勤记录导入向导", "本向导从刷卡系统导入所选部门一个月的刷卡记录：每人每天一条，记第一次和最后一次刷卡时间及其间的工时。\r\n\r\n点【下一步】继续。")
        {
            button1.Enabled = false;
        }
    }
}
