/*
 * Entry row of a contract record. It opens with the common entry block that the other entry
 * classes here repeat: entry ID, remark, source bill link, relation quantity and money, and close
 * info. After that come the contract number, company and type, the booking and contract dates, and
 * four message fields.
 */
namespace Model
{
    using System;

    /// <summary>
    /// 合同记录 表体 (HR_ContractBookBillSub)
    /// </summary>
    public class ClsHR_ContractBookBillSub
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
        /// <summary>
        /// Starts as today's date when the object is built, not as an empty value.
        /// </summary>
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
        public string HContractNo = "";
        public string HContractComp = "";
        public string HContractType = "";
        /// <summary>
        /// The contract dates are plain strings, so this class enforces no date format or begin/end
        /// order.
        /// </summary>
        public string HBookDate = "";
        public string HContractBDate = "";
        public string HContractEDate = "";
        public string HIsEnd = "";
        public string HMsgUser = "";
        public string HMsgTime = "";
        public string HMsgFlag = "";
        public string HMsgEndFlag = "";
    }
}
