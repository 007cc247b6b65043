/*
 * Third step of the daily wage wizard: it adds the year and period combo boxes through the base
 * step, then four costing-method radio buttons, of which only the monthly weighted average and the
 * daily wage options stay enabled.
 */
using System.Windows.Forms;
using PayM;

namespace CostM
{
    /// <summary>
    /// 日工资核算向导第3步：年月和核算方式
    /// </summary>
    public class Pay_AccPayMentDayBill3 : Pay_WizardStep
    {
        public ComboBox cmbHYear;
        public ComboBox cmbHPeriod;
        public RadioButton rbHSetType_JQ;
        public RadioButton rbHSetType_YDJQ;
        public RadioButton rbHSetType_New;
        public RadioButton rbHSetType_Lower;

        public Pay_AccPayMentDayBill3() : base("日工资核算向导", "请选择核算的年月和方式：")
        {
            Sub_AddPeriod(out cmbHYear, out cmbHPeriod);
            rbHSetType_JQ = Fun_Add(new RadioButton(), "物料月加权平均价（本成本期间）", 0, 380);
            rbHSetType_YDJQ = Fun_Add(new RadioButton(), "移动加权平均价", 0, 380);
            rbHSetType_New = Fun_Add(new RadioButton(), "日工资核算", 0, 380);
            // Daily wage costing is preselected, so the step already has a valid choice before the
            // user clicks anything.
            rbHSetType_New.Checked = true;
            rbHSetType_Lower = Fun_Add(new RadioButton(), "最低价", 0, 380);
            // 第4步只做月加权平均价和日工资核算
            rbHSetType_YDJQ.Enabled = false;
            rbHSetType_Lower.Enabled = false;
        }
    }
}
