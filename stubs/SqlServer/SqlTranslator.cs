// Stand-in for SQL Server (a server that can't be had here): this program speaks TDS 7.4 to Mono's
// System.Data.SqlClient and does the real work on PostgreSQL.
// SqlTranslator: lexes T-SQL and renders one statement as PostgreSQL. It translates only the dialect
// this code sends (see ../../../shared/census/db_objects.md §6 and the db/ scripts).
using System.Globalization;
using System.Text;

namespace SqlServerStandIn;

public enum TK { Word, QIdent, Str, Num, Hex, Var, SysVar, Op }

public sealed class Tok
{
    public TK K; public string S; public bool N; public int Pos;
    public Tok(TK k, string s, int pos = -1) { K = k; S = s; Pos = pos; }
    public bool Is(string w) => K == TK.Word && string.Equals(S, w, StringComparison.OrdinalIgnoreCase);
    public bool IsAny(params string[] ws) => K == TK.Word && ws.Any(w => string.Equals(S, w, StringComparison.OrdinalIgnoreCase));
    public bool IsOp(string o) => K == TK.Op && S == o;
    public bool IsNamed(string w) => (K == TK.Word || K == TK.QIdent) && string.Equals(S, w, StringComparison.OrdinalIgnoreCase);
    public bool IsName => K == TK.Word || K == TK.QIdent;
    public string L => S.ToLowerInvariant();
    public override string ToString() => K == TK.Str ? "'" + S + "'" : S;
}

public static class Lexer
{
    static bool WordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#' || c == '@' || (c >= 0x80 && !char.IsWhiteSpace(c) && !char.IsPunctuation(c) && !char.IsSymbol(c));

    public static List<Tok> Lex(string s)
    {
        var r = new List<Tok>();
        int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && s[i + 1] == '*')
            {
                int depth = 0;
                while (i < n)
                {
                    if (s[i] == '/' && i + 1 < n && s[i + 1] == '*') { depth++; i += 2; }
                    else if (s[i] == '*' && i + 1 < n && s[i + 1] == '/') { depth--; i += 2; if (depth == 0) break; }
                    else i++;
                }
                continue;
            }
            int start = i;
            if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { var t = ReadStr(s, ref i, 1); t.N = true; t.Pos = start; r.Add(t); continue; }
            if (c == '\'') { var t = ReadStr(s, ref i, 0); t.Pos = start; r.Add(t); continue; }
            if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"';
                var sb = new StringBuilder(); i++;
                while (i < n)
                {
                    if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                    sb.Append(s[i++]);
                }
                r.Add(new Tok(TK.QIdent, sb.ToString(), start)); continue;
            }
            if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
            {
                i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                r.Add(new Tok(TK.Hex, s.Substring(start + 2, i - start - 2), start)); continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                while (i < n && char.IsDigit(s[i])) i++;
                if (i < n && s[i] == '.') { i++; while (i < n && char.IsDigit(s[i])) i++; }
                if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '-' || s[i + 1] == '+') && i + 2 < n && char.IsDigit(s[i + 2]))))
                { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                r.Add(new Tok(TK.Num, s.Substring(start, i - start), start)); continue;
            }
            if (c == '@')
            {
                bool sys = i + 1 < n && s[i + 1] == '@';
                i += sys ? 2 : 1;
                while (i < n && WordChar(s[i])) i++;
                r.Add(new Tok(sys ? TK.SysVar : TK.Var, s.Substring(start, i - start), start)); continue;
            }
            if (WordChar(c))
            {
                while (i < n && WordChar(s[i])) i++;
                r.Add(new Tok(TK.Word, s.Substring(start, i - start), start)); continue;
            }
            if (i + 1 < n)
            {
                string two = s.Substring(i, 2);
                if (two is "<>" or "<=" or ">=" or "!=" or "!<" or "!>" or "+=" or "-=" or "::")
                { r.Add(new Tok(TK.Op, two, start)); i += 2; continue; }
            }
            r.Add(new Tok(TK.Op, c.ToString(), start)); i++;
        }
        return r;
    }

    static Tok ReadStr(string s, ref int i, int skip)
    {
        i += skip + 1;
        var sb = new StringBuilder();
        while (i < s.Length)
        {
            if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
            sb.Append(s[i++]);
        }
        return new Tok(TK.Str, sb.ToString());
    }

    public static int Match(List<Tok> t, int open)
    {
        int d = 0;
        for (int i = open; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")")) { d--; if (d == 0) return i; }
        }
        // This raises error number 50000, the default, while SQL Server reports an
        // incorrect-syntax error as number 102.
        throw new TsqlException("Incorrect syntax: missing ')'");
    }

    /// <summary>Splits [a,b) at commas of depth 0.</summary>
    public static List<(int a, int b)> SplitCommas(List<Tok> t, int a, int b)
    {
        var r = new List<(int, int)>();
        int d = 0, s = a;
        for (int i = a; i < b; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")")) d--;
            else if (d == 0 && t[i].IsOp(",")) { r.Add((s, i)); s = i + 1; }
        }
        if (b > s || r.Count > 0) r.Add((s, b));
        return r;
    }
}

