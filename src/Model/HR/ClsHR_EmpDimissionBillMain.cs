/*
 * Head of a resignation application. It holds the employee, department and post IDs, the hire and
 * resignation dates (both default to today), the resignation type, and three advice strings from
 * the approval levels.
 */
namespace Model
{
    using System;

    /// <summary>
    /// 离职申请单 表头 (HR_EmpDimissionBillMain)
    /// </summary>
    public class ClsHR_EmpDimissionBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HEmpID;
        public long HDeptID;
        public long HPostID;
        public DateTime HInComDate = DateTime.Today;
        public DateTime HDimissionDate = DateTime.Today;
        public string HDimissionType = "";
        public string HBlighty = "";
        public string HDeptAdvice = "";
        public string HAssManagerAdvice = "";
        public string HGManagerAdvice = "";
    }
}
