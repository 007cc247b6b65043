/*
 * Generic data access for document-style records. Each subclass names a header table and,
 * optionally, a detail table, and the base class maps the models' public fields to same-named
 * columns by reflection. ShowBill reads the header into a fresh model and the detail rows in
 * HEntryID order. Add, modify and delete each run in one transaction that writes the header,
 * replaces all detail rows and calls a hook for a second detail table. Status operations update
 * header columns without a transaction, and every public method turns an exception into false with
 * the message in sReturn.
 */
namespace DBUtility
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Reflection;
    using Pub_Class;

    /// <summary>
    /// 单据表头基类：每张单据表头表（…Main）都有的标准列
    /// </summary>
    public class ClsXt_BaseBillMain
    {
        /// <summary>
        /// Assigned by the database on insert. The header insert leaves it out, ModifyBill never
        /// writes it, and AddBill sets it from scope_identity() after commit.
        /// </summary>
        public long HInterID;
        public string HBillNo = "";
        /// <summary>
        /// A new model starts dated today.
        /// </summary>
        public DateTime HDate = DateTime.Today;
        public long HYear;
        public long HPeriod;
        public string HRemark = "";
        /// <summary>
        /// Set to 1 by AddBill and AbandonCheck, 2 by CheckBill, and 3 by CloseBill.
        /// </summary>
        public int HBillStatus;
        /// <summary>
        /// These dates are strings. When the column is a date column, Fun_ToDb parses them and
        /// writes null for blank or unparsable text.
        /// </summary>
        public string HChecker = "", HCheckDate = "", HCloseMan = "", HCloseDate = "", HDeleteMan = "", HDeleteDate = "";
        public string HMaker = "", HMakeDate = "", HUpDater = "", HUpDateDate = "", HInnerBillNo = "", HExplanation = "";
    }

    /// <summary>
    /// 单据基类：按表名 MvarItemKey（表头）、MvarItemKeySub（表体）存取单据，列名即模型的公共字段名
    /// </summary>
    public abstract class ClsXt_BaseBill
    {
        /// <summary>
        /// Header table name, concatenated directly into every SQL statement.
        /// </summary>
        public string BillType = "";
        public string MvarItemKey = "";
        /// <summary>
        /// An empty value means there is no detail table, and every detail read, save and delete is
        /// skipped.
        /// </summary>
        public string MvarItemKeySub = "";

        //修改时不覆盖的表头列（制单、审核、关闭、作废、状态由各自的操作写入）
        private static readonly string[] KeepCols = { "HInterID", "HMaker", "HMakeDate", "HChecker", "HCheckDate", "HCloseMan", "HCloseDate", "HDeleteMan", "HDeleteDate", "HBillStatus" };
        /// <summary>
        /// Static cache shared by all bills and keyed by table name. It is never cleared, so column
        /// types learned once stay for the whole process.
        /// </summary>
        private static readonly Dictionary<string, DataColumnCollection> SchemaColl = new Dictionary<string, DataColumnCollection>();

        /// <summary>
        /// The setter in the generic subclass casts, so ShowBill must assign an object of the same
        /// model type.
        /// </summary>
        protected internal abstract ClsXt_BaseBillMain MainModel { get; set; }
        protected abstract IList DetailList { get; }
        protected abstract Type DetailType { get; }

        /// <summary>
        /// 第二张表体：由子类保存（bDelete 时只删除）
        /// </summary>
        protected virtual void Sub_SaveOther(SQLHelper.ClsCN oCn, long HInterID, bool bDelete)
        {
        }

        /// <summary>
        /// 第二张表体：由子类读取
        /// </summary>
        protected virtual void Sub_ShowOther(SQLHelper.ClsCN oCn, long HInterID)
        {
        }

        #region 执行
        protected static DataTable Fun_GetTable(SQLHelper.ClsCN oCn, string sSql, params SqlParameter[] oParas)
        {
            // The table name "T" is arbitrary, because callers only use Tables[0].
            DataSet ds = oCn.RunProcReturn(sSql, "T", oParas);
            // A null or table-less result becomes an exception carrying ClsPub.sExeReturnInfo, so
            // every caller's try block handles query failure the same way.
            if (ds == null || ds.Tables.Count == 0)
            {
                throw new Exception(ClsPub.sExeReturnInfo);
            }
            return ds.Tables[0];
        }

        protected static void Sub_Run(SQLHelper.ClsCN oCn, string sSql, params SqlParameter[] oParas)
        {
            // Nothing here inspects a result; whether a failed statement surfaces depends on
            // RunProc throwing.
            oCn.RunProc(sSql, oParas);
        }

        private static DataColumnCollection Fun_Schema(SQLHelper.ClsCN oCn, string sTable)
        {
            // The lock makes check-then-add atomic across threads.
            lock (SchemaColl)
            {
                if (!SchemaColl.ContainsKey(sTable))
                {
                    // "top 0" returns column types without reading rows. If the query throws,
                    // nothing is cached and the next call retries.
                    SchemaColl[sTable] = Fun_GetTable(oCn, "select top 0 * from " + sTable).Columns;
                }
                return SchemaColl[sTable];
            }
        }

        private static SqlParameter Fun_Para(string sName, object oValue, Type oType)
        {
            // The parameter name is "@" plus the field name, which matches the column name used in
            // the generated SQL.
            SqlParameter p = new SqlParameter("@" + sName, Fun_DbType(oType));
            p.Value = Fun_ToDb(oValue, oType);
            return p;
        }

        private static SqlDbType Fun_DbType(Type t)
        {
            if (t == typeof(DateTime)) return SqlDbType.DateTime;
            if (t == typeof(long)) return SqlDbType.BigInt;
            if (t == typeof(int)) return SqlDbType.Int;
            if (t == typeof(short)) return SqlDbType.SmallInt;
            if (t == typeof(byte)) return SqlDbType.TinyInt;
            if (t == typeof(decimal)) return SqlDbType.Decimal;
            if (t == typeof(double)) return SqlDbType.Float;
            if (t == typeof(float)) return SqlDbType.Real;
            if (t == typeof(bool)) return SqlDbType.Bit;
            if (t == typeof(byte[])) return SqlDbType.VarBinary;
            // Any type not listed above, including string, maps to NVarChar.
            return SqlDbType.NVarChar;
        }

        //模型值转为列类型：空串或最小日期写为 null
        private static object Fun_ToDb(object v, Type t)
        {
            // Blank text becomes null only for non-string targets, and DateTime.MinValue always
            // becomes null. For example, "" bound to an int column gives DBNull, while "" bound to
            // an nvarchar column stays "".
            if (v == null || (v is string && ((string)v).Trim() == "" && t != typeof(string)) || (v is DateTime && (DateTime)v == DateTime.MinValue))
            {
                return DBNull.Value;
            }
            if (t == typeof(DateTime) && v is string)
            {
                DateTime d;
                // Text bound for a date column is parsed, and unparsable text such as "abc" is
                // stored as null rather than raising an error.
                return DateTime.TryParse((string)v, out d) ? (object)d : DBNull.Value;
            }
            if (t == typeof(string))
            {
                return v.ToString();
            }
            // Byte arrays and values already of the target type pass through unchanged.
            if (t == typeof(byte[]) || v.GetType() == t)
            {
                return v;
            }
            // Other values go through Convert.ChangeType, which throws on text like "x" for an int
            // column and so fails the whole save.
            return Convert.ChangeType(v, t);
        }

        //列值转为字段类型：null 取该类型的空值
        private static object Fun_FromDb(object v, Type t)
        {
            if (v == null || v == DBNull.Value)
            {
                // A null column read into a string field gives "", so string fields never hold
                // null after loading.
                if (t == typeof(string)) return "";
                // Value types get their default (0, false, DateTime.MinValue). A null date read
                // into a DateTime field therefore becomes MinValue, which Fun_ToDb writes back as
                // null.
                return t.IsValueType ? Activator.CreateInstance(t) : null;
            }
            if (t == typeof(string)) return v.ToString();
            if (t.IsInstanceOfType(v)) return v;
            // Other values are converted, for example a decimal column into a double field.
            return Convert.ChangeType(v, t);
        }

        private static FieldInfo[] Fun_Fields(Type t)
        {
            // Only public instance fields take part in the mapping; properties are ignored.
            return t.GetFields(BindingFlags.Public | BindingFlags.Instance);
        }

        private static void Sub_Fill(object o, DataRow dr)
        {
            foreach (FieldInfo f in Fun_Fields(o.GetType()))
            {
                // Fields with no matching column are left alone, so they keep the values the
                // instance started with.
                if (dr.Table.Columns.Contains(f.Name))
                {
                    f.SetValue(o, Fun_FromDb(dr[f.Name], f.FieldType));
                }
            }
        }

        //插入一行：模型字段加上额外列（HInterID、HEntryID）
        private static string Fun_Insert(SQLHelper.ClsCN oCn, string sTable, object o, Dictionary<string, object> oExtra, List<SqlParameter> oParas)
        {
            DataColumnCollection cols = Fun_Schema(oCn, sTable);
            List<string> names = new List<string>();
            foreach (FieldInfo f in Fun_Fields(o.GetType()))
            {
                // With no extras, which is the header case, HInterID is omitted so the database
                // assigns it. For detail rows the extras replace same-named model fields, so the
                // bill's key always overrides the row's own HInterID.
                if (oExtra.ContainsKey(f.Name) || (f.Name == "HInterID" && oExtra.Count == 0))
                {
                    continue;
                }
                names.Add(f.Name);
                // Every remaining public field is listed in the insert, so each one needs a column
                // in the table. The parameter type comes from the column if it exists, otherwise
                // from the field type.
                oParas.Add(Fun_Para(f.Name, f.GetValue(o), Fun_ColType(cols, f.Name, f.FieldType)));
            }
            foreach (KeyValuePair<string, object> kv in oExtra)
            {
                names.Add(kv.Key);
                // The extras are a boxed long HInterID and an int HEntryID, so kv.Value is not
                // null here.
                oParas.Add(Fun_Para(kv.Key, kv.Value, Fun_ColType(cols, kv.Key, kv.Value.GetType())));
            }
            // For example, fields HBillNo and HDate produce "insert into T (HBillNo,HDate) values
            // (@HBillNo,@HDate)".
            return "insert into " + sTable + " (" + string.Join(",", names.ToArray()) + ") values (@" + string.Join(",@", names.ToArray()) + ")";
        }

        private static Type Fun_ColType(DataColumnCollection cols, string sName, Type t)
        {
            return cols.Contains(sName) ? cols[sName].DataType : t;
        }
        #endregion

        #region 表体列表
        /// <summary>
        /// 保存表体：先删除该单据的行，再按顺序插入（oList 为 null 时只删除）
        /// </summary>
        protected void Sub_SaveList(SQLHelper.ClsCN oCn, string sTable, long HInterID, IList oList)
        {
            // Delete-then-insert replaces the bill's detail rows completely, so a row dropped from
            // the list disappears from the table.
            Sub_Run(oCn, "delete from " + sTable + " where HInterID=@HInterID", new SqlParameter("@HInterID", HInterID));
            if (oList == null)
            {
                return;
            }
            for (int i = 0; i < oList.Count; i++)
            {
                object o = oList[i];
                Dictionary<string, object> oExtra = new Dictionary<string, object>();
                oExtra["HInterID"] = HInterID;
                FieldInfo fEntry = o.GetType().GetField("HEntryID");
                // A row whose HEntryID is 0, or whose model has no HEntryID field, is numbered by
                // position, so the third row gets 3. A nonzero HEntryID is kept as it is, so rows
                // with 0 and 1 both end up with 1.
                if (fEntry == null || Convert.ToInt64(fEntry.GetValue(o)) == 0)
                {
                    oExtra["HEntryID"] = i + 1;
                }
                // Each row gets its own parameter list because the same parameter names repeat
                // from row to row.
                List<SqlParameter> oParas = new List<SqlParameter>();
                string sSql = Fun_Insert(oCn, sTable, o, oExtra, oParas);
                Sub_Run(oCn, sSql, oParas.ToArray());
            }
        }

        /// <summary>
        /// 读取表体（按 HEntryID 排序）
        /// </summary>
        protected List<T> Fun_ShowList<T>(SQLHelper.ClsCN oCn, string sTable, long HInterID) where T : new()
        {
            List<T> oList = new List<T>();
            // Reads any table keyed by HInterID into a typed list, using the same column-to-field
            // mapping as ShowBill.
            foreach (DataRow dr in Fun_GetTable(oCn, "select * from " + sTable + " where HInterID=@HInterID order by HEntryID", new SqlParameter("@HInterID", HInterID)).Rows)
            {
                T o = new T();
                Sub_Fill(o, dr);
                oList.Add(o);
            }
            return oList;
        }
        #endregion

        #region 单据
        public virtual bool ShowBill(long HInterID, ref string sReturn)
        {
            try
            {
                SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
                DataTable dt = Fun_GetTable(oCn, "select * from " + MvarItemKey + " where HInterID=@HInterID", new SqlParameter("@HInterID", HInterID));
                // A missing header returns false before MainModel or the detail list are touched.
                if (dt.Rows.Count == 0)
                {
                    sReturn = "单据不存在！";
                    return false;
                }
                // A new instance of the current model type is filled and then swapped in, so
                // fields with no column return to their initial values instead of keeping old
                // data.
                ClsXt_BaseBillMain oMain = (ClsXt_BaseBillMain)Activator.CreateInstance(MainModel.GetType());
                Sub_Fill(oMain, dt.Rows[0]);
                MainModel = oMain;
                // Cleared even when there is no detail table, so rows from a previously shown bill
                // never remain.
                DetailList.Clear();
                if (MvarItemKeySub != "")
                {
                    foreach (DataRow dr in Fun_GetTable(oCn, "select * from " + MvarItemKeySub + " where HInterID=@HInterID order by HEntryID", new SqlParameter("@HInterID", HInterID)).Rows)
                    {
                        // DetailType creates each row object, and the rows are added to the typed
                        // DetailColl through DetailList.
                        object o = Activator.CreateInstance(DetailType);
                        Sub_Fill(o, dr);
                        DetailList.Add(o);
                    }
                }
                // Runs after the header and detail are loaded, on the same connection and without
                // a transaction.
                Sub_ShowOther(oCn, HInterID);
                sReturn = "";
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }

        //按单据号取一张单据并显示
        private bool Fun_ShowBy(ref string sReturn, string sWhere, string sOrder, string sNone, params SqlParameter[] oParas)
        {
            try
            {
                // Chooses bills by HBillNo text order, not by date or key, then loads the match
                // through ShowBill. With numbers A1, A2 and A10, the next bill after A1 is A10.
                DataTable dt = Fun_GetTable(new SQLHelper.ClsCN(), "select top 1 HInterID from " + MvarItemKey + sWhere + " order by HBillNo " + sOrder, oParas);
                if (dt.Rows.Count == 0)
                {
                    sReturn = sNone;
                    return false;
                }
                return ShowBill(Convert.ToInt64(dt.Rows[0][0]), ref sReturn);
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }

        public virtual bool GetFirstBill(ref string sReturn)
        {
            return Fun_ShowBy(ref sReturn, "", "", "没有单据！");
        }

        public virtual bool GetLastBill(ref string sReturn)
        {
            return Fun_ShowBy(ref sReturn, "", "desc", "没有单据！");
        }

        public virtual bool GetPrevousBill(ref string sReturn, string HBillNo)
        {
            // A null number is treated as "", so the previous-bill query finds nothing and the
            // next-bill query finds the first non-empty number.
            return Fun_ShowBy(ref sReturn, " where HBillNo<@HBillNo", "desc", "已经是第一张单据！", new SqlParameter("@HBillNo", HBillNo ?? ""));
        }

        public virtual bool GetNextBill(ref string sReturn, string HBillNo)
        {
            return Fun_ShowBy(ref sReturn, " where HBillNo>@HBillNo", "", "已经是最后一张单据！", new SqlParameter("@HBillNo", HBillNo ?? ""));
        }

        public virtual bool AddBill(ref string sReturn)
        {
            ClsXt_BaseBillMain oMain = MainModel;
            // Maker, make time and status 1 are stamped on the live model before the transaction,
            // so they stay set even if the save fails.
            oMain.HMaker = ClsPub.CurUserName ?? "";
            oMain.HMakeDate = DateTime.Now.ToString();
            oMain.HBillStatus = 1;
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            try
            {
                oCn.BeginTran();
                List<SqlParameter> oParas = new List<SqlParameter>();
                string sSql = Fun_Insert(oCn, MvarItemKey, oMain, new Dictionary<string, object>(), oParas);
                // The insert and scope_identity() run in one batch, so the key returned is the one
                // generated in this scope.
                DataTable dt = Fun_GetTable(oCn, sSql + "; select scope_identity() as HInterID", oParas.ToArray());
                long HInterID = Convert.ToInt64(dt.Rows[0][0]);
                if (MvarItemKeySub != "")
                {
                    // The detail rows and the hook use the new key inside the same transaction, so
                    // any failure rolls back the header insert too.
                    Sub_SaveList(oCn, MvarItemKeySub, HInterID, DetailList);
                }
                Sub_SaveOther(oCn, HInterID, false);
                oCn.Commit();
                // The key is stored on the model only after commit, so a failed add leaves the
                // model's HInterID unchanged.
                oMain.HInterID = HInterID;
                sReturn = "";
                return true;
            }
            catch (Exception e)
            {
                oCn.RollBack();
                sReturn = e.Message;
                return false;
            }
        }

        public virtual bool ModifyBill(long HInterID, ref string sReturn)
        {
            ClsXt_BaseBillMain oMain = MainModel;
            oMain.HUpDater = ClsPub.CurUserName ?? "";
            oMain.HUpDateDate = DateTime.Now.ToString();
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            try
            {
                oCn.BeginTran();
                DataColumnCollection cols = Fun_Schema(oCn, MvarItemKey);
                List<string> sets = new List<string>();
                List<SqlParameter> oParas = new List<SqlParameter>();
                foreach (FieldInfo f in Fun_Fields(oMain.GetType()))
                {
                    // Every public header field outside KeepCols becomes "col=@col". As with
                    // insert, each such field needs a matching column.
                    if (Array.IndexOf(KeepCols, f.Name) >= 0)
                    {
                        continue;
                    }
                    sets.Add(f.Name + "=@" + f.Name);
                    oParas.Add(Fun_Para(f.Name, f.GetValue(oMain), Fun_ColType(cols, f.Name, f.FieldType)));
                }
                // The key comes from the argument, not from the model, and the model's HInterID is
                // set to it after commit.
                oParas.Add(new SqlParameter("@HInterID", HInterID));
                // The update's row count is not checked, and the detail rows below are replaced
                // under HInterID either way.
                Sub_Run(oCn, "update " + MvarItemKey + " set " + string.Join(",", sets.ToArray()) + " where HInterID=@HInterID", oParas.ToArray());
                if (MvarItemKeySub != "")
                {
                    Sub_SaveList(oCn, MvarItemKeySub, HInterID, DetailList);
                }
                Sub_SaveOther(oCn, HInterID, false);
                oCn.Commit();
                oMain.HInterID = HInterID;
                sReturn = "";
                return true;
            }
            catch (Exception e)
            {
                oCn.RollBack();
                sReturn = e.Message;
                return false;
            }
        }

        public virtual bool DeleteBill(long HInterID, ref string sReturn)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            try
            {
                oCn.BeginTran();
                if (MvarItemKeySub != "")
                {
                    // Children are removed first: detail rows, then the hook with bDelete true,
                    // and then the header, all in one transaction.
                    Sub_SaveList(oCn, MvarItemKeySub, HInterID, null);
                }
                Sub_SaveOther(oCn, HInterID, true);
                Sub_Run(oCn, "delete from " + MvarItemKey + " where HInterID=@HInterID", new SqlParameter("@HInterID", HInterID));
                oCn.Commit();
                sReturn = "";
                return true;
            }
            catch (Exception e)
            {
                oCn.RollBack();
                sReturn = e.Message;
                return false;
            }
        }

        //改写表头状态列
        private bool Fun_SetStatus(long HInterID, ref string sReturn, string sSet)
        {
            try
            {
                // @HMan is always supplied with the current user name, even for SET text that does
                // not use it, and the affected count is not checked.
                Sub_Run(new SQLHelper.ClsCN(), "update " + MvarItemKey + " set " + sSet + " where HInterID=@HInterID",
                    new SqlParameter("@HInterID", HInterID), new SqlParameter("@HMan", ClsPub.CurUserName ?? ""));
                sReturn = "";
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }

        public virtual bool CheckBill(long HInterID, ref string sReturn)
        {
            // The current status is not tested first, so checking a bill in status 3 sets it back
            // to 2.
            return Fun_SetStatus(HInterID, ref sReturn, "HChecker=@HMan,HCheckDate=getdate(),HBillStatus=2");
        }

        public virtual bool AbandonCheck(long HInterID, ref string sReturn)
        {
            return Fun_SetStatus(HInterID, ref sReturn, "HChecker='',HCheckDate=null,HBillStatus=1");
        }

        public virtual bool CloseBill(long HInterID, ref string sReturn)
        {
            return Fun_SetStatus(HInterID, ref sReturn, "HCloseMan=@HMan,HCloseDate=getdate(),HBillStatus=3");
        }

        public virtual bool CancelClose(long HInterID, ref string sReturn)
        {
            // The status returns to 2 if a checker is recorded and to 1 otherwise, so a closed,
            // checked bill goes from 3 to 2.
            return Fun_SetStatus(HInterID, ref sReturn, "HCloseMan='',HCloseDate=null,HBillStatus=case when isnull(HChecker,'')='' then 1 else 2 end");
        }

        public virtual bool Cancelltion(long HInterID, ref string sReturn)
        {
            // Voiding only records who and when and leaves HBillStatus unchanged, so the voided
            // state lives only in HDeleteMan and HDeleteDate.
            return Fun_SetStatus(HInterID, ref sReturn, "HDeleteMan=@HMan,HDeleteDate=getdate()");
        }

        public virtual bool AbandonCancelltion(long HInterID, ref string sReturn)
        {
            return Fun_SetStatus(HInterID, ref sReturn, "HDeleteMan='',HDeleteDate=null");
        }

        /// <summary>
        /// 单据号是否已被本表其它单据使用
        /// </summary>
        public virtual bool IsExistBillNo(ref string sReturn, string HBillNo, ClsPub.Enum_BillStatus BillStatus, long HInterID)
        {
            try
            {
                // Excluding the bill's own HInterID lets a saved bill keep its number without
                // clashing with itself.
                DataTable dt = Fun_GetTable(new SQLHelper.ClsCN(), "select HInterID from " + MvarItemKey + " where HBillNo=@HBillNo and HInterID<>@HInterID",
                    new SqlParameter("@HBillNo", HBillNo ?? ""), new SqlParameter("@HInterID", HInterID));
                sReturn = dt.Rows.Count > 0 ? "单据号已存在！" : "";
                return dt.Rows.Count > 0;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                // A query failure also returns false, so callers must check sReturn to tell a
                // failure from a free number.
                return false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Binds the abstract members to typed storage. Callers fill omodel and DetailColl before
    /// AddBill or ModifyBill and read them after ShowBill.
    /// </summary>
    public class ClsXt_BaseBill<TMain, TSub> : ClsXt_BaseBill
        where TMain : ClsXt_BaseBillMain, new()
        where TSub : new()
    {
        /// <summary>
        /// Replaced by a new instance on every successful ShowBill, so references taken earlier no
        /// longer reflect the shown bill.
        /// </summary>
        public TMain omodel = new TMain();
        /// <summary>
        /// ShowBill clears and refills this list in place rather than replacing it.
        /// </summary>
        public List<TSub> DetailColl = new List<TSub>();

        protected internal override ClsXt_BaseBillMain MainModel
        {
            get { return omodel; }
            // The cast throws InvalidCastException if an object of a different model type is
            // assigned.
            set { omodel = (TMain)value; }
        }

        protected override IList DetailList
        {
            get { return DetailColl; }
        }

        protected override Type DetailType
        {
            get { return typeof(TSub); }
        }
    }
}
