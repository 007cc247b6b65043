/*
 * Third step of the wage cost wizard: year and period combo boxes from the base step, plus a
 * choice between regenerating and supplementing the month's bills.
 */
using System.Windows.Forms;
using PayM;

namespace CostM
{
    /// <summary>
    /// 工资成本核算向导第3步：年月和生成方式
    /// </summary>
    public class Pay_PayMentBillAutoAddnew3 : Pay_WizardStep
    {
        public ComboBox cmbHYear;
        public ComboBox cmbHPeriod;
        public RadioButton rbHSetType_CZ;
        public RadioButton rbHSetType_CL;

        public Pay_PayMentBillAutoAddnew3() : base("工资成本核算向导", "请选择年月和生成方式：")
        {
            Sub_AddPeriod(out cmbHYear, out cmbHPeriod);
            rbHSetType_CZ = Fun_Add(new RadioButton(), "重新生成（先删除这些部门本月的工资单）", 0, 380);
            // Regenerate is checked by default, so one of the two options is always set when the
            // step opens.
            rbHSetType_CZ.Checked = true;
            rbHSetType_CL = Fun_Add(new RadioButton(), "补充生成（本月已有工资单的部门不再生成）", 0, 380);
        }
    }
}
