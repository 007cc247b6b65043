// Stand-in for SQL Server (a server that can't be had here): this program speaks TDS 7.4 to Mono's
// System.Data.SqlClient and does the real work on PostgreSQL.
// Session: one client connection's state (PostgreSQL connection, current database = schema,
// transaction) and the interpreter that runs parsed T-SQL statements.
using System.Globalization;
using System.Text;
using Npgsql;

namespace SqlServerStandIn;

/// <summary>
/// Runs T-SQL for one client connection on PostgreSQL: each request goes through Guard, which sets
/// a savepoint when a transaction is open, then through the lexer and parser into Run, which keeps
/// variables in a Scope, evaluates expressions by sending SELECTs and passes translated statements
/// to ExecSql, which sends rows and DONE tokens to the sink; procedures are stored as source text
/// in a table and parsed when first loaded.
/// </summary>
public sealed class Var
{
    public string Type; public int Len; public object Value;
    public Var(string type, int len = 0, object value = null) { Type = type; Len = len; Value = value; }
}

sealed class Scope
{
    public Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase);
    public List<string> Temps = new();
    public bool InProc; public string ProcName; public int ReturnValue;
    public byte DoneToken => InProc ? TdsWriter.DONEINPROC : TdsWriter.DONE;
}

enum Flow { Normal, Break, Continue, Return }

public sealed class Session : IDisposable
{
    public NpgsqlConnection Conn;
    public string Database;              // as the client spelt it
    public string Schema;                // PostgreSQL schema (lower case)
    public int TranCount;
    public volatile bool Cancelled;
    public Action<string, string> OnDatabaseChange;
    volatile NpgsqlCommand _current;
    long _rowCount;
    readonly HashSet<string> _identityInsert = new();
    static readonly Dictionary<string, ProcDef> ProcCache = new();
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public Session(string pgConnString, string database)
    {
        Conn = new NpgsqlConnection(pgConnString);
        Conn.Open();
        NonQuery("set synchronous_commit = off"); // a test stand-in: speed over durability
        Catalog.Refresh(Conn);
        UseDatabase(string.IsNullOrEmpty(database) ? "paym" : database);
    }

    public void Dispose() { try { Conn.Dispose(); } catch { } }

    /// <summary>
    /// A database that does not exist is created as a schema in this stub, unlike SQL Server, where
    /// USE of an unknown database fails.
    /// </summary>
    public void UseDatabase(string db)
    {
        string schema = db.ToLowerInvariant();
        NonQuery($"create schema if not exists {Translator.Ident(schema)}");
        NonQuery($"set search_path = {Translator.Ident(schema)}, public");
        string old = Database;
        Database = db; Schema = schema;
        if (old != null) OnDatabaseChange?.Invoke(db, old);
    }

    public void Cancel()
    {
        Cancelled = true;
        var c = _current;
        Log.Write("attention: cancelling " + (c == null ? "nothing" : c.CommandText));
        try { c?.Cancel(); } catch (Exception ex) { Log.Write("cancel failed: " + ex.Message); }
    }

    /// <summary>Called when a pooled client connection is reused (sp_reset_connection).</summary>
    public void Reset(string loginDb)
    {
        if (TranCount > 0) { NonQuery("rollback"); TranCount = 0; }
        NonQuery("discard temp");
        _identityInsert.Clear();
        if (!string.Equals(loginDb, Database, StringComparison.OrdinalIgnoreCase)) { var h = OnDatabaseChange; OnDatabaseChange = null; UseDatabase(loginDb); OnDatabaseChange = h; }
    }

    int NonQuery(string sql)
    {
        using var c = new NpgsqlCommand(sql, Conn);
        return c.ExecuteNonQuery();
    }

    // ---------------- transactions ----------------
    public void Begin() { if (TranCount == 0) NonQuery("begin"); TranCount++; }
    public void Commit() { if (TranCount == 0) throw new TsqlException("The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.", 3902); if (--TranCount == 0) NonQuery("commit"); }
    public void Rollback() { if (TranCount == 0) throw new TsqlException("The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.", 3903); TranCount = 0; NonQuery("rollback"); }
    public void Savepoint(string name) => NonQuery("savepoint " + Translator.Ident("sp_" + name));
    public void RollbackTo(string name) => NonQuery("rollback to savepoint " + Translator.Ident("sp_" + name));

