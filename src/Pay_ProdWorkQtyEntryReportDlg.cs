/*
 * Collects report filters: a start and end date plus a start and end material code, all public so
 * the caller can read them. Load restores the group box values saved under the form name, and OK
 * saves them again. Buttons record the outcome in IsOk and only hide the form, so the same
 * instance and its values can be shown again.
 */
using System;
using System.Windows.Forms;
using BLL;
using DBUtility;


namespace PayM
{
    /// <summary>
    /// 生产工作量统计-过滤
    /// </summary>
    public partial class Pay_ProdWorkQtyEntryReportDlg : Form
    {

        public Int32 IsOk = 0;     //0表示没操作，1表示确定，2表示取消
        public Pay_ProdWorkQtyEntryReportDlg()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 取消
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            IsOk = 2;
            this.Visible = false;
        }
        /// <summary>
        /// 确定
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.SaveControlInfo(groupBox2, this.Name);
            IsOk = 1;
            this.Visible = false;
        }

        private void Pay_ProdWorkQtyEntryReportDlg_Activated(object sender, EventArgs e)
        {
            // Reset each time the dialog is activated, so a caller sees only the latest OK or
            // Cancel.
            IsOk = 0;    
        }

        private void Pay_ProdWorkQtyEntryReportDlg_Load(object sender, EventArgs e)
        {
            Gy_BaseFun.GetControlInfo(groupBox2, this.Name);
        }

        private void chkHSumFlag_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cmdHBMaterID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_K3.SetTextByMater_K3(txtHBMaterID);
            // An empty end code is filled with the start code, so picking one material gives a
            // range covering just that material.
            if (txtHEMaterID.Text.Trim() == "")
            {
                txtHEMaterID.Text = txtHBMaterID.Text;     
            }

        }

        private void cmdHEMaterID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_K3.SetTextByMater_K3(txtHEMaterID); 
        }
    }
}
