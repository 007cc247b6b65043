/*
 * Promotion bill head: the head-only base's department, group and employee, plus the old and new
 * post and a reason.
 */
namespace Model
{
    using System;

    /// <summary>
    /// 人员晋升单 表头 (HR_EmpUpChangeBillMain)
    /// </summary>
    public class ClsHR_EmpUpChangeBillMain : ClsXt_HeadBillMain
    {
        public long HOldPostID;
        public long HPostID;
        public string HReason = "";
    }
}
