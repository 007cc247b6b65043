/*
 * On next, runs h_p_Pay_WorkTimesCardBill with the values the caller set; a failure keeps the
 * wizard here.
 */
using System.Windows.Forms;

namespace PayM
{
    /// <summary>
    /// 考勤记录导入向导第4步：确认后由 h_p_Pay_WorkTimesCardBill 从刷卡系统导入
    /// </summary>
    public class Pay_WorkTimesCardBill4 : Pay_WizardDeptRunStep
    {
        public Pay_WorkTimesCardBill4() : base("考勤记录导入向导", "从刷卡系统导入考勤记录")
        {
        }

        protected override bool Fun_Next()
        {
            return Fun_RunProc("h_p_Pay_WorkTimesCardBill");
        }
    }
}
