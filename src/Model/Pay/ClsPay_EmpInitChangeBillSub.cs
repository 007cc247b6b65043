/*
 * Entry row that ties an employee to a material and a process, with a quantity and times. The
 * employee rate is a float, while the other amounts are doubles.
 */
namespace Model
{
    using System;

    public class ClsPay_EmpInitChangeBillSub
    {
        public long HEntryID, HSourceInterID, HSourceEntryID, HEmpID, HMaterID, HProcID;
        public string HRemark = "", HSourceBillNo = "", HSourceBillType = "", HCloseMan = "";
        public double HRelationQty, HRelationMoney, HQty, HTimes;
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
        public float HEmpRate;
    }
}