    // ---------------- entry points ----------------
    /// <summary>Runs a batch (SQL batch, or the statement of sp_executesql with its parameters).</summary>
    public void ExecuteBatch(string text, Dictionary<string, Var> vars, IResultSink sink, bool rpc)
    {
        Guard(rpc ? TdsWriter.DONEPROC : TdsWriter.DONE, sink, () =>
        {
            var sc = new Scope { InProc = rpc };
            if (vars != null) foreach (var kv in vars) sc.Vars[kv.Key.StartsWith("@") ? kv.Key : "@" + kv.Key] = kv.Value;
            RunBatchText(text, sc, sink);
            if (rpc) { sink.ReturnStatus(0); sink.Done(TdsWriter.DONEPROC, 0, null); }
        });
    }

    /// <summary>Runs a stored procedure called by RPC.</summary>
    public void ExecuteRpcProc(string procName, List<(string name, Var value, bool output)> args, IResultSink sink)
    {
        Guard(TdsWriter.DONEPROC, sink, () =>
        {
            var (schema, name) = Parser.SplitName(Lexer.Lex(procName), Schema);
            var def = LoadProc(schema, name);
            var bound = new List<(string, Var, bool, Var)>();
            foreach (var a in args) bound.Add((a.name, a.value, a.output, null));
            var sc = BindProc(def, bound);
            int rv = RunProc(def, sc, sink);
            sink.ReturnStatus(rv);
            foreach (var p in def.Params.Where(p => p.output))
                sink.ReturnValue(p.name, p.type, sc.Vars[p.name].Value);
            sink.Done(TdsWriter.DONEPROC, 0, null);
        });
    }

    /// <summary>
    /// Any error ends the whole request and, inside a transaction, undoes all of its statements
    /// back to the savepoint; in SQL Server with XACT_ABORT off, most errors end only the failing
    /// statement and the batch goes on.
    /// </summary>
    void Guard(byte doneToken, IResultSink sink, Action body)
    {
        bool sp = TranCount > 0;
        Cancelled = false;
        try
        {
            Catalog.Refresh(Conn); // picks up scripts loaded by another process
            if (sp) NonQuery("savepoint tds_request");
            body();
            if (sp && TranCount > 0) NonQuery("release savepoint tds_request");
        }
        catch (Exception ex)
        {
            var (num, msg) = Describe(ex);
            Log.Write("error: " + (ex is PostgresException or TsqlException ? msg : ex.ToString()));
            try
            {
                if (sp && TranCount > 0) NonQuery("rollback to savepoint tds_request");
                else if (Conn.FullState == System.Data.ConnectionState.Open && TranCount > 0 && InFailedTransaction()) { NonQuery("rollback"); TranCount = 0; }
            }
            catch { }
            sink.Error(num, msg, null);
            if (sink is TdsWriter w) w.DoneError(doneToken);
        }
    }

    bool InFailedTransaction()
    {
        try { NonQuery("select 1"); return false; } catch { return true; }
    }

    public static (int, string) Describe(Exception ex)
    {
        switch (ex)
        {
            case PostgresException pg:
                int num = pg.SqlState switch
                {
                    "23505" => 2627, "23503" => 547, "23502" => 515, "42P01" => 208, "42703" => 207, "42883" => 195,
                    "22001" => 8152, "22P02" => 245, "22007" => 241, "22008" => 242, "22003" => 8115, "40P01" => 1205,
                    "57014" => 3617, "42601" => 102, _ => 50000
                };
                var m = pg.MessageText;
                if (pg.Detail != null) m += " (" + pg.Detail + ")";
                if (pg.Data["sql"] is string s) m += " [statement: " + (s.Length > 400 ? s[..400] + "..." : s) + "]";
                return (num, m);
            case TsqlException t: return (t.Number, t.Message);
            case OperationCanceledException: return (3617, "Operation cancelled by user.");
            default: return (50000, ex.GetType().Name + ": " + ex.Message);
        }
    }

    void RunBatchText(string text, Scope sc, IResultSink sink)
    {
        var toks = Lexer.Lex(text);
        var batch = Parser.ParseBatch(toks);
        if (batch.Body.Count == 1 && batch.Body[0] is CreateProcSt) { CreateProc(toks, text, sink, sc); return; }
        Run(batch, sc, sink);
    }

