/*
 * Writes one row to Xt_OperLog per call, stamped with the database time. Every object argument is
 * converted with ToString, so none of them may be null, while HInterID stays numeric.
 */
namespace BLL
{
    using System.Data.SqlClient;

    /// <summary>
    /// 操作日志
    /// </summary>
    public static class Pub_Log
    {
        /// <summary>
        /// 写一条日志：用户、登录时间、公司、单据类型、单据内码、操作
        /// </summary>
        public static void Sub_InsertLog(object HUserID, object HLoginTime, object HCorpID, object HBillType, long HInterID, object HOper)
        {
            new SQLHelper.ClsCN().RunProc("insert into Xt_OperLog (HUserID, HLoginTime, HCorpID, HBillType, HInterID, HOper, HDate) values (@u, @l, @c, @t, @i, @o, getdate())",
                new SqlParameter("@u", HUserID.ToString()), new SqlParameter("@l", HLoginTime.ToString()), new SqlParameter("@c", HCorpID.ToString()),
                new SqlParameter("@t", HBillType.ToString()), new SqlParameter("@i", HInterID), new SqlParameter("@o", HOper.ToString()));
        }
    }
}
