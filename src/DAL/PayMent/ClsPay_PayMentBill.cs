/*
 * Payroll payment bill of type 2202 with header and detail tables, plus two operations that set or
 * clear the paid flag on one detail line. Both route through a private helper that runs a single
 * update outside any transaction. The helper turns an exception into a false result and puts the
 * message in sReturn.
 */
namespace DAL
{
    using System;
    using System.Data.SqlClient;

    public class ClsPay_PayMentBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_PayMentBillMain, Model.ClsPay_PayMentBillSub>
    {
        public ClsPay_PayMentBill()
        {
            BillType = "2202"; MvarItemKey = "Pay_PayMentBillMain"; MvarItemKeySub = "Pay_PayMentBillSub";
        }

        /// <summary>
        /// 支付：标记工资单的一行已付
        /// </summary>
        public bool PayFlagBill(long HInterID, long HSubID, string HPayRemark, ref string sReturn)
        {
            return Fun_SetPay(HInterID, HSubID, "HPayStatus=1,HPayRemark=@HRemark", HPayRemark, ref sReturn);
        }

        /// <summary>
        /// 未付：取消一行的支付标记
        /// </summary>
        public bool AbandonPayFlag(long HInterID, long HSubID, string HUnPayRemark, ref string sReturn)
        {
            return Fun_SetPay(HInterID, HSubID, "HPayStatus=0,HUnPayRemark=@HRemark", HUnPayRemark, ref sReturn);
        }

        private bool Fun_SetPay(long HInterID, long HSubID, string sSet, string sRemark, ref string sReturn)
        {
            try
            {
                // HSubID is matched against HEntryID. The SET text is fixed by the two callers,
                // and a null remark is stored as an empty string. A line that matches nothing
                // changes nothing, because the affected count is not checked.
                Sub_Run(new SQLHelper.ClsCN(), "update Pay_PayMentBillSub set " + sSet + " where HInterID=@HInterID and HEntryID=@HEntryID",
                    new SqlParameter("@HRemark", sRemark ?? ""), new SqlParameter("@HInterID", HInterID), new SqlParameter("@HEntryID", HSubID));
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
