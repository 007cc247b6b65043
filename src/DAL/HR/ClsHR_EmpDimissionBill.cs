/*
 * Header-only resignation bill of type 2311. It adds one step that copies the bill's resignation
 * date onto the employee record the bill names, and reports any exception through sReturn.
 */
namespace DAL
{
    using System;
    using System.Data.SqlClient;

    /// <summary>
    /// 离职申请单 [2311]
    /// </summary>
    public class ClsHR_EmpDimissionBill : DBUtility.ClsXt_BaseBill<Model.ClsHR_EmpDimissionBillMain, Model.ClsHR_EmpDimissionBillSub>
    {
        public ClsHR_EmpDimissionBill()
        {
            BillType = "2311"; MvarItemKey = "HR_EmpDimissionBillMain"; MvarItemKeySub = "";
        }

        /// <summary>
        /// 离职: 把单据的离职日期写到职员档案
        /// </summary>
        public bool DimissionBill(long HInterID, ref string sReturn)
        {
            try
            {
                SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
                // HInterID selects both the date and the employee. The affected-row count is not
                // checked, so a key with no bill updates nothing and still returns true unless
                // RunProc throws.
                oCn.RunProc("update Gy_Employee set HDimissionDate=(select HDimissionDate from HR_EmpDimissionBillMain where HInterID=@HInterID) where HItemID=(select HEmpID from HR_EmpDimissionBillMain where HInterID=@HInterID)",
                    new SqlParameter("@HInterID", HInterID));
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }
    }
}