    // ---------------- interpreter ----------------
    Flow Run(St s, Scope sc, IResultSink sink)
    {
        if (Cancelled) throw new OperationCanceledException();
        switch (s)
        {
            case BlockSt b:
                foreach (var x in b.Body) { var f = Run(x, sc, sink); if (f != Flow.Normal) return f; }
                return Flow.Normal;
            case SqlSt q: ExecSql(q.T, sc, sink); return Flow.Normal;
            case IfSt i:
                if (EvalBool(i.Cond, sc)) return Run(i.Then, sc, sink);
                return i.Else != null ? Run(i.Else, sc, sink) : Flow.Normal;
            case WhileSt w:
                while (EvalBool(w.Cond, sc))
                {
                    var f = Run(w.Body, sc, sink);
                    if (f == Flow.Break) break;
                    if (f == Flow.Return) return f;
                    if (Cancelled) throw new OperationCanceledException();
                }
                return Flow.Normal;
            case DeclareSt d:
                foreach (var v in d.Vars)
                {
                    if (v.tableDef != null)
                    {
                        var tdef = new List<Tok> { new(TK.Word, "create"), new(TK.Word, "table"), new(TK.Word, "#" + v.name) };
                        tdef.AddRange(v.tableDef);
                        ExecSql(tdef, sc, new NullSink());
                        sc.Vars[v.name] = new Var("table", 0, "#" + v.name);
                        sc.Temps.Add(Translator.Ident("#" + v.name));
                        continue;
                    }
                    var nv = new Var(v.type, v.len);
                    sc.Vars[v.name] = nv;
                    if (v.init != null) nv.Value = Coerce(nv, EvalScalar(v.init, sc));
                }
                return Flow.Normal;
            case SetVarSt sv:
                {
                    if (!sc.Vars.TryGetValue(sv.Name, out var v)) throw new TsqlException($"Must declare the scalar variable \"{sv.Name}\".", 137);
                    var expr = sv.Expr;
                    if (sv.Op is "+=" or "-=")
                    {
                        expr = new List<Tok> { new(TK.Var, sv.Name), new(TK.Op, sv.Op[..1]), new(TK.Op, "(") };
                        expr.AddRange(sv.Expr); expr.Add(new Tok(TK.Op, ")"));
                    }
                    v.Value = Coerce(v, EvalScalar(expr, sc));
                    return Flow.Normal;
                }
            case ExecSt e: ExecProc(e, sc, sink); return Flow.Normal;
            case ReturnSt r:
                if (r.Expr != null) sc.ReturnValue = Convert.ToInt32(EvalScalar(r.Expr, sc) ?? 0);
                return Flow.Return;
            case FlowSt fl: return fl.Kind == "break" ? Flow.Break : Flow.Continue;
            case TranSt tr:
                switch (tr.Kind) { case "begin": Begin(); break; case "commit": Commit(); break; case "rollback": Rollback(); break; }
                return Flow.Normal;
            case UseSt u: UseDatabase(u.Db); return Flow.Normal;
            // Only the message and the severity are read, so the state and substitution arguments
            // are ignored and %d or %s stay literal; severity below 11 sends nothing here, where
            // SQL Server sends an informational message.
            case RaiseSt rs:
                {
                    var args = Lexer.SplitCommas(rs.Args, 0, rs.Args.Count);
                    var msg = Convert.ToString(EvalScalar(rs.Args.GetRange(args[0].a, args[0].b - args[0].a), sc), Inv);
                    int sev = args.Count > 1 ? Convert.ToInt32(EvalScalar(rs.Args.GetRange(args[1].a, args[1].b - args[1].a), sc)) : 16;
                    if (sev >= 11) throw new TsqlException(msg);
                    return Flow.Normal;
                }
            // Inside a transaction, an error rolls back all of the TRY block's work before CATCH
            // runs; SQL Server keeps the statements of the TRY block that succeeded.
            case TrySt ts:
                {
                    bool sp = TranCount > 0;
                    if (sp) NonQuery("savepoint tsql_try");
                    try { var f = Run(ts.Try, sc, sink); if (sp && TranCount > 0) NonQuery("release savepoint tsql_try"); return f; }
                    catch (Exception ex) when (ex is PostgresException or TsqlException)
                    {
                        if (sp && TranCount > 0) NonQuery("rollback to savepoint tsql_try");
                        Log.Write("caught in TRY: " + ex.Message);
                        return Run(ts.Catch, sc, sink);
                    }
                }
            case IdentityInsertSt ii:
                {
                    Translator.Run(ii.Table, x => RenderVar(x, sc), out var tn);
                    if (ii.On) _identityInsert.Add(tn); else { _identityInsert.Remove(tn); ResyncIdentity(tn); }
                    return Flow.Normal;
                }
            case NoopSt: return Flow.Normal;
            case CreateProcSt: throw new TsqlException("CREATE PROCEDURE must be the only statement in the batch.", 111);
        }
        throw new TsqlException("Unsupported statement " + s.GetType().Name);
    }

