// Stand-in for SQL Server (a server that can't be had here): this program speaks TDS 7.4 to Mono's
// System.Data.SqlClient and does the real work on PostgreSQL.
// TsqlRunner: splits a T-SQL batch into statements, runs control flow (declare/set/if/while/exec,
// procedures) itself, and sends each plain statement, translated, to PostgreSQL.
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using Npgsql;

namespace SqlServerStandIn;

/// <summary>What the T-SQL declared, kept in PostgreSQL (public._tsql_cols) so spellings survive restarts.</summary>
public static class Catalog
{
    static ConcurrentDictionary<string, string> _spell = new();
    static ConcurrentDictionary<string, string> _types = new();
    static long _version = -1;

    public static string Spell(string lower) => _spell.TryGetValue(lower, out var s) ? s : null;
    public static bool IsDateColumn(string name) => _types.TryGetValue(name.ToLowerInvariant(), out var t) && Translator.DateTypes.Contains(t);
    public static string TypeOf(string name) => _types.TryGetValue(name.ToLowerInvariant(), out var t) ? t : null;
    public static bool IsBitColumn(string name) => _types.TryGetValue(name.ToLowerInvariant(), out var t) && t == "bit";

    public static void Refresh(NpgsqlConnection c)
    {
        using var cmd = new NpgsqlCommand("select v from public._tsql_version", c);
        long v = Convert.ToInt64(cmd.ExecuteScalar() ?? 0L);
        if (v == _version) return;
        var spell = new ConcurrentDictionary<string, string>();
        var types = new ConcurrentDictionary<string, string>();
        using (var q = new NpgsqlCommand("select lower_name, spelled, tsql_type from public._tsql_cols order by seq", c))
        using (var r = q.ExecuteReader())
            while (r.Read())
            {
                spell[r.GetString(0)] = r.GetString(1);
                if (!r.IsDBNull(2)) types[r.GetString(0)] = r.GetString(2);
            }
        _spell = spell; _types = types; _version = v;
    }

    public static void Record(NpgsqlConnection c, string schema, string table, IEnumerable<(string name, string type)> cols)
    {
        using var cmd = new NpgsqlCommand(
            "insert into public._tsql_cols(schema_name, table_name, lower_name, spelled, tsql_type) values ($1,$2,$3,$4,$5) " +
            "on conflict (schema_name, table_name, lower_name) do update set spelled = excluded.spelled, tsql_type = excluded.tsql_type, seq = nextval('public._tsql_cols_seq')", c);
        foreach (var (name, type) in cols)
        {
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new NpgsqlParameter { Value = schema });
            cmd.Parameters.Add(new NpgsqlParameter { Value = table });
            cmd.Parameters.Add(new NpgsqlParameter { Value = name.ToLowerInvariant() });
            cmd.Parameters.Add(new NpgsqlParameter { Value = name });
            cmd.Parameters.Add(new NpgsqlParameter { Value = (object)type ?? DBNull.Value });
            cmd.ExecuteNonQuery();
            _spell[name.ToLowerInvariant()] = name;
            if (type != null) _types[name.ToLowerInvariant()] = type;
        }
        using var v = new NpgsqlCommand("update public._tsql_version set v = v + 1 returning v", c);
        _version = Convert.ToInt64(v.ExecuteScalar());
    }
}

