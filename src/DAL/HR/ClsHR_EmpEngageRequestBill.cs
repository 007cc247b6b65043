/*
 * Header-only job-application bill of type 2301. It adds an entry step that turns the application
 * into a new employee record and reports any exception through sReturn.
 */
namespace DAL
{
    using System;
    using System.Data.SqlClient;

    /// <summary>
    /// 求职申请单 [2301]
    /// </summary>
    public class ClsHR_EmpEngageRequestBill : DBUtility.ClsXt_BaseBill<Model.ClsHR_EmpEngageRequestBillMain, Model.ClsHR_EmpEngageRequestBillSub>
    {
        public ClsHR_EmpEngageRequestBill()
        {
            BillType = "2301"; MvarItemKey = "HR_EmpEngageRequestBillMain"; MvarItemKeySub = "";
        }

        /// <summary>
        /// 录入: 以单据号为职员代码, 把申请人写入职员档案
        /// </summary>
        public bool InPutBill(long HInterID, ref string sReturn)
        {
            try
            {
                SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
                // The bill number becomes the employee code, and the new employee starts with
                // HStopflag 0. Each call runs a fresh insert, and a key that matches no bill
                // inserts no row.
                oCn.RunProc("insert into Gy_Employee (HNumber, HName, HStopflag) select HBillNo, HName, 0 from HR_EmpEngageRequestBillMain where HInterID=@HInterID",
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
