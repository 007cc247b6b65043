/*
 * Second step of the wage cost wizard; the whole department range page comes from
 * Pay_WizardDeptStep.
 */
using System.Windows.Forms;
using PayM;

namespace CostM
{
    /// <summary>
    /// 工资成本核算向导第2步：部门范围
    /// </summary>
    public class Pay_PayMentBillAutoAddnew2 : Pay_WizardDeptStep
    {
        public Pay_PayMentBillAutoAddnew2() : base("工资成本核算向导")
        {
        }
    }
}