    // ---------------- plain statements ----------------
    void ExecSql(List<Tok> t, Scope sc, IResultSink sink)
    {
        if (t.Count == 0) return;
        string first = t[0].L;
        if (first == "create" || first == "alter" || first == "drop") { if (Ddl.Run(this, t, sc, sink, x => RenderVar(x, sc))) return; }
        var tr = Translator.Run(t, x => RenderVar(x, sc), out var sql);
        Log.Write("sql: " + sql);
        using var cmd = new NpgsqlCommand(sql, Conn) { CommandTimeout = 0 };
        _current = cmd;
        try
        {
            using var r = cmd.ExecuteReader();
            if (r.FieldCount > 0)
            {
                var (cols, rows) = ReadResult(r, tr);
                _rowCount = rows.Count;
                if (tr.AssignVars.Count > 0)
                {
                    if (rows.Count > 0)
                        for (int k = 0; k < tr.AssignVars.Count && k < cols.Count; k++)
                        {
                            if (!sc.Vars.TryGetValue(tr.AssignVars[k], out var v)) throw new TsqlException($"Must declare the scalar variable \"{tr.AssignVars[k]}\".", 137);
                            v.Value = Coerce(v, rows[^1][k]);
                        }
                    return;
                }
                sink.Result(cols, rows);
                sink.Done(sc.DoneToken, TdsWriter.CmdSelect, rows.Count);
            }
            else
            {
                int n = r.RecordsAffected;
                _rowCount = Math.Max(n, 0);
                ushort cmdKind = first switch { "insert" => TdsWriter.CmdInsert, "update" => TdsWriter.CmdUpdate, "delete" => TdsWriter.CmdDelete, "select" => TdsWriter.CmdInsert, _ => 0 };
                sink.Done(sc.DoneToken, cmdKind, cmdKind != 0 && n >= 0 ? n : null);
            }
        }
        catch (PostgresException ex) { ex.Data["sql"] = sql; throw; }
        finally { _current = null; }
        if (tr.SelectIntoTemp != null && sc.InProc) sc.Temps.Add(tr.SelectIntoTemp);
        if (first == "insert" && _identityInsert.Count > 0)
            foreach (var tn in _identityInsert) if (sql.StartsWith("insert into " + tn + " ") || sql.StartsWith("insert into " + tn + "(")) ResyncIdentity(tn);
    }

    internal void RunPg(string sql)
    {
        Log.Write("ddl: " + sql);
        using var cmd = new NpgsqlCommand(sql, Conn) { CommandTimeout = 0 };
        try { cmd.ExecuteNonQuery(); }
        catch (PostgresException ex) { ex.Data["sql"] = sql; throw; }
    }

    void ResyncIdentity(string table)
    {
        using var c = new NpgsqlCommand($"select a.attname from pg_attribute a where a.attrelid = '{table.Replace("'", "''")}'::regclass and a.attidentity <> ''", Conn);
        var col = c.ExecuteScalar() as string;
        if (col == null) return;
        NonQuery($"select setval(pg_get_serial_sequence('{table.Replace("'", "''")}', '{col}'), coalesce((select max({Translator.Ident(col)}) from {table}), 0) + 1, false)");
    }

