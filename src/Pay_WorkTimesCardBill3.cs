/*
 * Third import step, with year and month lists (year items added by the caller) and a re-import
 * option that starts checked, for the caller to read.
 */
using System.Windows.Forms;

namespace PayM
{
    /// <summary>
    /// 考勤记录导入向导第3步：年月和导入方式
    /// </summary>
    public class Pay_WorkTimesCardBill3 : Pay_WizardStep
    {
        public ComboBox cmbHYear;
        public ComboBox cmbHPeriod;
        public RadioButton rbHSetType_CZ;

        public Pay_WorkTimesCardBill3() : base("考勤记录导入向导", "请选择导入的年月和方式：")
        {
            Sub_AddPeriod(out cmbHYear, out cmbHPeriod);
            rbHSetType_CZ = Fun_Add(new RadioButton(), "重新导入（先删除这些部门本月已导入的记录）", 0, 380);
            rbHSetType_CZ.Checked = true;
        }
    }
}
