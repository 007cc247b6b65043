namespace Model
{
    /// <summary>
    /// 委外入库单 表头 (Kf_InceptEntOutBillMain)
    /// </summary>
    public class ClsKf_InceptEntOutBillMain : DBUtility.ClsXt_BaseBillMain
    {
    }
}
