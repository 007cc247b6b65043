/*
 * Entry row of certificate records. After the common entry columns come the certificate type,
 * number and name, its dates and status, post and department as text, and the same four message
 * fields as the contract entry row.
 */
namespace Model
{
    using System;

    /// <summary>
    /// 证照记录 表体 (HR_PaperPhotoBillSub)
    /// </summary>
    public class ClsHR_PaperPhotoBillSub
    {
        public long HEntryID;
        public string HRemark = "";
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillNo = "";
        public string HSourceBillType = "";
        public double HRelationQty;
        public double HRelationMoney;
        public string HCloseMan = "";
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
        public string HPaperType = "";
        public string HPaperNo = "";
        public string HPaperName = "";
        public string HSend = "";
        /// <summary>
        /// The issue date and validity range are strings, so nothing here checks that HBDate comes
        /// before HEDate.
        /// </summary>
        public string HPaperDate = "";
        public string HBDate = "";
        public string HEDate = "";
        public string HPaperStatus = "";
        public string HPost = "";
        public string HDept = "";
        public string HMsgUser = "";
        public string HMsgTime = "";
        public string HMsgFlag = "";
        public string HMsgEndFlag = "";
    }
}
