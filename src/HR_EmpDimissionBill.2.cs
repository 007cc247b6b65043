/*
 * Holds the form's shared state. Module constants go to permission checks and to the template
 * dialog. The two bill objects are loaded and saved by the other parts. The status and the grid
 * flag steer the toolbar, and the sum-grid helper is wired to the grids on Load.
 */
using System.Windows.Forms;

namespace PayM
{
    public partial class HR_EmpDimissionBill : Form
    {
        public const string ModName = "2311";
        public const string ModCaption = "离职申请";
        public const string ModRightName = "HR_EmpDimissionBill";
        public const string ModRightNameEdit = "HR_EmpDimissionBill_Edit";
        public const string ModRightNameCheck = "HR_EmpDimissionBill_Check";
        public const string ModRightNameClose = "HR_EmpDimissionBill_Close";
        public const string ModRightNameDelete = "HR_EmpDimissionBill_Delete";
        public const string ModRightNameMoney = "HR_EmpDimissionBill_Money";
        public const string ModRightNameQty = "HR_EmpDimissionBill_Qty";

        /// <summary>
        /// Set true by save, delete, check, close and void actions, and also by a delete that
        /// fails.
        /// </summary>
        public bool BillChange;
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        public bool grdStatus;
        private grproLib.GridppReport Report;

        public DAL.ClsHR_EmpDimissionBill BillNew = new DAL.ClsHR_EmpDimissionBill();
        public DAL.ClsHR_EmpDimissionBill BillOld = new DAL.ClsHR_EmpDimissionBill();
        private Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
        private BLL.FrmMonthCalendar oSelectDate = new BLL.FrmMonthCalendar();

        public HR_EmpDimissionBill()
        {
            InitializeComponent();
        }
    }
}
