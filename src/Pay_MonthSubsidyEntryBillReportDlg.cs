/*
 * Collects a year, a month and a department code range for the subsidy and recharge reports. The
 * caller shows the dialog, waits for IsOk to become 1 or 2, and then reads the public controls
 * directly. Both buttons only hide the form, so the same instance keeps its values between
 * showings. Load fills the lists and restores the values saved under the form's Name, and OK saves
 * them again.
 */
namespace PayM
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 过滤条件：会计年、会计月、部门代码范围（补助统计表、充值统计表）
    /// </summary>
    public class Pay_MonthSubsidyEntryBillReportDlg : Form
    {
        private GroupBox groupBox2;
        private Button cmdOK;
        private Button cmdCancel;
        private Button cmdHDeptID;
        private Button cmdHEDeptID;
        protected Label lblPeriod;
        public ComboBox cmbYear;
        public ComboBox cmbPeriod;
        public TextBox txtHDeptID;
        public TextBox txtHEDeptID;
        /// <summary>
        /// 0 显示中，1 确定，2 取消
        /// </summary>
        public int IsOk = 0;

        public Pay_MonthSubsidyEntryBillReportDlg()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.groupBox2 = new GroupBox();
            this.cmbYear = new ComboBox();
            this.cmbPeriod = new ComboBox();
            this.txtHDeptID = new TextBox();
            this.txtHEDeptID = new TextBox();
            this.cmdHDeptID = new Button();
            this.cmdHEDeptID = new Button();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.lblPeriod = Fun_Label("会计月", 220, 29);
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbYear.SetBounds(71, 25, 115, 20);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPeriod.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
            this.cmbPeriod.SetBounds(277, 25, 115, 20);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.SetBounds(71, 67, 115, 21);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Text = "…";
            this.cmdHDeptID.SetBounds(186, 66, 22, 22);
            this.cmdHDeptID.Click += new EventHandler(this.cmdHDeptID_Click);
            this.txtHEDeptID.Name = "txtHEDeptID";
            this.txtHEDeptID.SetBounds(277, 67, 115, 21);
            this.cmdHEDeptID.Name = "cmdHEDeptID";
            this.cmdHEDeptID.Text = "…";
            this.cmdHEDeptID.SetBounds(392, 66, 22, 22);
            this.cmdHEDeptID.Click += new EventHandler(this.cmdHEDeptID_Click);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.SetBounds(13, 9, 428, 105);
            this.groupBox2.Controls.AddRange(new Control[] { this.cmbYear, this.cmbPeriod, this.txtHDeptID, this.cmdHDeptID, this.txtHEDeptID, this.cmdHEDeptID,
                Fun_Label("会计年", 14, 29), this.lblPeriod, Fun_Label("部   门", 20, 71), Fun_Label("至", 236, 71) });
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Text = "确定";
            this.cmdOK.SetBounds(269, 124, 68, 23);
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Text = "取消";
            this.cmdCancel.SetBounds(363, 124, 68, 23);
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.ClientSize = new Size(453, 158);
            this.Controls.AddRange(new Control[] { this.groupBox2, this.cmdOK, this.cmdCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Pay_MonthSubsidyEntryBillReportDlg";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "过滤条件";
            this.Load += new EventHandler(this.Pay_MonthSubsidyEntryBillReportDlg_Load);
            this.Activated += new EventHandler(this.Pay_MonthSubsidyEntryBillReportDlg_Activated);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds an auto-sized label at the given point; Pay_WorkTimesListDlg reuses it for its
        /// own labels.
        /// </summary>
        internal static Label Fun_Label(string sText, int x, int y)
        {
            Label o = new Label();
            o.AutoSize = true;
            o.Text = sText;
            o.Location = new Point(x, y);
            return o;
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByDept(txtHDeptID, true);
        }

        private void cmdHEDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByDept(txtHEDeptID, true);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            IsOk = 2;
            this.Visible = false;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Saving before hiding lets the next Load restore these choices.
            DBUtility.Gy_BaseFun.SaveControlInfo(groupBox2, this.Name);
            IsOk = 1;
            this.Visible = false;
        }

        private void Pay_MonthSubsidyEntryBillReportDlg_Activated(object sender, EventArgs e)
        {
            // Every activation, each reshow included, clears a result left from an earlier
            // showing.
            IsOk = 0;
        }

        private void Pay_MonthSubsidyEntryBillReportDlg_Load(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.SetComboxYear(cmbYear);
            DBUtility.Gy_BaseFun.SetComboxPeriod(cmbPeriod);
            // Runs after the lists are filled, because a DropDownList can only select an item it
            // already holds.
            DBUtility.Gy_BaseFun.GetControlInfo(groupBox2, this.Name);
        }
    }
}