// ---------------- statements ----------------
abstract class St { }
sealed class SqlSt : St { public List<Tok> T; }
sealed class BlockSt : St { public List<St> Body = new(); }
sealed class IfSt : St { public List<Tok> Cond; public St Then, Else; }
sealed class WhileSt : St { public List<Tok> Cond; public St Body; }
sealed class DeclareSt : St { public List<(string name, string type, int len, List<Tok> init, List<Tok> tableDef)> Vars = new(); }
sealed class SetVarSt : St { public string Name, Op; public List<Tok> Expr; }
sealed class ExecSt : St { public List<Tok> Name; public List<ArgSpec> Args = new(); public string ReturnVar; public List<Tok> Dynamic; }
sealed class ArgSpec { public string Name; public List<Tok> Value; public bool Output; }
sealed class ReturnSt : St { public List<Tok> Expr; }
sealed class FlowSt : St { public string Kind; }      // break / continue
sealed class TranSt : St { public string Kind; }      // begin / commit / rollback
sealed class NoopSt : St { }
sealed class UseSt : St { public string Db; }
sealed class RaiseSt : St { public List<Tok> Args; }
sealed class TrySt : St { public St Try, Catch; }
sealed class CreateProcSt : St { public string Source; }
sealed class IdentityInsertSt : St { public List<Tok> Table; public bool On; }

sealed class ProcDef
{
    public string Schema, Name;
    public List<(string name, string type, int len, List<Tok> def, bool output)> Params = new();
    public St Body;
}

static class Parser
{
    static readonly HashSet<string> StmtWords = new(StringComparer.OrdinalIgnoreCase)
    {
        "select","insert","update","delete","set","declare","if","else","while","begin","end","exec","execute","return",
        "print","drop","create","alter","truncate","raiserror","break","continue","commit","rollback","goto","use","save","merge"
    };
    static bool IsStmtWord(Tok t) => t.K == TK.Word && StmtWords.Contains(t.S);

    public static BlockSt ParseBatch(List<Tok> t)
    {
        var b = new BlockSt();
        int i = 0;
        while (i < t.Count && t[i].IsOp(";")) i++;
        if (i + 1 < t.Count && t[i].IsAny("create", "alter") && t[i + 1].IsAny("proc", "procedure"))
        { b.Body.Add(new CreateProcSt()); return b; }
        if (i + 1 < t.Count && t[i].IsAny("create", "alter") && t[i + 1].IsAny("view", "function", "trigger"))
        { b.Body.Add(new SqlSt { T = t.GetRange(i, t.Count - i) }); return b; }
        while (i < t.Count)
        {
            var s = Stmt(t, ref i);
            if (s != null) b.Body.Add(s);
        }
        return b;
    }

