/*
 * Late and early-leave bill form. Like the absence bill, it relies on the head-only bill base and
 * only copies two counts between its text boxes and the head record.
 */
using Pub_Class;
using DAL;
using Model;

namespace PayM
{
    /// <summary>
    /// 迟到早退记录单: 表头单据. 列表以 查看 打开已有单据, 其他状态新增.
    /// </summary>
    public partial class Pay_EarlyLateErrBill : Xt_HeadBill<ClsPay_EarlyLateErrBill, ClsPay_EarlyLateErrBillMain, ClsPay_EarlyLateErrBillSub>
    {
        public const string ModName = "2239";
        public const string ModCaption = "迟到早退记录单";
        public const string ModRightName = "Pay_EarlyLateErrBill";
        public const string ModRightNameEdit = "Pay_EarlyLateErrBill_Edit";
        public const string ModRightNameCheck = "Pay_EarlyLateErrBill_Check";
        public const string ModRightNameDelete = "Pay_EarlyLateErrBill_Delete";

        /// <summary>
        /// Same construction as the absence bill, except that the opening status is the 查看 member
        /// of Enum_BillStatus rather than VIEW.
        /// </summary>
        public Pay_EarlyLateErrBill()
            : base(ModCaption, ModRightNameEdit, ModRightNameCheck, ModRightNameDelete, ClsPub.Enum_BillStatus.查看, ClsPub.Enum_BillStatus.Bill_Add)
        {
            InitializeComponent();
        }

        protected override void Sub_SaveHead(ClsPay_EarlyLateErrBillMain oMain)
        {
            // The late and early counts are whole numbers converted with ClsPub.isLong, whereas
            // the absence bill uses a double conversion.
            oMain.HLateTimes = ClsPub.isLong(this.txtHLateTimes.Text);
            oMain.HEarlyTimes = ClsPub.isLong(this.txtHEarlyTimes.Text);
        }

        protected override void Sub_ShowHead(ClsPay_EarlyLateErrBillMain oMain)
        {
            // Shows both stored counts back in their text boxes when a bill is displayed.
            this.txtHLateTimes.Text = oMain.HLateTimes.ToString();
            this.txtHEarlyTimes.Text = oMain.HEarlyTimes.ToString();
        }
    }
}
