namespace Pub_Class
{
    using System.Data;

    /// <summary>
    /// Runs SQL on one database (SQLHelper.ClsCN, ClsCNK32).
    /// </summary>
    public abstract class ClsSqlHelper
    {
        public abstract DataSet RunProcReturn(string sSql, string sTableName);
        public abstract DataSet RunProcReturn(string sSql, string sTableName, ref string sReturn);
        public abstract void RunProc(string sSql);
    }
}
