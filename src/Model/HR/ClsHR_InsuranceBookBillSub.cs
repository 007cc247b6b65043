/*
 * Entry row of insurance registration. It adds an insurance item ID, a booking number, and
 * booking, start and end dates (kept as strings) to the common entry columns.
 */
namespace Model
{
    using System;

    /// <summary>
    /// 保险登记 表体 (HR_InsuranceBookBillSub)
    /// </summary>
    public class ClsHR_InsuranceBookBillSub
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
        /// <summary>
        /// Numeric ID of the insurance item; it stays 0 while unset.
        /// </summary>
        public long HInsuranceID;
        public string HBookNo = "";
        public string HBookDate = "";
        public string HBeginDate = "";
        public string HEndDate = "";
    }
}