    static St Stmt(List<Tok> t, ref int i)
    {
        while (i < t.Count && t[i].IsOp(";")) i++;
        if (i >= t.Count) return null;
        var x = t[i];
        if (x.K != TK.Word) return Sql(t, ref i);
        switch (x.L)
        {
            case "begin":
                if (i + 1 < t.Count && t[i + 1].IsAny("tran", "transaction"))
                { i += 2; SkipName(t, ref i); return new TranSt { Kind = "begin" }; }
                if (i + 1 < t.Count && t[i + 1].Is("try"))
                {
                    i += 2; var tb = Block(t, ref i, "try");
                    if (i + 1 < t.Count && t[i].Is("begin") && t[i + 1].Is("catch")) { i += 2; var cb = Block(t, ref i, "catch"); return new TrySt { Try = tb, Catch = cb }; }
                    return new TrySt { Try = tb, Catch = new BlockSt() };
                }
                i++; return Block(t, ref i, null);
            case "if":
                {
                    i++; var cond = Until(t, ref i);
                    var s = new IfSt { Cond = cond, Then = Stmt(t, ref i) };
                    while (i < t.Count && t[i].IsOp(";")) i++;
                    if (i < t.Count && t[i].Is("else")) { i++; s.Else = Stmt(t, ref i); }
                    return s;
                }
            case "while":
                { i++; var cond = Until(t, ref i); return new WhileSt { Cond = cond, Body = Stmt(t, ref i) }; }
            case "declare": i++; return Declare(t, ref i);
            case "set":
                if (i + 1 < t.Count && t[i + 1].K == TK.Var)
                {
                    var name = t[i + 1].S; var op = t[i + 2].S; i += 3;
                    return new SetVarSt { Name = name, Op = op, Expr = Until(t, ref i) };
                }
                if (i + 1 < t.Count && t[i + 1].Is("identity_insert"))
                {
                    i += 2; int s0 = i; while (i < t.Count && !t[i].IsAny("on", "off")) i++;
                    var st = new IdentityInsertSt { Table = t.GetRange(s0, i - s0), On = t[i].Is("on") }; i++; return st;
                }
                // Every SET other than a variable assignment or IDENTITY_INSERT, such as SET
                // NOCOUNT ON or SET ANSI_NULLS OFF, is consumed and dropped, so the session option
                // has no effect here, whereas SQL Server applies it to the session.
                i++; Until(t, ref i); return new NoopSt();
            case "exec": case "execute":
                i++;
                if (i < t.Count && t[i].IsOp("("))
                { int m = Lexer.Match(t, i); var e = new ExecSt { Dynamic = t.GetRange(i + 1, m - i - 1) }; i = m + 1; return e; }
                return Exec(t, ref i);
            case "return":
                i++;
                return new ReturnSt { Expr = (i < t.Count && !IsStmtWord(t[i]) && !t[i].IsOp(";")) ? Until(t, ref i) : null };
            case "break": case "continue": i++; return new FlowSt { Kind = x.L };
            case "commit": case "rollback": case "save":
                i++;
                if (i < t.Count && t[i].IsAny("tran", "transaction", "work")) i++;
                SkipName(t, ref i);
                return new TranSt { Kind = x.L };
            // PRINT is parsed and thrown away, so the client gets no message, unlike SQL Server,
            // which sends the printed text to the client as an informational message (raised as
            // SqlConnection.InfoMessage in SqlClient).
            case "print": i++; Until(t, ref i); return new NoopSt();
            case "raiserror":
                { i++; int m = Lexer.Match(t, i); var r = new RaiseSt { Args = t.GetRange(i + 1, m - i - 1) }; i = m + 1; if (i < t.Count && t[i].Is("with")) { i++; Until(t, ref i); } return r; }
            case "use": { var u = new UseSt { Db = t[i + 1].S }; i += 2; return u; }
            // GOTO fails the whole batch here, while SQL Server runs GOTO with its labels.
            case "goto": throw new TsqlException("GOTO is not supported by the SQL Server stand-in");
            case "else": case "end": throw new TsqlException($"Incorrect syntax near '{x.S}'.", 156);
        }
        if (!IsStmtWord(x) && !x.IsAny("with", "truncate") && (i + 1 >= t.Count || !t[i + 1].IsOp("(")))
            return Exec(t, ref i); // bare procedure call
        return Sql(t, ref i);
    }

    static void SkipName(List<Tok> t, ref int i)
    {
        if (i < t.Count && (t[i].K == TK.QIdent || (t[i].K == TK.Word && !IsStmtWord(t[i]))) && !(i + 1 < t.Count && t[i + 1].IsOp("."))) i++;
    }

    static BlockSt Block(List<Tok> t, ref int i, string kind)
    {
        var b = new BlockSt();
        while (i < t.Count && !t[i].Is("end"))
        {
            var s = Stmt(t, ref i);
            if (s != null) b.Body.Add(s);
            while (i < t.Count && t[i].IsOp(";")) i++;
        }
        if (i >= t.Count) throw new TsqlException("Incorrect syntax: BEGIN without END", 102);
        i++; // end
        if (kind != null && i < t.Count && t[i].Is(kind)) i++;
        return b;
    }

    /// <summary>Tokens up to the start of the next statement (depth 0), e.g. an IF condition or a SET expression.</summary>
    static List<Tok> Until(List<Tok> t, ref int i)
    {
        int s = i, d = 0, caseDepth = 0;
        for (; i < t.Count; i++)
        {
            var x = t[i];
            if (x.IsOp("(")) d++;
            else if (x.IsOp(")")) d--;
            else if (d == 0)
            {
                if (x.IsOp(";")) break;
                if (x.Is("case")) caseDepth++;
                else if (x.Is("end") && caseDepth > 0) caseDepth--;
                else if (x.Is("else") && caseDepth > 0) { }
                else if (IsStmtWord(x)) break;
            }
        }
        return t.GetRange(s, i - s);
    }

