/*
 * Second import step, reusing the department range page with this wizard's caption.
 */
using System.Windows.Forms;

namespace PayM
{
    /// <summary>
    /// 考勤记录导入向导第2步：部门范围
    /// </summary>
    public class Pay_WorkTimesCardBill2 : Pay_WizardDeptStep
    {
        public Pay_WorkTimesCardBill2() : base("考勤记录导入向导")
        {
        }
    }
}
