/*
 * Data access for the error work-hours dispatch bill, with main and detail tables, plus two direct
 * queries: a duplicate check on department, group and source request, and an update of the
 * progress status. Both queries put the reason in sReturn and return false instead of throwing.
 */
namespace DAL
{
    using System;
    using System.Data.SqlClient;

    public class ClsPay_ErrWorkTimesSendBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_ErrWorkTimesSendBillMain, Model.ClsPay_ErrWorkTimesSendBillSub>
    {
        public ClsPay_ErrWorkTimesSendBill()
        {
            BillType = "2232"; MvarItemKey = "Pay_ErrWorkTimesSendBillMain"; MvarItemKeySub = "Pay_ErrWorkTimesSendBillSub";
        }

        /// <summary>
        /// 同一张申请单不能重复派给同一部门班组
        /// </summary>
        public bool DeptGroup(long HDeptID, long HGroupID, long HSourceInterID, long HInterID, ref string sReturn)
        {
            try
            {
                // The HInterID<>@HInterID term leaves out the bill being edited, so re-saving it
                // is not counted as a duplicate of itself; any other bill with the same
                // department, group and source request makes the check fail.
                if (Fun_GetTable(new SQLHelper.ClsCN(), "select HBillNo from Pay_ErrWorkTimesSendBillMain where HDeptID=@HDeptID and HGroupID=@HGroupID and HSourceInterID=@HSourceInterID and HInterID<>@HInterID",
                    new SqlParameter("@HDeptID", HDeptID), new SqlParameter("@HGroupID", HGroupID),
                    new SqlParameter("@HSourceInterID", HSourceInterID), new SqlParameter("@HInterID", HInterID)).Rows.Count > 0)
                {
                    sReturn = "该申请单已经派给此部门班组！";
                    return false;
                }
                sReturn = "";
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 改写派工单的进度状态（下达、实施中、完工）
        /// </summary>
        public bool UpdateNowStatus(long HInterID, string HNowStatus, ref string sReturn)
        {
            try
            {
                // Only the main row's status changes, and a null status is written as an empty
                // string; no row count is checked, so an unknown HInterID is not reported here.
                Sub_Run(new SQLHelper.ClsCN(), "update Pay_ErrWorkTimesSendBillMain set HNowStatus=@HNowStatus where HInterID=@HInterID",
                    new SqlParameter("@HNowStatus", HNowStatus ?? ""), new SqlParameter("@HInterID", HInterID));
                sReturn = "";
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
