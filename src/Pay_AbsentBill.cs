/*
 * Absence bill form. The generic head-only bill base does the rest of the bill handling, and this
 * subclass only moves the absence-day count between its text box and the head record through the
 * two overrides.
 */
using Pub_Class;
using DAL;
using Model;

namespace PayM
{
    /// <summary>
    /// 旷工单: 表头单据. 列表以 VIEW 打开已有单据, 其他状态新增.
    /// </summary>
    public partial class Pay_AbsentBill : Xt_HeadBill<ClsPay_AbsentBill, ClsPay_AbsentBillMain, ClsPay_AbsentBillSub>
    {
        public const string ModName = "2240";
        public const string ModCaption = "旷工单";
        public const string ModRightName = "Pay_AbsentBill";
        public const string ModRightNameEdit = "Pay_AbsentBill_Edit";
        public const string ModRightNameCheck = "Pay_AbsentBill_Check";
        public const string ModRightNameDelete = "Pay_AbsentBill_Delete";

        /// <summary>
        /// Passes the caption, the edit, check and delete right names, and two status values to the
        /// base. Per the class summary, VIEW opens an existing bill from the list and Bill_Add is
        /// used otherwise.
        /// </summary>
        public Pay_AbsentBill()
            : base(ModCaption, ModRightNameEdit, ModRightNameCheck, ModRightNameDelete, ClsPub.Enum_BillStatus.VIEW, ClsPub.Enum_BillStatus.Bill_Add)
        {
            InitializeComponent();
        }

        protected override void Sub_SaveHead(ClsPay_AbsentBillMain oMain)
        {
            // The day count is converted with ClsPub.isDoule, so it may be fractional.
            oMain.HAbsentDays = ClsPub.isDoule(this.txtHAbsentDays.Text);
        }

        protected override void Sub_ShowHead(ClsPay_AbsentBillMain oMain)
        {
            // Writes the stored day count back into the text box when a bill is shown.
            this.txtHAbsentDays.Text = oMain.HAbsentDays.ToString();
        }
    }
}