    static (List<ColInfo>, List<object[]>) ReadResult(NpgsqlDataReader r, Translator tr)
    {
        int n = r.FieldCount;
        var cols = new List<ColInfo>(n);
        var types = new Type[n];
        for (int i = 0; i < n; i++)
        {
            string pgName = r.GetName(i);
            string name = tr.Names.TryGetValue(pgName, out var s) ? s : Catalog.Spell(pgName) ?? (pgName == "?column?" ? "" : pgName);
            types[i] = r.GetFieldType(i);
            var ft = types[i];
            var kind = ft == typeof(short) ? (Catalog.IsBitColumn(pgName) || (tr.AliasSource.TryGetValue(pgName, out var src) && Catalog.IsBitColumn(src)) ? ColKind.Bit : ColKind.Int2)
                : ft == typeof(int) ? ColKind.Int4 : ft == typeof(long) ? ColKind.Int8 : ft == typeof(decimal) ? ColKind.Decimal
                : ft == typeof(double) ? ColKind.Float8 : ft == typeof(float) ? ColKind.Float4 : ft == typeof(bool) ? ColKind.Bit
                : ft == typeof(DateTime) || ft == typeof(DateOnly) || ft == typeof(DateTimeOffset) ? ColKind.DateTime
                : ft == typeof(byte[]) ? ColKind.VarBinaryMax : ColKind.NVarChar;
            cols.Add(new ColInfo { Name = name, Kind = kind });
        }
        var rows = new List<object[]>();
        while (r.Read())
        {
            var row = new object[n];
            for (int i = 0; i < n; i++)
            {
                if (r.IsDBNull(i)) { row[i] = null; continue; }
                object v;
                try { v = r.GetValue(i); } catch (Exception) when (cols[i].Kind == ColKind.Decimal) { v = (decimal)r.GetFieldValue<double>(i); }
                if (v == null || v is DBNull) { row[i] = null; continue; }
                switch (cols[i].Kind)
                {
                    case ColKind.Decimal: cols[i].Scale = Math.Max(cols[i].Scale, TdsWriter.DecimalScale(v)); break;
                    case ColKind.NVarChar:
                        v = v as string ?? TdsWriter.Str(v);
                        if (((string)v).Length > 4000) cols[i].Kind = ColKind.NVarCharMax;
                        break;
                }
                row[i] = v;
            }
            rows.Add(row);
        }
        foreach (var c in cols) if (c.Kind == ColKind.Decimal && c.Scale > 20) c.Scale = 20;
        return (cols, rows);
    }

    // ---------------- expressions and variables ----------------
    string RenderVar(Tok x, Scope sc)
    {
        // @@error is always 0 and @@fetch_status always -1 in this stub, unlike SQL Server, which
        // gives the last error number and the last FETCH status; @@servername and @@version are
        // fixed text.
        if (x.K == TK.SysVar)
            return x.L switch
            {
                "@@identity" => "public.tsql_identity()",
                "@@rowcount" => _rowCount.ToString(Inv),
                "@@error" => "0",
                "@@trancount" => TranCount.ToString(Inv),
                "@@spid" => "pg_backend_pid()",
                "@@fetch_status" => "-1",
                "@@servername" => "'PAYM-STANDIN'",
                "@@version" => "'Microsoft SQL Server stand-in on PostgreSQL'",
                _ => throw new TsqlException($"{x.S} is not supported by the SQL Server stand-in")
            };
        if (!sc.Vars.TryGetValue(x.S, out var v)) throw new TsqlException($"Must declare the scalar variable \"{x.S}\".", 137);
        if (v.Type == "table") return Translator.Ident((string)v.Value);
        return Literal(v);
    }

