/*
 * Dialog that adds one manual subsidy row for one employee in a chosen year and month. The
 * employee box's Tag holds the selected employee ID: the picker button sets it, and any edit to
 * the text clears it. On save, the dialog checks the ID and the amount, then inserts one row that
 * copies the employee's code and name from Gy_Employee.
 */
namespace PayM
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;
    using Pub_Class;

    /// <summary>
    /// 补助新增：给一个职员某年某月加一笔手工补助（Pay_MonthSubsidyEntryBill，类型 手工补助，本月补贴重算时保留）
    /// </summary>
    public class Pay_MonthSubsidyEntryBillAdd : Form
    {
        private Button cmdOK;
        private Button cmdCancel;
        private Button cmdHEmpID;
        public ComboBox cmbYear;
        public ComboBox cmbPeriod;
        public TextBox txtHEmpID;
        public TextBox txtHMoney;

        public Pay_MonthSubsidyEntryBillAdd()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.cmbYear = new ComboBox();
            this.cmbPeriod = new ComboBox();
            this.txtHEmpID = new TextBox();
            this.cmdHEmpID = new Button();
            this.txtHMoney = new TextBox();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.SuspendLayout();
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbYear.SetBounds(71, 20, 115, 20);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPeriod.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
            this.cmbPeriod.SetBounds(277, 20, 115, 20);
            this.txtHEmpID.Name = "txtHEmpID";
            this.txtHEmpID.SetBounds(71, 58, 115, 21);
            this.txtHEmpID.TextChanged += new EventHandler(this.txtHEmpID_TextChanged);
            this.cmdHEmpID.Name = "cmdHEmpID";
            this.cmdHEmpID.Text = "…";
            this.cmdHEmpID.SetBounds(186, 57, 22, 22);
            this.cmdHEmpID.Click += new EventHandler(this.cmdHEmpID_Click);
            this.txtHMoney.Name = "txtHMoney";
            this.txtHMoney.SetBounds(277, 58, 115, 21);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Text = "保存";
            this.cmdOK.SetBounds(230, 100, 68, 23);
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Text = "退出";
            this.cmdCancel.SetBounds(324, 100, 68, 23);
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.ClientSize = new Size(420, 140);
            this.Controls.AddRange(new Control[] { this.cmbYear, this.cmbPeriod, this.txtHEmpID, this.cmdHEmpID, this.txtHMoney, this.cmdOK, this.cmdCancel,
                Pay_MonthSubsidyEntryBillReportDlg.Fun_Label("会计年", 14, 24), Pay_MonthSubsidyEntryBillReportDlg.Fun_Label("会计月", 220, 24),
                Pay_MonthSubsidyEntryBillReportDlg.Fun_Label("职   员", 14, 62), Pay_MonthSubsidyEntryBillReportDlg.Fun_Label("金   额", 220, 62) });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Pay_MonthSubsidyEntryBillAdd";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "补助新增";
            this.ResumeLayout(false);
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByEmp(txtHEmpID);
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            // Clearing Tag on every text change stops a stale ID from staying behind after the
            // employee text has been edited.
            txtHEmpID.Tag = null;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // The save is refused while the ID read from Tag converts to 0.
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("请选择职员！", "提示");
                return;
            }
            // The save is also refused when the amount text converts to 0.
            if (ClsPub.isDoule(txtHMoney.Text) == 0)
            {
                MessageBox.Show("请输入金额！", "提示");
                return;
            }
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // The insert-select copies HNumber and HName from the matching Gy_Employee row, so
            // when no row has that HItemID the statement inserts nothing. Year and month come from
            // the combo box texts.
            oCn.RunProc("insert into Pay_MonthSubsidyEntryBill (HYear,HPeriod,HExpenseType,HEmpCode,HEmpName,HMoney) select @HYear,@HPeriod,'手工补助',HNumber,HName,@HMoney from Gy_Employee where HItemID=@HEmpID",
                new SqlParameter("@HYear", ClsPub.isInt(cmbYear.Text)), new SqlParameter("@HPeriod", ClsPub.isInt(cmbPeriod.Text)),
                new SqlParameter("@HMoney", ClsPub.isDoule(txtHMoney.Text)), new SqlParameter("@HEmpID", ClsPub.isLong(txtHEmpID.Tag)));
            MessageBox.Show("保存成功！", "提示");
            this.Close();
        }
    }
}
