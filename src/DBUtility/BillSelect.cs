/*
 * One selected source line: its bill type plus the header and entry IDs that identify it.
 */
namespace DBUtility
{
    /// <summary>
    /// 选中的一条源单分录
    /// </summary>
    public class BillSelect
    {
        public string BillType = "";
        public long BillMainID;
        public long BillSubID;
    }
}
