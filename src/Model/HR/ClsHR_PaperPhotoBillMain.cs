namespace Model
{
    using System;

    /// <summary>
    /// 证照记录 表头 (HR_PaperPhotoBillMain)
    /// </summary>
    public class ClsHR_PaperPhotoBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HEmpID;
    }
}