public sealed class TsqlException : Exception
{
    public int Number;
    public TsqlException(string m, int number = 50000) : base(m) { Number = number; }
}

/// <summary>Translation of one statement; holds what the runner needs back (assignments, column spellings).</summary>
public sealed class Translator
{
    readonly List<Tok> t;
    readonly Func<Tok, string> _var;               // renders @var as a literal
    public readonly Dictionary<string, string> Names = new();   // lower-case output name -> spelling in the query
    public readonly HashSet<string> Aliases = new();   // lower-case names given by an explicit alias
    public readonly Dictionary<string, string> AliasSource = new(); // alias -> column it renames (a.HFlag 标志)
    public readonly List<string> AssignVars = new(); // select @a = ..., @b = ...
    public string SelectIntoTemp;                    // #t created by select ... into #t
    int _selectsAtTop;

    Translator(List<Tok> toks, Func<Tok, string> var) { t = toks; _var = var; }

    public static readonly HashSet<string> CharTypes = new(StringComparer.OrdinalIgnoreCase) { "varchar", "nvarchar", "char", "nchar", "text", "ntext", "sysname" };
    public static readonly HashSet<string> DateTypes = new(StringComparer.OrdinalIgnoreCase) { "datetime", "smalldatetime", "date", "datetime2" };
    static readonly HashSet<string> Cmp = new() { "=", "<>", "!=", "<", ">", "<=", ">=" };

    /// <summary>Translates a DML/SELECT statement (or an expression) to PostgreSQL.</summary>
    public static Translator Run(List<Tok> toks, Func<Tok, string> var, out string sql)
    {
        var pre = Rewrite(toks);
        var tr = new Translator(pre, var);
        sql = tr.RR(0, pre.Count, 0);
        return tr;
    }

    // ---------------- statement-level rewrites on tokens ----------------
    static Tok W(string s) => new(TK.Word, s);
    static Tok O(string s) => new(TK.Op, s);

    static List<Tok> Rewrite(List<Tok> src)
    {
        var t = new List<Tok>(src);
        // table hints: with (nolock) / (nolock)
        for (int i = 0; i < t.Count; i++)
        {
            // Locking hints such as nolock or updlock are removed without effect, whereas SQL
            // Server applies them to how the statement takes locks.
            if (t[i].IsOp("(") && i + 2 < t.Count && t[i + 1].IsAny("nolock", "rowlock", "updlock", "holdlock", "readpast", "tablock", "readuncommitted") && t[i + 2].IsOp(")"))
            {
                int from = i > 0 && t[i - 1].Is("with") ? i - 1 : i;
                t.RemoveRange(from, i + 3 - from); i = from - 1;
            }
        }
        FixEmptyDates(t);
        if (t.Count == 0) return t;
        if (t[0].Is("insert") && t.Count > 1 && !t[1].Is("into")) t.Insert(1, W("into"));
        if (t[0].Is("delete")) t = RewriteDelete(t);
        else if (t[0].Is("update")) t = RewriteUpdate(t);
        return t;
    }

