/*
 * Second step of the daily wage wizard, holding the material range controls that the base step's
 * Sub_AddRange creates and hands back through the five public fields.
 */
using System.Windows.Forms;
using PayM;

namespace CostM
{
    /// <summary>
    /// 日工资核算向导第2步：物料范围（第3步选物料月加权平均价时用）
    /// </summary>
    public class Pay_AccPayMentDayBill2 : Pay_WizardStep
    {
        public RadioButton rbHMaterAll;
        public RadioButton rbHMaterAToB;
        public TextBox txtHBMaterID;
        public TextBox txtHEMaterID;
        public TextBox txtHMaterID;

        public Pay_AccPayMentDayBill2() : base("日工资核算向导", "请选择物料（只用于物料月加权平均价）：")
        {
            // The controls come back in the order of the out arguments, so swapping two of them
            // here swaps which field refers to which control.
            Sub_AddRange("物料", out rbHMaterAll, out rbHMaterAToB, out txtHBMaterID, out txtHEMaterID, out txtHMaterID);
        }
    }
}
