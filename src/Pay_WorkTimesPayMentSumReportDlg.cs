/*
 * Collects report filters (a date range, a department range and an employee range) and hands them
 * back through public fields while the form stays alive. Load restores the last saved entries of
 * groupBox2 and OK saves them. OK and Cancel set IsOk and hide the form rather than closing it.
 * Activated resets IsOk to 0 each time the form is shown again.
 */
using System;
using System.Windows.Forms;

namespace PayM
{
    public partial class Pay_WorkTimesPayMentSumReportDlg : Form
    {
        /// <summary>
        /// 0 while the dialog is active, 1 after OK, 2 after Cancel.
        /// </summary>
        public int IsOk = 0;

        //公共
        public DateTimePicker dtpHEDate;
        public DateTimePicker dtpHBDate;
        public TextBox txtHEDeptID;
        public TextBox txtHBDeptID;
        public TextBox txtHEEmpID;
        public TextBox txtHBEmpID;
        public Pay_WorkTimesPayMentSumReportDlg()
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
            // Saving before hiding lets the next Load restore these same entries.
            DBUtility.Gy_BaseFun.SaveControlInfo(groupBox2,this.Name);
            IsOk = 1;
            this.Visible = false;
        }

        private void Pay_WorkTimesPayMentSumReportDlg_Activated(object sender, EventArgs e)
        {
            IsOk = 0;
        }

        private void Pay_WorkTimesPayMentSumReportDlg_Load(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.GetControlInfo(groupBox2,this.Name);
        }

        private void chkHSumFlag_CheckedChanged(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// If the end box is empty, the start department is copied into it, so one pick gives a
        /// single-department range.
        /// </summary>
        private void cmdHBDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByDept(txtHBDeptID, true);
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
            DAL.ClsGy_Employee_View oField = new DAL.ClsGy_Employee_View();

            // On a selection, Text takes HNumber and Tag takes HItemID as a string. With no
            // selection, Text is cleared and Tag becomes "0".
            if (oField.RefreshView())
            {
                txtHBEmpID.Text = oField.oModel.HNumber;
                txtHBEmpID.Tag = oField.oModel.HItemID.ToString();
                // Only the end box's Text is filled here; its Tag is left as it was.
                if (txtHEEmpID.Text.Trim() == "")
                {
                    txtHEEmpID.Text = oField.oModel.HNumber;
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
            DAL.ClsGy_Employee_View oField = new DAL.ClsGy_Employee_View();

            if (oField.RefreshView())
            {
                txtHEEmpID.Text = oField.oModel.HNumber;
                txtHEEmpID.Tag = oField.oModel.HItemID.ToString();

            }
            else
            {
                txtHEEmpID.Tag = "0";
                txtHEEmpID.Text = "";
            }
        }
    }
}
