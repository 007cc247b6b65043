/*
 * Entry row of an employee change bill. After the common entry columns, each row names one
 * employee, gives the old and new department, group and post IDs side by side, and records a
 * reason.
 */
namespace Model
{
    using System;

    /// <summary>
    /// 人员异动表 表体 (HR_EmpChangeBillSub)
    /// </summary>
    public class ClsHR_EmpChangeBillSub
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
        public long HEmpID;
        /// <summary>
        /// Each old/new pair stays 0 until assigned, so a zero means the value was never set.
        /// </summary>
        public long HOldDeptID;
        public long HDeptID;
        public long HOldGroupID;
        public long HGroupID;
        public long HOldPostID;
        public long HPostID;
        public string HReason = "";
    }
}
