/*
 * Head-only bill base that adds department, group and employee IDs to the columns inherited from
 * DBUtility.ClsXt_BaseBillMain.
 */
namespace Model
{
    using System;

    /// <summary>
    /// 表头单据（无表体）共有的表头列：部门、班组、职员
    /// </summary>
    public class ClsXt_HeadBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID;
        public long HGroupID;
        public long HEmpID;
    }
}