    public static string Literal(Var v)
    {
        object o = v.Value;
        string t = v.Type;
        if (o == null || o is DBNull)
            return t switch
            {
                "int" or "bigint" or "smallint" or "tinyint" or "bit" => "cast(null as " + Translator.MapType(t, new()) + ")",
                "decimal" or "numeric" or "money" or "smallmoney" => "cast(null as numeric)",
                "float" or "real" => "cast(null as double precision)",
                "datetime" or "smalldatetime" or "date" or "datetime2" => "cast(null as timestamp)",
                _ => "null"
            };
        switch (o)
        {
            case string s: return Translator.Quote(s);
            case bool b: return b ? "1" : "0";
            case DateTime d: return "timestamp '" + d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv) + "'";
            case byte[] bytes: return "bytea '\\x" + Convert.ToHexString(bytes) + "'";
            case double db: return "float8 '" + db.ToString("R", Inv) + "'";
            case float f: return "float4 '" + f.ToString("R", Inv) + "'";
            case Guid g: return "'" + g + "'";
            case IFormattable num:
                var str = num.ToString(null, Inv);
                return str.StartsWith("-") ? "(" + str + ")" : str;
        }
        return Translator.Quote(o.ToString());
    }

    object EvalScalar(List<Tok> expr, Scope sc)
    {
        if (expr.Count == 1)
        {
            var x = expr[0];
            if (x.K == TK.Str) return x.S;
            if (x.K == TK.Num) return ParseNum(x.S);
            if (x.K == TK.Var && sc.Vars.TryGetValue(x.S, out var v) && v.Type != "table") return v.Value;
            if (x.Is("null")) return null;
        }
        Translator.Run(expr, y => RenderVar(y, sc), out var sql);
        sql = "select " + sql;
        Log.Write("eval: " + sql);
        using var cmd = new NpgsqlCommand(sql, Conn) { CommandTimeout = 0 };
        _current = cmd;
        try
        {
            var o = cmd.ExecuteScalar();
            return o is DBNull ? null : o;
        }
        catch (PostgresException ex) { ex.Data["sql"] = sql; throw; }
        finally { _current = null; }
    }

    bool EvalBool(List<Tok> cond, Scope sc)
    {
        var e = new List<Tok> { new(TK.Word, "case"), new(TK.Word, "when") };
        e.AddRange(cond);
        e.Add(new Tok(TK.Word, "then")); e.Add(new Tok(TK.Num, "1")); e.Add(new Tok(TK.Word, "else")); e.Add(new Tok(TK.Num, "0")); e.Add(new Tok(TK.Word, "end"));
        return Convert.ToInt32(EvalScalar(e, sc)) == 1;
    }

    /// <summary>
    /// An integer literal outside the int range becomes a long (bigint) here, while SQL Server
    /// types such a literal as numeric.
    /// </summary>
    static object ParseNum(string s)
    {
        if (s.Contains('e') || s.Contains('E')) return double.Parse(s, Inv);
        if (!s.Contains('.') && long.TryParse(s, NumberStyles.Integer, Inv, out var l)) return l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l;
        return decimal.Parse(s, Inv);
    }

    /// <summary>Converts a value to a variable's declared type, as SQL Server's implicit conversions do.</summary>
    public static object Coerce(Var v, object o)
    {
        if (o == null || o is DBNull) return null;
        string t = v.Type;
        try
        {
            switch (t)
            {
                // A string with a fraction such as '1.5' truncates to 1 here, where SQL Server
                // fails with a conversion error; tinyint takes the smallint range, so 300 or -5
                // pass as a short, where SQL Server allows only 0 to 255.
                case "int": case "bigint": case "smallint": case "tinyint":
                    {
                        decimal d = o is string s ? decimal.Parse(s.Trim(), NumberStyles.Float, Inv) : o is bool b ? (b ? 1 : 0) : Convert.ToDecimal(o, Inv);
                        long l = (long)decimal.Truncate(d);
                        return t == "bigint" ? l : t == "int" ? (object)checked((int)l) : (object)checked((short)l);
                    }
                // A string that is neither 'true' nor a number, such as 'abc', gives false here;
                // SQL Server fails to convert it.
                case "bit":
                    if (o is string bs) return bs.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || (decimal.TryParse(bs, NumberStyles.Float, Inv, out var bd) && bd != 0);
                    return o is bool bb ? bb : Convert.ToDecimal(o, Inv) != 0;
                // The declared precision and scale are not kept, so nothing is rounded; SQL Server
                // rounds to the declared scale, e.g. 1.256 into decimal(5,2) becomes 1.26.
                case "decimal": case "numeric": case "money": case "smallmoney":
                    return o is string ds ? decimal.Parse(ds.Trim(), NumberStyles.Float, Inv) : Convert.ToDecimal(o, Inv);
                case "float": case "real":
                    return o is string fs ? double.Parse(fs.Trim(), NumberStyles.Float, Inv) : Convert.ToDouble(o, Inv);
                case "datetime": case "smalldatetime": case "date": case "datetime2":
                    if (o is DateTime dt) return dt;
                    if (o is string ss) return ParseDate(ss);
                    if (o is DateOnly dO) return dO.ToDateTime(TimeOnly.MinValue);
                    return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(o, Inv));
                case "varbinary": case "binary": case "image":
                    return o as byte[] ?? Encoding.Unicode.GetBytes(o.ToString());
                case "table": return o;
                default:
                    {
                        string s = o switch { DateTime d => d.ToString("MMM dd yyyy h:mmtt", Inv), bool b => b ? "1" : "0", _ => TdsWriter.Str(o) };
                        if (v.Len > 0 && s.Length > v.Len) s = s[..v.Len];
                        if (v.Len == 0 && (t is "varchar" or "nvarchar" or "char" or "nchar") && s.Length > 1 && !(o is string)) { }
                        return s;
                    }
            }
        }
        catch (Exception ex) when (ex is FormatException or OverflowException or InvalidCastException)
        {
            throw new TsqlException($"Conversion failed when converting the value '{o}' to data type {t}.", 245);
        }
    }

    public static DateTime ParseDate(string s)
    {
        s = s.Trim();
        if (s == "") return new DateTime(1900, 1, 1);
        string[] fmts = { "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyy-M-d", "yyyy/M/d", "yyyy-M-d H:m:s", "yyyy/M/d H:m:s", "yyyy-M-d H:m", "yyyy/M/d H:m", "yyyy-M-d H:m:s.fff", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "yyyy.M.d" };
        if (DateTime.TryParseExact(s, fmts, Inv, DateTimeStyles.AllowWhiteSpaces, out var d)) return d;
        if (DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
        throw new TsqlException($"Conversion failed when converting date and/or time from character string '{s}'.", 241);
    }

    // ---------------- procedures ----------------
    void CreateProc(List<Tok> toks, string text, IResultSink sink, Scope sc)
    {
        var def = Parser.ParseProc(toks, Schema);
        using var cmd = new NpgsqlCommand("insert into public._tsql_procs(schema_name, name, source) values ($1,$2,$3) on conflict (schema_name, name) do update set source = excluded.source", Conn);
        cmd.Parameters.Add(new NpgsqlParameter { Value = def.Schema });
        cmd.Parameters.Add(new NpgsqlParameter { Value = def.Name });
        cmd.Parameters.Add(new NpgsqlParameter { Value = text });
        cmd.ExecuteNonQuery();
        sink.Done(sc.DoneToken, 0, null);
    }

    ProcDef LoadProc(string schema, string name)
    {
        using var cmd = new NpgsqlCommand("select source from public._tsql_procs where schema_name = $1 and name = $2", Conn);
        cmd.Parameters.Add(new NpgsqlParameter { Value = schema });
        cmd.Parameters.Add(new NpgsqlParameter { Value = name });
        var src = cmd.ExecuteScalar() as string;
        if (src == null) throw new TsqlException($"Could not find stored procedure '{name}'.", 2812);
        lock (ProcCache)
        {
            if (ProcCache.TryGetValue(src, out var d)) return d;
            d = Parser.ParseProc(Lexer.Lex(src), schema);
            ProcCache[src] = d;
            return d;
        }
    }

    Scope BindProc(ProcDef def, List<(string name, Var value, bool output, Var callerVar)> args)
    {
        var sc = new Scope { InProc = true, ProcName = def.Name };
        int pos = 0;
        var given = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
        foreach (var a in args)
        {
            if (a.name != null) given[a.name.StartsWith("@") ? a.name : "@" + a.name] = a.value;
            else
            {
                if (pos >= def.Params.Count) throw new TsqlException($"Procedure or function {def.Name} has too many arguments specified.", 8144);
                given[def.Params[pos].name] = a.value;
            }
            pos++;
        }
        // An OUTPUT parameter with no default that the caller leaves out stays null here, whereas
        // SQL Server raises error 201 for it as for any other missing parameter.
        foreach (var p in def.Params)
        {
            var v = new Var(p.type, p.len);
            if (given.TryGetValue(p.name, out var g) && g != null) v.Value = Coerce(v, g.Value);
            else if (p.def != null) v.Value = Coerce(v, ArgValue(p.def, null));
            else if (!p.output) throw new TsqlException($"Procedure or function '{def.Name}' expects parameter '{p.name}', which was not supplied.", 201);
            sc.Vars[p.name] = v;
        }
        return sc;
    }

    int RunProc(ProcDef def, Scope sc, IResultSink sink)
    {
        try { Run(def.Body, sc, sink); }
        finally
        {
            foreach (var tmp in sc.Temps) try { NonQuery("drop table if exists " + tmp); } catch { }
        }
        return sc.ReturnValue;
    }

    object ArgValue(List<Tok> v, Scope sc)
    {
        if (v.Count == 1)
        {
            var x = v[0];
            switch (x.K)
            {
                case TK.Str: return x.S;
                case TK.Num: return ParseNum(x.S);
                case TK.Word: return x.Is("null") ? null : x.S; // unquoted string argument
                case TK.Var:
                    if (sc != null && sc.Vars.TryGetValue(x.S, out var vv)) return vv.Value;
                    throw new TsqlException($"Must declare the scalar variable \"{x.S}\".", 137);
            }
        }
        if (v.Count == 2 && v[0].IsOp("-") && v[1].K == TK.Num) return ParseNum("-" + v[1].S);
        if (sc == null) sc = new Scope();
        return EvalScalar(v, sc);
    }

    void ExecProc(ExecSt e, Scope sc, IResultSink sink)
    {
        if (e.Dynamic != null)
        {
            var text = Convert.ToString(EvalScalar(e.Dynamic, sc), Inv);
            RunBatchText(text, new Scope { InProc = sc.InProc }, sink);
            return;
        }
        var (schema, name) = Parser.SplitName(e.Name, Schema);
        // The parameter-definition argument is skipped, so inner variables take types inferred
        // from their values, and OUTPUT values are never copied back to the caller, unlike
        // sp_executesql in SQL Server.
        if (name == "sp_executesql")
        {
            var stmt = Convert.ToString(ArgValue(e.Args[0].Value, sc), Inv);
            var inner = new Scope { InProc = true };
            foreach (var a in e.Args.Skip(2)) if (a.Name != null) inner.Vars[a.Name] = new Var(TypeOf(ArgValue(a.Value, sc)), 0, ArgValue(a.Value, sc));
            RunBatchText(stmt, inner, sink);
            return;
        }
        var def = LoadProc(schema, name);
        var args = new List<(string, Var, bool, Var)>();
        foreach (var a in e.Args)
        {
            if (a.Value.Count == 1 && a.Value[0].Is("default")) continue;
            Var caller = a.Output && a.Value.Count == 1 && a.Value[0].K == TK.Var ? sc.Vars.GetValueOrDefault(a.Value[0].S) : null;
            var val = ArgValue(a.Value, sc);
            args.Add((a.Name, new Var(TypeOf(val), 0, val), a.Output, caller));
        }
        var psc = BindProc(def, args);
        int rv = RunProc(def, psc, sink);
        int k = 0;
        foreach (var a in args)
        {
            var pname = a.Item1 ?? (k < def.Params.Count ? def.Params[k].name : null);
            if (a.Item4 != null && pname != null && psc.Vars.TryGetValue(pname, out var pv)) a.Item4.Value = Coerce(a.Item4, pv.Value);
            k++;
        }
        if (e.ReturnVar != null && sc.Vars.TryGetValue(e.ReturnVar, out var r)) r.Value = rv;
        sink.ReturnStatus(rv);
        sink.Done(TdsWriter.DONEPROC, 0, null);
    }

    static string TypeOf(object o) => o switch
    {
        null => "nvarchar", int => "int", long => "bigint", short => "smallint", decimal => "decimal", double => "float",
        float => "real", bool => "bit", DateTime => "datetime", byte[] => "varbinary", _ => "nvarchar"
    };
}

sealed class NullSink : IResultSink
{
    public void Result(List<ColInfo> cols, List<object[]> rows) { }
    public void Done(byte token, ushort curCmd, long? count) { }
    public void ReturnStatus(int value) { }
    public void ReturnValue(string name, string tsqlType, object value) { }
    public void Error(int number, string message, string proc) { }
}

public static class Log
{
    public static bool Verbose = Environment.GetEnvironmentVariable("SQLSTANDIN_LOG") == "1";
    public static bool Errors;
    static readonly object L = new();
    public static void Write(string s) { if (!Verbose && !(Errors && s.StartsWith("error"))) return; lock (L) Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + s); }
}
