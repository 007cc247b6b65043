/*
 * Fills the employee, department and post pickers. Each button opens a lookup view, and a
 * confirmed choice writes the name into the text box and the ID, as a string, into its Tag.
 * Sub_SaveBill reads that Tag back with ClsPub.isLong. The TextChanged handlers reset the Tag to
 * "0" whenever a box is left blank.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DBUtility;
using Model;
using Pub_Class;

namespace PayM
{
    public partial class HR_EmpDimissionBill : Form
    {
        #region 读取单据

        //读取选定的单据 
        private void FillSelectData(List<BillSelect> oList)
        { 

        }

        //显示一张单据
        private void Sub_WriteInForm(DataTable oTable, int i)
        {



            

        }



        #endregion



        #region 相关单据  

        #region 选 择 按 扭 事 件 处 理

        //职员
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
        
            DAL.ClsGy_Employee_View oFormView;
            oFormView = new DAL.ClsGy_Employee_View();
            //传出值回来 
            if (oFormView.RefreshView())
            {
                this.txtHEmpID.Text = oFormView.oModel.HName;
                // Storing the ID as text matches the "0" default, so isLong parses both alike.
                this.txtHEmpID.Tag = oFormView.oModel.HItemID.ToString();
            }
            else
            {
                // A cancelled lookup clears only the text. The Tag keeps its previous ID unless
                // txtHEmpID_TextChanged runs and resets it.
                this.txtHEmpID.Text = "";
            }
        }
        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHEmpID.Text.Trim() == "")
            {
                // Keeps Tag in step with a cleared box, so save treats it as no employee chosen.
                this.txtHEmpID.Tag = "0";
            }
        }

        //部门
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
        
            DAL.ClsIF_Department_View oFormView;
            oFormView = new DAL.ClsIF_Department_View();
            //传出值回来 
            if (oFormView.RefreshView())
            {
                this.txtHDeptID.Text = oFormView.oModel.HName;
                this.txtHDeptID.Tag = oFormView.oModel.HItemID.ToString();
            }
            else
            {
                // Same cancel rule as the employee picker: only the text is cleared here.
                this.txtHDeptID.Text = "";
            }
        }
        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHDeptID.Text.Trim() == "")
            {
                this.txtHDeptID.Tag = "0";
            }
        }
        //岗位
        private void cmdHPostID_Click(object sender, EventArgs e)
        {
        
            DAL.ClsGy_Post_View oFormView;
            oFormView = new DAL.ClsGy_Post_View();
            //传出值回来 
            if (oFormView.RefreshView())
            {
                this.txtHPostID.Text = oFormView.oModel.HName;
                this.txtHPostID.Tag = oFormView.oModel.HItemID.ToString();
            }
            else
            {
                // Same cancel rule: the Tag is left for txtHPostID_TextChanged to reset.
                this.txtHPostID.Text = "";
            }
        }
        private void txtHPostID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHPostID.Text.Trim() == "")
            {
                this.txtHPostID.Tag = "0";
            }
        }



        #endregion
        #endregion
    }
}
