/*
 * Head of an employee initial change bill, adding department and group IDs.
 */
namespace Model
{
    using System;

    public class ClsPay_EmpInitChangeBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID, HGroupID;
    }
}