    /// <summary>'' compared with or stored into a datetime column becomes 1900-01-01, as on SQL Server.</summary>
    static void FixEmptyDates(List<Tok> t)
    {
        bool IsDateCol(int i) => i >= 0 && i < t.Count && t[i].IsName && Catalog.IsDateColumn(t[i].S);
        // a date expression: a datetime column, or isnull(dateColumn, ..), getdate(), dateadd(..), convert(datetime, ..)
        bool IsDateCall(int fn, int open)
        {
            if (fn < 0 || t[fn].K != TK.Word) return false;
            if (t[fn].IsAny("getdate", "dateadd")) return true;
            if (t[fn].Is("convert") || t[fn].Is("cast")) return open + 1 < t.Count && DateTypes.Contains(t[open + 1].S);
            if (!t[fn].IsAny("isnull", "coalesce")) return false;
            int d = 0;
            for (int k = open + 1; k < t.Count; k++)
            {
                if (t[k].IsOp("(")) d++; else if (t[k].IsOp(")")) { if (d == 0) return false; d--; }
                else if (d == 0 && t[k].IsOp(",")) return IsDateCol(k - 1);
            }
            return false;
        }
        bool EndsDate(int i)
        {
            if (IsDateCol(i)) return true;
            if (i < 0 || !t[i].IsOp(")")) return false;
            int d = 0;
            for (int k = i; k >= 0; k--)
            {
                if (t[k].IsOp(")")) d++;
                else if (t[k].IsOp("(") && --d == 0) return IsDateCall(k - 1, k);
            }
            return false;
        }
        bool StartsDate(int i) => IsDateCol(i) || (i + 1 < t.Count && t[i + 1].IsOp("(") && IsDateCall(i, i + 1));
        for (int i = 0; i < t.Count; i++)
        {
            if (t[i].K != TK.Str || t[i].S.Trim() != "") continue;
            bool hit = (i >= 2 && t[i - 1].K == TK.Op && Cmp.Contains(t[i - 1].S) && EndsDate(i - 2))
                    || (i + 2 < t.Count && t[i + 1].K == TK.Op && Cmp.Contains(t[i + 1].S) && StartsDate(i + 2))
                    || (i >= 2 && t[i - 1].IsOp(",") && IsDateCol(i - 2) && i >= 4 && t[i - 3].IsOp("(") && t[i - 4].IsAny("isnull", "coalesce"));
            if (hit) t[i] = new Tok(TK.Str, "1900-01-01", t[i].Pos);
        }
        // insert into T (c1, c2) values (v1, v2)
        int ins = t.FindIndex(x => x.Is("insert"));
        if (ins < 0) return;
        int open = t.FindIndex(ins, x => x.IsOp("("));
        int vals = t.FindIndex(ins, x => x.Is("values"));
        if (open < 0 || vals < 0 || open > vals) return;
        int close = Lexer.Match(t, open);
        var cols = Lexer.SplitCommas(t, open + 1, close).Select(r => r.b - 1 >= r.a ? t[r.b - 1].S : "").ToList();
        int p = vals + 1;
        while (p < t.Count && t[p].IsOp("("))
        {
            int e = Lexer.Match(t, p);
            var items = Lexer.SplitCommas(t, p + 1, e);
            for (int k = 0; k < items.Count && k < cols.Count; k++)
                if (items[k].b - items[k].a == 1 && t[items[k].a].K == TK.Str && t[items[k].a].S.Trim() == "" && Catalog.IsDateColumn(cols[k]))
                    t[items[k].a] = new Tok(TK.Str, "1900-01-01");
            p = e + 1;
            if (p < t.Count && t[p].IsOp(",")) p++; else break;
        }
    }

    static int NameEnd(List<Tok> t, int i)
    {
        // a.b, a..b, [a].[b]
        if (i < t.Count && t[i].IsName) i++;
        while (i < t.Count && t[i].IsOp("."))
        {
            i++;
            if (i < t.Count && t[i].IsName) i++;
        }
        return i;
    }

