/*
 * Collects the filters for the attendance summary: year, month, one department, audit status and
 * employee type. Both buttons only hide the form, and the caller reads the public controls once
 * IsOk is 1. Load fills the lists, with an "all" entry first in each, and then restores the values
 * saved under the form's Name. OK saves them again before hiding.
 */
namespace PayM
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 过滤条件：会计年、会计月、部门（Tag 为部门内码，空为全部）、审核状态、职员类型（考勤汇总表）
    /// </summary>
    public class Pay_WorkTimesListDlg : Form
    {
        private GroupBox groupBox2;
        private Button cmdOK;
        private Button cmdCancel;
        private Button cmdHDeptID;
        public ComboBox cmbYear;
        public ComboBox cmbPeriod;
        public TextBox txtHDeptID;
        public ComboBox cmbHStatus;
        public ComboBox cmbHEmpType;
        /// <summary>
        /// 0 显示中，1 确定，2 取消
        /// </summary>
        public int IsOk = 0;

        public Pay_WorkTimesListDlg()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.groupBox2 = new GroupBox();
            this.cmbYear = new ComboBox();
            this.cmbPeriod = new ComboBox();
            this.txtHDeptID = new TextBox();
            this.cmdHDeptID = new Button();
            this.cmbHStatus = new ComboBox();
            this.cmbHEmpType = new ComboBox();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbYear.SetBounds(71, 25, 115, 20);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPeriod.SetBounds(277, 25, 115, 20);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.SetBounds(71, 67, 321, 21);
            this.txtHDeptID.TextChanged += new EventHandler(this.txtHDeptID_TextChanged);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Text = "…";
            this.cmdHDeptID.SetBounds(392, 66, 22, 22);
            this.cmdHDeptID.Click += new EventHandler(this.cmdHDeptID_Click);
            this.cmbHStatus.Name = "cmbHStatus";
            this.cmbHStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbHStatus.Items.AddRange(new object[] { "全部", "已审核", "未审核" });
            this.cmbHStatus.SetBounds(71, 109, 115, 20);
            this.cmbHEmpType.Name = "cmbHEmpType";
            this.cmbHEmpType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbHEmpType.SetBounds(277, 109, 115, 20);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.SetBounds(13, 9, 428, 147);
            this.groupBox2.Controls.AddRange(new Control[] { this.cmbYear, this.cmbPeriod, this.txtHDeptID, this.cmdHDeptID, this.cmbHStatus, this.cmbHEmpType,
                Pay_MonthSubsidyEntryBillReportDlg.Fun_Label("会计年", 14, 29), Pay_MonthSubsidyEntryBillReportDlg.Fun_Label("会计月", 220, 29),
                Pay_MonthSubsidyEntryBillReportDlg.Fun_Label("部   门", 20, 71), Pay_MonthSubsidyEntryBillReportDlg.Fun_Label("状   态", 20, 113),
                Pay_MonthSubsidyEntryBillReportDlg.Fun_Label("职员类型", 214, 113) });
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Text = "确定";
            this.cmdOK.SetBounds(269, 166, 68, 23);
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Text = "取消";
            this.cmdCancel.SetBounds(363, 166, 68, 23);
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.ClientSize = new Size(453, 200);
            this.Controls.AddRange(new Control[] { this.groupBox2, this.cmdOK, this.cmdCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Pay_WorkTimesListDlg";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "过滤条件";
            this.Load += new EventHandler(this.Pay_WorkTimesListDlg_Load);
            this.Activated += new EventHandler(this.Pay_WorkTimesListDlg_Activated);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByDept(txtHDeptID);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the text clears Tag, so typed text with no Tag leaves the department
            // filter empty, which means all departments.
            txtHDeptID.Tag = null;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            IsOk = 2;
            this.Visible = false;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.SaveControlInfo(groupBox2, this.Name);
            IsOk = 1;
            this.Visible = false;
        }

        private void Pay_WorkTimesListDlg_Activated(object sender, EventArgs e)
        {
            IsOk = 0;
        }

        private void Pay_WorkTimesListDlg_Load(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.SetComboxYear(cmbYear);
            DBUtility.Gy_BaseFun.SetComboxPeriod(cmbPeriod);
            // Index 0 is "全部", so every status is included by default.
            cmbHStatus.SelectedIndex = 0;
            // Added first so that index 0 always means every type, whatever the query returns.
            cmbHEmpType.Items.Add("全部");
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select distinct HEmpType from Gy_Employee where HEmpType<>''", "Gy_Employee");
            // If the query fails, only the "all" entry is available.
            if (ds != null)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Items are the distinct non-empty HEmpType values of Gy_Employee.
                    cmbHEmpType.Items.Add(Pub_Class.ClsPub.isStrNull(dr[0]));
                }
            }
            cmbHEmpType.SelectedIndex = 0;
            // Restores the saved values only after every list has its items.
            DBUtility.Gy_BaseFun.GetControlInfo(groupBox2, this.Name);
        }
    }
}
