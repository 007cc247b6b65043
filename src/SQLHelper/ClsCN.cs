namespace SQLHelper
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using Pub_Class;

    /// <summary>
    /// The module database (connection string "ClsCN" of PayM.exe.config). Without BeginTran each call
    /// opens and closes its own connection; between BeginTran and Commit/RollBack all calls share one
    /// connection and transaction.
    /// </summary>
    public class ClsCN : ClsSqlHelper
    {
        private readonly string HConnStr;
        private SqlConnection HConn;
        private SqlTransaction HTran;

        public ClsCN() : this("ClsCN")
        {
        }

        protected ClsCN(string sConnName)
        {
            HConnStr = ConfigurationManager.ConnectionStrings[sConnName].ConnectionString;
        }

        /// <summary>
        /// The rows as a DataSet whose table is named sTableName; null on failure, the reason in
        /// ClsPub.sExeReturnInfo.
        /// </summary>
        public override DataSet RunProcReturn(string sSql, string sTableName)
        {
            return RunProcReturn(sSql, sTableName, ref ClsPub.sExeReturnInfo);
        }

        public override DataSet RunProcReturn(string sSql, string sTableName, ref string sReturn)
        {
            return RunProcReturn(sSql, sTableName, ref sReturn, new SqlParameter[0]);
        }

        public DataSet RunProcReturn(string sSql, string sTableName, params SqlParameter[] ps)
        {
            return RunProcReturn(sSql, sTableName, ref ClsPub.sExeReturnInfo, ps);
        }

        private DataSet RunProcReturn(string sSql, string sTableName, ref string sReturn, SqlParameter[] ps)
        {
            try
            {
                DataSet ds = new DataSet();
                Sub_Run(sSql, ps, cmd => new SqlDataAdapter(cmd).Fill(ds, sTableName));
                return ds;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Runs the statements; throws on failure.
        /// </summary>
        public override void RunProc(string sSql)
        {
            RunProc(sSql, new SqlParameter[0]);
        }

        public void RunProc(string sSql, params SqlParameter[] ps)
        {
            Sub_Run(sSql, ps, cmd => cmd.ExecuteNonQuery());
        }

        public void BeginTran()
        {
            HConn = new SqlConnection(HConnStr);
            HConn.Open();
            HTran = HConn.BeginTransaction();
        }

        public void Commit()
        {
            HTran.Commit();
            Sub_EndTran();
        }

        public void RollBack()
        {
            if (HTran != null && HTran.Connection != null) HTran.Rollback();
            Sub_EndTran();
        }

        private void Sub_EndTran()
        {
            HConn.Close();
            HTran = null;
            HConn = null;
        }

        private void Sub_Run(string sSql, SqlParameter[] ps, Action<SqlCommand> oRun)
        {
            SqlConnection oConn = HConn ?? new SqlConnection(HConnStr);
            try
            {
                if (HConn == null) oConn.Open();
                using (SqlCommand cmd = new SqlCommand(sSql, oConn, HTran))
                {
                    foreach (SqlParameter p in ps)
                    {
                        if (p.Value == null) p.Value = DBNull.Value;
                        cmd.Parameters.Add(p);
                    }
                    oRun(cmd);
                    cmd.Parameters.Clear();
                }
            }
            finally
            {
                if (HConn == null) oConn.Close();
            }
        }
    }
}