    static St Sql(List<Tok> t, ref int i)
    {
        int s = i;
        string kind = t[i].L;
        bool seenBody = false, seenSet = false;
        int d = 0, caseDepth = 0;
        if (t[i].IsOp("(")) d = 1;
        for (i++; i < t.Count; i++)
        {
            var x = t[i];
            if (x.IsOp("(")) { d++; continue; }
            if (x.IsOp(")")) { d--; continue; }
            if (d != 0) continue;
            if (x.IsOp(";")) break;
            if (x.Is("case")) { caseDepth++; continue; }
            if (x.Is("end")) { if (caseDepth > 0) { caseDepth--; continue; } break; }
            if (x.Is("else")) { if (caseDepth > 0) continue; break; }
            if (x.Is("values")) seenBody = true;
            if (!IsStmtWord(x)) continue;
            var prev = t[i - 1];
            if (x.Is("select"))
            {
                if (prev.IsAny("union", "all", "except", "intersect")) continue;
                if ((kind == "insert" || kind == "with" || kind == "create") && !seenBody) { seenBody = true; continue; }
                break;
            }
            if (x.Is("set") && kind == "update" && !seenSet) { seenSet = true; continue; }
            if (x.IsAny("insert", "update", "delete") && kind == "with" && !seenBody) { seenBody = true; continue; }
            if (x.IsAny("delete", "update") && prev.Is("on")) continue; // on delete cascade
            break;
        }
        return new SqlSt { T = t.GetRange(s, i - s) };
    }

    static St Declare(List<Tok> t, ref int i)
    {
        var d = new DeclareSt();
        while (i < t.Count && t[i].K == TK.Var)
        {
            string name = t[i].S; i++;
            if (t[i].Is("as")) i++;
            string type = t[i].L; i++;
            int len = 0; List<Tok> tableDef = null;
            if (i < t.Count && t[i].IsOp("("))
            {
                int m = Lexer.Match(t, i);
                if (type == "table") tableDef = t.GetRange(i, m - i + 1);
                else if (t[i + 1].K == TK.Num) len = int.Parse(t[i + 1].S);
                else if (t[i + 1].Is("max")) len = -1;
                i = m + 1;
            }
            List<Tok> init = null;
            if (i < t.Count && t[i].IsOp("="))
            {
                i++; int s = i, dd = 0;
                for (; i < t.Count; i++)
                {
                    if (t[i].IsOp("(")) dd++; else if (t[i].IsOp(")")) dd--;
                    else if (dd == 0 && (t[i].IsOp(",") || t[i].IsOp(";") || IsStmtWord(t[i]))) break;
                }
                init = t.GetRange(s, i - s);
            }
            d.Vars.Add((name, type, len, init, tableDef));
            if (i < t.Count && t[i].IsOp(",")) i++; else break;
        }
        return d;
    }