    static int FindTop(List<Tok> t, int from, params string[] words)
    {
        int d = 0;
        for (int i = from; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")")) d--;
            else if (d == 0 && t[i].IsAny(words)) return i;
        }
        return -1;
    }

    static List<Tok> RewriteDelete(List<Tok> t)
    {
        // delete T where ... -> delete from T where ...; delete a from T a join X b on c where w -> delete from T a using X b where c and (w)
        int i = 1;
        if (t.Count > 1 && t[1].Is("from"))
        {
            int ne = NameEnd(t, 2);
            int from2 = FindTop(t, ne, "from");
            if (from2 < 0) return t;
            // delete from a from T a join ...
            t.RemoveAt(1); i = 1;
        }
        int nameEnd = NameEnd(t, i);
        var target = t.GetRange(i, nameEnd - i);
        int fromIdx = FindTop(t, nameEnd, "from");
        if (fromIdx < 0) { t.Insert(1, W("from")); return t; }
        int whereIdx = FindTop(t, fromIdx, "where");
        var fromPart = t.GetRange(fromIdx + 1, (whereIdx < 0 ? t.Count : whereIdx) - fromIdx - 1);
        var where = whereIdx < 0 ? null : t.GetRange(whereIdx + 1, t.Count - whereIdx - 1);
        var (tref, rest, cond) = SplitTarget(fromPart, target);
        var r = new List<Tok> { W("delete"), W("from") };
        r.AddRange(tref);
        if (rest.Count > 0) { r.Add(W("using")); r.AddRange(rest); }
        AppendWhere(r, cond, where);
        return r;
    }

    static List<Tok> RewriteUpdate(List<Tok> t)
    {
        int nameEnd = NameEnd(t, 1);
        var target = t.GetRange(1, nameEnd - 1);
        int setIdx = FindTop(t, nameEnd, "set");
        if (setIdx < 0) return t;
        int fromIdx = FindTop(t, setIdx, "from");
        int whereIdx = FindTop(t, setIdx, "where");
        int setEnd = fromIdx >= 0 ? fromIdx : whereIdx >= 0 ? whereIdx : t.Count;
        // strip qualifiers from SET targets: set a.x = ... -> set x = ...
        var set = new List<Tok>();
        foreach (var (a, b) in Lexer.SplitCommas(t, setIdx + 1, setEnd))
        {
            int k = a;
            int eq = -1;
            for (int j = a; j < b; j++) if (t[j].IsOp("=") || t[j].IsOp("+=") || t[j].IsOp("-=")) { eq = j; break; }
            if (eq > a + 1 && t[eq - 2].IsOp(".")) k = eq - 1;
            if (set.Count > 0) set.Add(O(","));
            if (eq >= 0 && (t[eq].S == "+=" || t[eq].S == "-="))
            {
                set.AddRange(t.GetRange(k, eq - k)); set.Add(O("="));
                set.AddRange(t.GetRange(k, eq - k)); set.Add(O(t[eq].S[..1]));
                set.Add(O("(")); set.AddRange(t.GetRange(eq + 1, b - eq - 1)); set.Add(O(")"));
            }
            else set.AddRange(t.GetRange(k, b - k));
        }
        if (fromIdx < 0)
        {
            var r0 = new List<Tok>(t.GetRange(0, setIdx + 1));
            r0.AddRange(set);
            if (whereIdx >= 0) r0.AddRange(t.GetRange(whereIdx, t.Count - whereIdx));
            return r0;
        }
        int fromEnd = whereIdx >= 0 ? whereIdx : t.Count;
        var fromPart = t.GetRange(fromIdx + 1, fromEnd - fromIdx - 1);
        var where = whereIdx < 0 ? null : t.GetRange(whereIdx + 1, t.Count - whereIdx - 1);
        var (tref, rest, cond) = SplitTarget(fromPart, target);
        var r = new List<Tok> { W("update") };
        r.AddRange(tref); r.Add(W("set")); r.AddRange(set);
        if (rest.Count > 0) { r.Add(W("from")); r.AddRange(rest); }
        AppendWhere(r, cond, where);
        return r;
    }

    static void AppendWhere(List<Tok> r, List<Tok> cond, List<Tok> where)
    {
        if (cond.Count == 0 && where == null) return;
        r.Add(W("where"));
        if (cond.Count > 0) { r.Add(O("(")); r.AddRange(cond); r.Add(O(")")); }
        if (cond.Count > 0 && where != null) r.Add(W("and"));
        if (where != null) { r.Add(O("(")); r.AddRange(where); r.Add(O(")")); }
    }

    /// <summary>From "T a join X b on c ..." removes the table the UPDATE/DELETE targets (by alias or name);
    /// returns that table reference, the remaining FROM items and the join condition that moves to WHERE.</summary>
    static (List<Tok> tref, List<Tok> rest, List<Tok> cond) SplitTarget(List<Tok> from, List<Tok> target)
    {
        string tname = string.Join(".", target.Where(x => x.IsName).Select(x => x.L));
        // split into items: [first tableRef] then (joinWords, tableRef, onCond)*
        var items = new List<(List<Tok> join, List<Tok> tref, List<Tok> on)>();
        int d = 0, i = 0;
        List<Tok> curJoin = new(), curRef = new(), curOn = null;
        void Flush() { if (curRef.Count > 0) items.Add((curJoin, curRef, curOn ?? new List<Tok>())); curJoin = new(); curRef = new(); curOn = null; }
        for (; i < from.Count; i++)
        {
            var x = from[i];
            if (x.IsOp("(")) d++; else if (x.IsOp(")")) d--;
            if (d == 0 && (x.IsAny("inner", "left", "right", "full", "cross", "join") || x.IsOp(",")))
            {
                if (curJoin.Count == 0 || curRef.Count > 0) Flush();
                curJoin.Add(x); continue;
            }
            if (d == 0 && x.Is("on")) { curOn = new List<Tok>(); continue; }
            if (x.Is("outer") && curRef.Count == 0) { curJoin.Add(x); continue; }
            if (curOn != null) curOn.Add(x); else curRef.Add(x);
        }
        Flush();
        int idx = items.FindIndex(it =>
        {
            var names = it.tref.Where(z => z.IsName && !z.Is("as")).Select(z => z.L).ToList();
            if (names.Count == 0) return false;
            string full = string.Join(".", names.Take(names.Count > 1 && it.tref.Count > 1 && !it.tref[^2].IsOp(".") ? names.Count - 1 : names.Count));
            return names[^1] == tname || full == tname;
        });
        if (idx < 0) idx = 0;
        var tref = items[idx].tref;
        var cond = items[idx].on;
        items.RemoveAt(idx);
        if (idx == 0 && items.Count > 0)
        {
            // the next item becomes the first FROM item; its ON condition moves to WHERE
            var first = items[0];
            if (first.on.Count > 0) cond = Concat(cond, first.on);
            items[0] = (new List<Tok>(), first.tref, new List<Tok>());
        }
        var rest = new List<Tok>();
        foreach (var it in items)
        {
            if (rest.Count > 0 && it.join.Count == 0) rest.Add(O(","));
            if (rest.Count > 0) rest.AddRange(it.join);
            rest.AddRange(it.tref);
            if (it.on.Count > 0) { rest.Add(W("on")); rest.AddRange(it.on); }
        }
        return (tref, rest, cond);
    }

    static List<Tok> Concat(List<Tok> a, List<Tok> b)
    {
        if (a.Count == 0) return b;
        var r = new List<Tok> { O("(") }; r.AddRange(a); r.Add(O(")")); r.Add(W("and")); r.Add(O("(")); r.AddRange(b); r.Add(O(")"));
        return r;
    }

    // ---------------- rendering ----------------
    static readonly HashSet<string> SelectListEnd = new(StringComparer.OrdinalIgnoreCase)
        { "from", "into", "where", "group", "having", "order", "union", "except", "intersect", "option", "for" };

    static string Join(List<string> parts)
    {
        var sb = new StringBuilder();
        foreach (var p in parts)
        {
            if (p.Length == 0) continue;
            if (sb.Length > 0 && !(p == "," || p == ")" ) && sb[^1] != '(') sb.Append(' ');
            sb.Append(p);
        }
        return sb.ToString();
    }

    public static string Quote(string s) => "'" + s.Replace("'", "''") + "'";
    public static string Ident(string s) => "\"" + s.ToLowerInvariant().Replace("\"", "\"\"") + "\"";

    string RenderWord(Tok x)
    {
        if (x.K == TK.QIdent) return Ident(x.S);
        var l = x.L;
        if (l.StartsWith("#")) return Ident(l);
        return l switch
        {
            "like" => "ilike",
            "current_timestamp" => "localtimestamp(3)",
            _ => l
        };
    }

    /// <summary>Renders a multi-part name starting at i; returns index after it.</summary>
    int RenderName(int i, int end, List<string> parts, out string last)
    {
        var ps = new List<Tok>();
        int j = i;
        ps.Add(t[j]); j++;
        while (j < end && t[j].IsOp("."))
        {
            if (j + 1 < end && t[j + 1].IsOp(".")) { ps.Add(null); j++; continue; }
            if (j + 1 < end && (t[j + 1].IsName || t[j + 1].IsOp("*"))) { ps.Add(t[j + 1]); j += 2; continue; }
            break;
        }
        if (ps.Count >= 3 && (ps[1] == null || ps[1].IsNamed("dbo"))) ps.RemoveAt(1);
        if (ps.Count >= 2 && ps[0] != null && ps[0].IsNamed("tempdb")) ps.RemoveAt(0);
        if (ps.Count >= 2 && ps[0] != null && ps[0].IsNamed("dbo")) ps.RemoveAt(0);
        last = ps[^1]?.S;
        parts.Add(string.Join(".", ps.Where(p => p != null).Select(p => p.IsOp("*") ? "*" : RenderWord(p))));
        return j;
    }

    /// <summary>Renders tokens [a,b) at one parenthesis level.</summary>
    string RR(int a, int b, int level)
    {
        var parts = new List<string>();
        string limit = null;
        for (int i = a; i < b;)
        {
            var x = t[i];
            if (x.Is("select"))
            {
                parts.Add("select"); i++;
                if (i < b && x.Is("select") && t[i].Is("distinct")) { parts.Add("distinct"); i++; }
                if (i < b && t[i].Is("top"))
                {
                    i++;
                    if (t[i].IsOp("(")) { int m = Lexer.Match(t, i); limit = RR(i + 1, m, level + 1); i = m + 1; }
                    else { limit = t[i].K == TK.Var ? _var(t[i]) : t[i].S; i++; }
                    // TOP n PERCENT drops the limit, so every row comes back, where SQL Server
                    // returns only that percentage of the rows.
                    if (i < b && t[i].Is("percent")) { i++; limit = null; }
                    // WITH TIES is skipped, so at most n rows come back, even where SQL Server
                    // would add the rows that tie with the last one on the ORDER BY values.
                    if (i + 1 < b && t[i].Is("with") && t[i + 1].Is("ties")) i += 2;
                }
                int e = i, d = 0;
                while (e < b)
                {
                    if (t[e].IsOp("(")) d++; else if (t[e].IsOp(")")) d--;
                    else if (d == 0 && t[e].K == TK.Word && SelectListEnd.Contains(t[e].S)) break;
                    e++;
                }
                parts.Add(SelectList(i, e, level == 0 && _selectsAtTop++ == 0));
                i = e;
                if (i < b && t[i].Is("into"))
                {
                    var nameParts = new List<string>();
                    bool temp = t[i + 1].S.StartsWith("#");
                    int j = RenderName(i + 1, b, nameParts, out var nm);
                    if (temp) SelectIntoTemp = nameParts[0];
                    parts.Add(temp ? "into temp table " + nameParts[0] : "into table " + nameParts[0]);
                    i = j;
                }
                continue;
            }
            if (x.IsOp("("))
            {
                int m = Lexer.Match(t, i);
                parts.Add("(" + RR(i + 1, m, level + 1) + ")");
                i = m + 1; continue;
            }
            if (x.K == TK.Word && i + 1 < b && t[i + 1].IsOp("(") && TryFunction(i, out var fn, out int after))
            { parts.Add(fn); i = after; continue; }
            switch (x.K)
            {
                case TK.Word:
                case TK.QIdent:
                    i = RenderName(i, b, parts, out _); continue;
                case TK.Str: parts.Add(Quote(x.S)); break;
                case TK.Num: parts.Add(x.S); break;
                case TK.Hex: parts.Add("bytea '\\x" + x.S + "'"); break;
                case TK.Var: parts.Add(_var(x)); break;
                case TK.SysVar: parts.Add(_var(x)); break;
                case TK.Op:
                    parts.Add(x.S switch { "!=" => "<>", "!<" => ">=", "!>" => "<=", _ => x.S });
                    break;
            }
            i++;
        }
        if (limit != null) parts.Add("limit " + limit);
        return Join(parts);
    }

    string SelectList(int a, int b, bool record)
    {
        var outp = new List<string>();
        foreach (var (s, e) in Lexer.SplitCommas(t, a, b))
        {
            if (e <= s) continue;
            // select @v = expr
            if (t[s].K == TK.Var && e - s >= 2 && t[s + 1].IsOp("="))
            {
                AssignVars.Add(t[s].S);
                outp.Add(RR(s + 2, e, 1)); continue;
            }
            string alias = null; int exprEnd = e, exprStart = s;
            if ((t[s].IsName || t[s].K == TK.Str) && e - s >= 3 && t[s + 1].IsOp("="))
            { alias = t[s].S; exprStart = s + 2; }
            else if (e - s >= 3 && t[e - 2].Is("as") && (t[e - 1].IsName || t[e - 1].K == TK.Str))
            { alias = t[e - 1].S; exprEnd = e - 2; }
            else if (e - s >= 2 && (t[e - 1].IsName || t[e - 1].K == TK.Str) && !t[e - 2].IsOp(".") &&
                     (t[e - 2].IsName || t[e - 2].IsOp(")") || t[e - 2].K == TK.Num || t[e - 2].K == TK.Str || t[e - 2].K == TK.Var || t[e - 2].K == TK.SysVar) &&
                     !t[e - 1].IsAny("end", "null") && !t[e - 2].IsAny("distinct", "not", "is", "case", "else", "then", "when", "and", "or"))
            { alias = t[e - 1].S; exprEnd = e - 1; }
            string expr = RR(exprStart, exprEnd, 1);
            if (alias != null)
            {
                if (record)
                {
                    Names[alias.ToLowerInvariant()] = alias; Aliases.Add(alias.ToLowerInvariant());
                    int ps = exprStart, pe = exprEnd;
                    if (pe - ps >= 6 && t[ps].IsAny("isnull", "coalesce") && t[ps + 1].IsOp("(")) { ps += 2; pe = Lexer.SplitCommas(t, ps, Lexer.Match(t, ps - 1))[0].b; }
                    if (pe > ps && t[pe - 1].IsName && Enumerable.Range(ps, pe - ps).All(k => t[k].IsName || t[k].IsOp(".")))
                        AliasSource[alias.ToLowerInvariant()] = t[pe - 1].S.ToLowerInvariant();
                }
                outp.Add(expr + " as " + Ident(alias));
            }
            else
            {
                if (record && t[e - 1].IsName) Names[t[e - 1].S.ToLowerInvariant()] = t[e - 1].S;
                outp.Add(expr);
            }
        }
        return string.Join(", ", outp);
    }

    // ---------------- functions ----------------
    bool TryFunction(int i, out string sql, out int after)
    {
        sql = null;
        int open = i + 1, close = Lexer.Match(t, open);
        after = close + 1;
        var args = Lexer.SplitCommas(t, open + 1, close);
        string A(int k) => RR(args[k].a, args[k].b, 1);
        string Part(int k) => Quote(t[args[k].a].S.ToLowerInvariant());
        switch (t[i].L)
        {
            case "isnull": sql = $"coalesce({A(0)}, {A(1)})"; return true;
            // getutcdate and sysdatetime render the same local timestamp with millisecond
            // precision, whereas SQL Server's GETUTCDATE returns UTC time and SYSDATETIME returns
            // a datetime2(7) value.
            case "getdate": case "sysdatetime": case "getutcdate": sql = "localtimestamp(3)"; return true;
            case "datediff": sql = $"public.datediff({Part(0)}, {A(1)}, {A(2)})"; return true;
            case "dateadd": sql = $"public.dateadd({Part(0)}, {A(1)}, {A(2)})"; return true;
            case "datepart": sql = $"public.datepart({Part(0)}, {A(1)})"; return true;
            // datename gives the datepart value cast to text, whereas SQL Server's DATENAME
            // returns names for some parts, such as the month name.
            case "datename": sql = $"public.datepart({Part(0)}, {A(1)})::text"; return true;
            // ident_current's table argument is ignored and it renders the same call as
            // scope_identity, whereas SQL Server's IDENT_CURRENT reports the last identity value
            // of the named table from any session and scope.
            case "scope_identity": case "ident_current": sql = "public.tsql_identity()"; return true;
            case "newid": sql = "gen_random_uuid()"; return true;
            case "replicate": sql = $"repeat({A(0)}, {A(1)})"; return true;
            case "char": case "nchar": sql = $"chr({A(0)})"; return true;
            case "sum": sql = "public.tsql_sum(" + RR(open + 1, close, 1) + ")"; return true;
            case "count": case "count_big":
                // SQL Server's count is int; PostgreSQL's is bigint
                if (after < t.Count && t[after].Is("over")) { sql = "count(" + RR(open + 1, close, 1) + ")"; return true; }
                sql = "cast(count(" + RR(open + 1, close, 1) + ") as integer)"; return true;
            case "iif": sql = $"case when {A(0)} then {A(1)} else {A(2)} end"; return true;
            case "convert":
                {
                    var (type, tn) = RenderType(args[0].a, args[0].b);
                    string v = A(1);
                    if (DateTypes.Contains(tn)) sql = $"public.tsql_dt({v})";
                    else if (CharTypes.Contains(tn) && args.Count > 2)
                    {
                        var len = TypeLength(args[0].a, args[0].b);
                        sql = len > 0 ? $"left(public.tsql_style({v}, {A(2)}), {len})" : $"public.tsql_style({v}, {A(2)})";
                    }
                    else sql = $"cast({v} as {type})";
                    return true;
                }
            case "cast":
                {
                    int asIdx = -1, d = 0;
                    for (int k = open + 1; k < close; k++)
                    {
                        if (t[k].IsOp("(")) d++; else if (t[k].IsOp(")")) d--;
                        else if (d == 0 && t[k].Is("as")) asIdx = k;
                    }
                    if (asIdx < 0) return false;
                    var (type, tn) = RenderType(asIdx + 1, close);
                    string v = RR(open + 1, asIdx, 1);
                    sql = DateTypes.Contains(tn) ? $"public.tsql_dt({v})" : $"cast({v} as {type})";
                    return true;
                }
        }
        return false;
    }

    int TypeLength(int a, int b)
    {
        if (b - a >= 4 && t[a + 1].IsOp("(") && t[a + 2].K == TK.Num) return int.Parse(t[a + 2].S);
        return 0;
    }

    (string type, string name) RenderType(int a, int b)
    {
        string name = t[a].L;
        var args = new List<string>();
        if (a + 1 < b && t[a + 1].IsOp("("))
        {
            int m = Lexer.Match(t, a + 1);
            for (int k = a + 2; k < m; k++) if (!t[k].IsOp(",")) args.Add(t[k].S);
        }
        return (MapType(name, args, inCast: true), name);
    }

    /// <summary>Maps a T-SQL type to a PostgreSQL type.</summary>
    public static string MapType(string name, List<string> args, bool inCast = false)
    {
        string a0 = args.Count > 0 ? args[0] : null;
        bool max = a0 != null && a0.Equals("max", StringComparison.OrdinalIgnoreCase);
        switch (name.ToLowerInvariant())
        {
            case "int": case "integer": return "integer";
            case "bigint": return "bigint";
            // bit and tinyint both map to smallint, so values outside SQL Server's ranges (0 or 1
            // for bit, 0 to 255 for tinyint) are accepted.
            case "smallint": case "tinyint": case "bit": return "smallint";
            case "decimal": case "numeric": case "dec":
                return args.Count == 0 ? "numeric(18,0)" : args.Count == 1 ? $"numeric({a0},0)" : $"numeric({a0},{args[1]})";
            case "money": return "numeric(19,4)";
            case "smallmoney": return "numeric(10,4)";
            case "float": return "double precision";
            case "real": return "real";
            case "datetime": case "datetime2": return "timestamp(3)";
            case "smalldatetime": return "timestamp(0)";
            case "date": return "date";
            case "time": return "time";
            // char without a length is char(1) even inside CAST or CONVERT, where SQL Server uses
            // a length of 30.
            case "char": case "nchar": return a0 == null ? "char(1)" : max ? "text" : $"char({a0})";
            // varchar without a length is unbounded here, whereas SQL Server uses a length of 1 in
            // declarations and 30 in CAST or CONVERT.
            case "varchar": case "nvarchar": case "sysname": return a0 == null ? (inCast ? "varchar" : "varchar") : max ? "text" : $"varchar({a0})";
            case "text": case "ntext": case "xml": case "sql_variant": return "text";
            case "image": case "varbinary": case "binary": case "timestamp": case "rowversion": return "bytea";
            case "uniqueidentifier": return "uuid";
            // Types outside this list, such as datetimeoffset, raise an error here although SQL
            // Server accepts them.
            default: throw new TsqlException($"Type '{name}' is not supported by the SQL Server stand-in");
        }
    }
}
