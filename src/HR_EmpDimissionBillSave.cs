/*
 * Validates the header and writes it as one bill record. Sub_AllowSave checks the employee and the
 * bill number. Sub_SaveBill then builds a fresh BillNew from the controls. In add or copy state it
 * inserts that record; otherwise it updates the row with BillOld's ID. On success the form returns
 * to browse state.
 */
using System;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using Model;
#region 说明
/*
日    期: 2014年5月9日
 */
#endregion
namespace PayM
{
    public partial class HR_EmpDimissionBill : Form
    {
        #region 处理保存数据

        /// <summary>
        /// Returns false after showing a message at the first rule that fails. An employee counts
        /// as chosen only when the box's Tag parses to a non-zero ID; a blank picker holds "0".
        /// </summary>
        private bool Sub_AllowSave()
        {
            
            //职员头不能为空 

            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("职员没有选择！", "提示");
                return false;
            }

            // The duplicate check receives the trimmed number, the current status and BillOld's
            // ID.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {

                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }


            // With IsNullRow returning true, the loop visits each row without breaking and does
            // not change the result.
            for (int j = 0; j < grdMain.RowCount;j++ )
            {
                if (!IsNullRow(j))
                {
                    break;
                }
            }

            return true;
        }
        //保存单据 
        private bool Sub_SaveBill()
        {
            ClsHR_EmpDimissionBillSub oSubModel;
            oSubModel = new ClsHR_EmpDimissionBillSub();
            // BillNew is rebuilt on every save, so no value from an earlier attempt carries over.
            BillNew = new DAL.ClsHR_EmpDimissionBill();

            this.lblCaption.Focus();

            if (!Sub_AllowSave()) { return false; }
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.单据编辑态)
            {
                // Edit and copy states reuse BillOld's ID; in add state the ID stays as the new
                // object has it.
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.单据复制态)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }

            int HYear = 0;
            int HPeriod = 0;
            string sReturn = "";

            // The bill date must pass the year and period check, which also returns the year and
            // period stored on the record.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref HYear, ref HPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return false;
            }
            BillNew.omodel.HYear = HYear;
            BillNew.omodel.HPeriod = HPeriod;
            BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            // IDs come from each picker's Tag, so a blank picker gives 0.
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HPostID = ClsPub.isLong(txtHPostID.Tag);
            BillNew.omodel.HInComDate = this.dtpHInComDate.Value;
            BillNew.omodel.HDimissionType = ClsPub.isStrNull(cmbHDimissionType.Text);
            BillNew.omodel.HBlighty = ClsPub.isStrNull(txtHBlighty.Text);
            BillNew.omodel.HDimissionDate = dtpHDimissionDate.Value;
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HDeptAdvice = ClsPub.isStrNull(txtHDeptAdvice.Text);
            BillNew.omodel.HAssManagerAdvice = ClsPub.isStrNull(txtHAssManagerAdvice.Text);
            BillNew.omodel.HGManagerAdvice = ClsPub.isStrNull(txtHGManagerAdvice.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);
            BillNew.omodel.HRemark = ClsPub.isStrNull(txtHRemark.Text);
            bool binfo;
            // Add and copy states insert. Every other state updates the row with the kept ID.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.单据新增态 || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.单据复制态)
            {
                binfo = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                binfo = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (binfo)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.单据新增态 || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.单据复制态)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.单据浏览态;
                    // After an insert, BillOld takes whatever HInterID BillNew holds, so
                    // Sub_ShowBill can display the saved bill. An edit just returns to browse
                    // state without reloading.
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.单据编辑态)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.单据浏览态;                    
                }
                // Runs for both insert and update, so the toolbar leaves the save and abandon
                // buttons behind.
                Sub_OperStatus();               
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }

           

        }
        #endregion


    }
}
