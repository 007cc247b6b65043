namespace Model
{
    /// <summary>
    /// 委外入库单 表体
    /// </summary>
    public class ClsKf_InceptEntOutBillSub
    {
    }
}