    static St Exec(List<Tok> t, ref int i)
    {
        var e = new ExecSt();
        if (t[i].K == TK.Var && i + 1 < t.Count && t[i + 1].IsOp("=")) { e.ReturnVar = t[i].S; i += 2; }
        int s = i;
        while (i < t.Count && (t[i].IsName || t[i].IsOp(".")) && (i == s || t[i].IsOp(".") || t[i - 1].IsOp("."))) i++;
        e.Name = t.GetRange(s, i - s);
        if (i < t.Count && t[i].IsOp(";")) return e;
        while (i < t.Count && !t[i].IsOp(";") && !(IsStmtWord(t[i]) && !t[i].Is("default")))
        {
            var a = new ArgSpec();
            if (t[i].K == TK.Var && i + 1 < t.Count && t[i + 1].IsOp("=")) { a.Name = t[i].S; i += 2; }
            int vs = i, d = 0;
            for (; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
                else if (d == 0 && (t[i].IsOp(",") || t[i].IsOp(";") || t[i].IsAny("output", "out") || (IsStmtWord(t[i]) && i > vs))) break;
            }
            a.Value = t.GetRange(vs, i - vs);
            if (i < t.Count && t[i].IsAny("output", "out")) { a.Output = true; i++; }
            e.Args.Add(a);
            if (i < t.Count && t[i].IsOp(",")) i++; else break;
        }
        return e;
    }

    /// <summary>Parses "create procedure name @p type = default, ... as body".</summary>
    public static ProcDef ParseProc(List<Tok> t, string currentSchema)
    {
        int i = 2;
        int s = i;
        if (i < t.Count && t[i].IsName) i++;
        while (i < t.Count && t[i].IsOp(".")) { i++; if (i < t.Count && t[i].IsName) i++; }
        var (schema, name) = SplitName(t.GetRange(s, i - s), currentSchema);
        var p = new ProcDef { Schema = schema, Name = name };
        if (i < t.Count && t[i].IsOp(";")) { i++; if (t[i].K == TK.Num) i++; }
        bool paren = i < t.Count && t[i].IsOp("(");
        if (paren) i++;
        while (i < t.Count && t[i].K == TK.Var)
        {
            string pn = t[i].S; i++;
            if (t[i].Is("as")) i++;
            string type = t[i].L; i++;
            int len = 0;
            if (i < t.Count && t[i].IsOp("(")) { int m = Lexer.Match(t, i); if (t[i + 1].K == TK.Num) len = int.Parse(t[i + 1].S); else if (t[i + 1].Is("max")) len = -1; i = m + 1; }
            if (i < t.Count && t[i].Is("varying")) i++;
            List<Tok> def = null; bool output = false;
            if (i < t.Count && t[i].IsOp("="))
            {
                i++; int ds = i;
                if (t[i].IsOp("-")) i++;
                i++;
                def = t.GetRange(ds, i - ds);
            }
            while (i < t.Count && t[i].IsAny("output", "out", "readonly")) { if (!t[i].Is("readonly")) output = true; i++; }
            p.Params.Add((pn, type, len, def, output));
            if (i < t.Count && t[i].IsOp(",")) i++; else break;
        }
        if (paren && i < t.Count && t[i].IsOp(")")) i++;
        if (i < t.Count && t[i].Is("with")) { while (i < t.Count && !t[i].Is("as")) i++; }
        if (i >= t.Count || !t[i].Is("as")) throw new TsqlException($"Incorrect syntax in CREATE PROCEDURE {name}: expected AS", 102);
        i++;
        var body = new BlockSt();
        while (i < t.Count)
        {
            var st = Stmt(t, ref i);
            if (st != null) body.Body.Add(st);
        }
        p.Body = body;
        return p;
    }

    public static (string schema, string name) SplitName(List<Tok> nameToks, string currentSchema)
    {
        var parts = new List<string>();
        var cur = "";
        bool any = false;
        foreach (var x in nameToks)
        {
            if (x.IsOp(".")) { parts.Add(cur); cur = ""; any = false; continue; }
            cur = x.S; any = true;
        }
        parts.Add(any ? cur : "");
        string name = parts[^1].ToLowerInvariant();
        string schema = currentSchema;
        if (parts.Count >= 3 && parts[0] != "") schema = parts[0].ToLowerInvariant();
        else if (parts.Count == 2 && parts[0] != "" && !parts[0].Equals("dbo", StringComparison.OrdinalIgnoreCase)) schema = parts[0].ToLowerInvariant();
        return (schema, name);
    }
}
