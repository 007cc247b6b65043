/*
 * Filter dialog for a report: it collects a date range, a department range and an employee range
 * from the controls in groupBox2. Load passes groupBox2 and this.Name to GetControlInfo, and OK
 * passes the same pair to SaveControlInfo. OK and Cancel only hide the form, so the caller can
 * still read IsOk and the public controls afterwards.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using DAL;

namespace PayM
{
    public partial class Pay_WorkTimesPayMentEntryReportDlg : Form
    {
        /// <summary>
        /// 0 while the dialog is active (reset on each Activated), 1 after OK, 2 after Cancel.
        /// </summary>
        public int IsOk=0;

        public Pay_WorkTimesPayMentEntryReportDlg()
        {
            InitializeComponent();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            IsOk = 2;
            this.Visible = false;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {

            // Runs before IsOk is set and the form is hidden, using this.Name as the same key Load
            // uses.
            DBUtility.Gy_BaseFun.SaveControlInfo(groupBox2, this.Name); 
             
             
            IsOk = 1;           
            this.Visible = false;
        }

        private void Pay_WorkTimesPayMentEntryReportDlg_Activated(object sender, EventArgs e)
        {
            IsOk = 0;
        }

        private void Pay_WorkTimesPayMentEntryReportDlg_Load(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.GetControlInfo(groupBox2, this.Name); 
        }

        private void chkHSumFlag_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cmdHBDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByDept(txtHBDeptID, true);
            // Copies the begin department into the end box only when the end box is blank, so an
            // end value already chosen is kept.
            if (txtHEDeptID.Text.Trim() == "")
            {
                txtHEDeptID.Text = txtHBDeptID.Text;
            }
        }

        private void cmdHEDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByDept(txtHEDeptID, true);
        }

        private void cmdHBEmpID_Click(object sender, EventArgs e)
        {
            ClsGy_Employee_View ClsGy_Employee_View1 = new ClsGy_Employee_View();
            // On success Text gets the employee number and Tag the item ID as a string; otherwise
            // both are cleared, with Tag set to "0".
            if (ClsGy_Employee_View1.RefreshView())
            {
                txtHBEmpID.Text = ClsGy_Employee_View1.oModel.HNumber;
                txtHBEmpID.Tag = ClsGy_Employee_View1.oModel.HItemID.ToString();

                // Only the number is copied; txtHEEmpID.Tag is left unchanged.
                if (txtHEEmpID.Text.Trim() == "")
                {
                    txtHEEmpID.Text = ClsGy_Employee_View1.oModel.HNumber;
                }
            }
            else
            {
                txtHBEmpID.Tag = "0";
                txtHBEmpID.Text = "";
            }
        }

        private void cmdHEEmpID_Click(object sender, EventArgs e)
        {
            ClsGy_Employee_View ClsGy_Employee_View1 = new ClsGy_Employee_View();
            if (ClsGy_Employee_View1.RefreshView())
            {
                txtHEEmpID.Text = ClsGy_Employee_View1.oModel.HNumber;
                txtHEEmpID.Tag = ClsGy_Employee_View1.oModel.HItemID.ToString();
            }
            else
            {
                txtHEEmpID.Tag = "0";
                txtHEEmpID.Text = "";
            }
        }
    }
}
