// Stand-in for SQL Server (a server that can't be had here): this program speaks TDS 7.4 to Mono's
// System.Data.SqlClient and does the real work on PostgreSQL.
// Ddl: T-SQL CREATE/ALTER/DROP of tables, views, indexes and procedures, rendered for PostgreSQL.
// Column spellings and T-SQL types are recorded in public._tsql_cols (see Catalog).
namespace SqlServerStandIn;

static class Ddl
{
    static Tok W(string s) => new(TK.Word, s);

    /// <summary>Handles DDL the generic translator can't; returns false to let it run as a plain statement.</summary>
    public static bool Run(Session s, List<Tok> t, Scope sc, IResultSink sink, Func<Tok, string> var)
    {
        string Name(List<Tok> nameToks) { Translator.Run(nameToks, var, out var n); return n; }
        int i = 1;
        if (t[0].Is("create") || t[0].Is("alter"))
        {
            bool alter = t[0].Is("alter");
            if (i < t.Count && t[i].Is("or") && t[i + 1].Is("alter")) { alter = true; i += 2; }
            if (t[i].Is("table") && !alter) { CreateTable(s, t, i + 1, sc, var); sink.Done(sc.DoneToken, 0, null); return true; }
            if (t[i].Is("table") && alter) { AlterTable(s, t, i + 1, var); sink.Done(sc.DoneToken, 0, null); return true; }
            if (t[i].Is("view"))
            {
                int ne = i + 1;
                while (ne < t.Count && !t[ne].Is("as") && !t[ne].Is("with")) ne++;
                int asIdx = ne; while (asIdx < t.Count && !t[asIdx].Is("as")) asIdx++;
                var nameToks = t.GetRange(i + 1, ne - i - 1);
                string explicitCols = null;
                if (nameToks.Count > 0 && nameToks[^1].IsOp(")"))
                {
                    int open = nameToks.FindIndex(x => x.IsOp("("));
                    var colToks = nameToks.GetRange(open + 1, nameToks.Count - open - 2).Where(x => x.IsName).ToList();
                    explicitCols = "(" + string.Join(", ", colToks.Select(c => Translator.Ident(c.S))) + ")";
                    Catalog.Record(s.Conn, s.Schema, "view", colToks.Select(c => (c.S, (string)null)));
                    nameToks = nameToks.GetRange(0, open);
                }
                var body = t.GetRange(asIdx + 1, t.Count - asIdx - 1);
                var tr = Translator.Run(body, var, out var sel);
                string vn = Name(nameToks);
                // CREATE OR ALTER VIEW and ALTER VIEW become PostgreSQL's create or replace, which
                // refuses a new query that drops, renames or retypes an existing column, while SQL
                // Server's ALTER VIEW redefines the view freely.
                s.RunPg($"{(alter ? "create or replace" : "create")} view {vn}{explicitCols} as {sel}");
                Catalog.Record(s.Conn, s.Schema, vn, tr.Names.Where(kv => tr.Aliases.Contains(kv.Key))
                    .Select(kv => (kv.Value, tr.AliasSource.TryGetValue(kv.Key, out var src) ? Catalog.TypeOf(src) : null)));
                sink.Done(sc.DoneToken, 0, null);
                return true;
            }
            if (t[i].IsAny("function", "trigger"))
                throw new TsqlException($"CREATE {t[i].S.ToUpperInvariant()} is not supported by the SQL Server stand-in");
            // create [unique] [clustered|nonclustered] index ix on t (c [asc|desc], ...) [with (...)] [on [primary]]
            int ix = t.FindIndex(x => x.Is("index"));
            if (ix > 0)
            {
                var r = new List<Tok>();
                for (int k = 0; k < t.Count; k++)
                {
                    // Clustered, nonclustered, WITH (...) options and ON [PRIMARY] are dropped:
                    // the result is a plain PostgreSQL index, so the table isn't stored in index
                    // order as under a SQL Server clustered index, and options such as a fill
                    // factor have no effect.
                    if (t[k].IsAny("clustered", "nonclustered")) continue;
                    if (t[k].Is("with") && k + 1 < t.Count && t[k + 1].IsOp("(")) { k = Lexer.Match(t, k + 1); continue; }
                    if (t[k].Is("on") && k > ix + 3 && k + 1 < t.Count && (t[k + 1].Is("primary") || (t[k + 1].K == TK.QIdent && t[k + 1].S.Equals("primary", StringComparison.OrdinalIgnoreCase)))) { k++; continue; }
                    r.Add(t[k]);
                }
                Translator.Run(r, var, out var sql);
                s.RunPg(sql);
                sink.Done(sc.DoneToken, 0, null);
                return true;
            }
            return false;
        }
        if (t[0].Is("drop"))
        {
            if (t[1].IsAny("proc", "procedure"))
            {
                int k = 2; bool ifExists = false;
                if (t[k].Is("if") && t[k + 1].Is("exists")) { ifExists = true; k += 2; }
                foreach (var (a, b) in Lexer.SplitCommas(t, k, t.Count))
                {
                    var (schema, name) = Parser.SplitName(t.GetRange(a, b - a), s.Schema);
                    using var cmd = new Npgsql.NpgsqlCommand("delete from public._tsql_procs where schema_name = $1 and name = $2", s.Conn);
                    cmd.Parameters.Add(new Npgsql.NpgsqlParameter { Value = schema });
                    cmd.Parameters.Add(new Npgsql.NpgsqlParameter { Value = name });
                    if (cmd.ExecuteNonQuery() == 0 && !ifExists)
                        throw new TsqlException($"Cannot drop the procedure '{name}', because it does not exist or you do not have permission.", 3701);
                }
                sink.Done(sc.DoneToken, 0, null);
                return true;
            }
            return false;
        }
        return false;
    }

    static void CreateTable(Session s, List<Tok> t, int i, Scope sc, Func<Tok, string> var)
    {
        int open = t.FindIndex(i, x => x.IsOp("("));
        var nameToks = t.GetRange(i, open - i);
        Translator.Run(nameToks, var, out var name);
        bool temp = nameToks.Count == 1 && nameToks[0].S.StartsWith("#");
        int close = Lexer.Match(t, open);
        var defs = new List<string>();
        var recorded = new List<(string, string)>();
        foreach (var (a, b) in Lexer.SplitCommas(t, open + 1, close))
        {
            if (b <= a) continue;
            var item = t.GetRange(a, b - a);
            if (item[0].IsAny("constraint", "primary", "unique", "foreign", "check", "index"))
            {
                if (item[0].Is("index")) continue;
                defs.Add(Constraint(item, var));
                continue;
            }
            var (def, colName, tsqlType) = Column(item, var);
            defs.Add(def);
            recorded.Add((colName, tsqlType));
        }
        s.RunPg($"create {(temp ? "temp " : "")}table {name} ({string.Join(", ", defs)})");
        if (temp && sc.InProc) sc.Temps.Add(name);
        if (!temp) Catalog.Record(s.Conn, s.Schema, name, recorded);
        else Catalog.Record(s.Conn, "pg_temp", name, recorded.Where(r => Catalog.Spell(r.Item1.ToLowerInvariant()) == null));
    }

    static string Constraint(List<Tok> item, Func<Tok, string> var)
    {
        var r = new List<Tok>();
        for (int k = 0; k < item.Count; k++)
        {
            if (item[k].IsAny("clustered", "nonclustered", "asc", "desc")) continue;
            if (item[k].Is("with") && k + 1 < item.Count && item[k + 1].IsOp("(")) { k = Lexer.Match(item, k + 1); continue; }
            if (item[k].Is("on") && k + 1 < item.Count && item[k + 1].S.Equals("primary", StringComparison.OrdinalIgnoreCase)) { k++; continue; }
            r.Add(item[k]);
        }
        Translator.Run(r, var, out var sql);
        return sql;
    }

    /// <summary>One column definition: name type [identity(s,i)] [null|not null] [default x] [primary key] ...</summary>
    public static (string def, string name, string tsqlType) Column(List<Tok> item, Func<Tok, string> var)
    {
        string colName = item[0].S;
        int k = 1;
        if (item.Count > k && item[k].Is("as")) throw new TsqlException($"Computed column {colName} is not supported by the SQL Server stand-in");
        string type = item[k].L; k++;
        var targs = new List<string>();
        if (k < item.Count && item[k].IsOp("("))
        {
            int m = Lexer.Match(item, k);
            for (int j = k + 1; j < m; j++) if (!item[j].IsOp(",")) targs.Add(item[j].S);
            k = m + 1;
        }
        var parts = new List<string> { Translator.Ident(colName), Translator.MapType(type, targs) };
        for (; k < item.Count; k++)
        {
            var x = item[k];
            if (x.Is("identity"))
            {
                string start = "1", inc = "1";
                if (k + 1 < item.Count && item[k + 1].IsOp("("))
                {
                    int m = Lexer.Match(item, k + 1);
                    var a = Lexer.SplitCommas(item, k + 2, m);
                    start = string.Concat(item.GetRange(a[0].a, a[0].b - a[0].a).Select(z => z.S));
                    if (a.Count > 1) inc = string.Concat(item.GetRange(a[1].a, a[1].b - a[1].a).Select(z => z.S));
                    k = m;
                }
                // PostgreSQL's generated by default accepts an explicit value in an insert, where
                // SQL Server refuses one for an identity column unless IDENTITY_INSERT is on.
                parts.Add($"generated by default as identity (start with {start} increment by {inc})");
            }
            else if (x.Is("not") && k + 1 < item.Count && item[k + 1].Is("null")) { parts.Add("not null"); k++; }
            else if (x.Is("null")) parts.Add("null");
            else if (x.Is("constraint")) k++;
            else if (x.Is("default"))
            {
                int s0 = k + 1, e;
                if (item[s0].IsOp("(")) e = Lexer.Match(item, s0) + 1;
                else if (item[s0].K == TK.Word && s0 + 1 < item.Count && item[s0 + 1].IsOp("(")) e = Lexer.Match(item, s0 + 1) + 1;
                else if (item[s0].IsOp("-")) e = s0 + 2;
                else e = s0 + 1;
                var dt = item.GetRange(s0, e - s0);
                if (Translator.DateTypes.Contains(type) && dt.Count(z => z.K == TK.Str) == 1 && dt.First(z => z.K == TK.Str).S.Trim() == "")
                    dt = new List<Tok> { new(TK.Str, "1900-01-01") };
                Translator.Run(dt, var, out var dsql);
                parts.Add("default " + dsql);
                k = e - 1;
            }
            else if (x.Is("primary")) { parts.Add("primary key"); k++; }
            else if (x.Is("unique")) parts.Add("unique");
            else if (x.IsAny("clustered", "nonclustered", "rowguidcol", "sparse")) { }
            else if (x.Is("collate")) k++;
            else if (x.Is("references") || x.Is("check"))
            {
                Translator.Run(item.GetRange(k, item.Count - k), var, out var rest);
                parts.Add(rest); break;
            }
            else throw new TsqlException($"Incorrect syntax near '{x.S}' in the definition of column {colName}.", 102);
        }
        return (string.Join(" ", parts), colName, type);
    }

    static void AlterTable(Session s, List<Tok> t, int i, Func<Tok, string> var)
    {
        int k = i;
        while (k < t.Count && (t[k].IsName || t[k].IsOp(".")) && !t[k].IsAny("add", "drop", "alter", "with", "nocheck", "check")) k++;
        Translator.Run(t.GetRange(i, k - i), var, out var name);
        if (t[k].IsAny("with", "nocheck", "check") && !t[k].Is("add")) while (k < t.Count && !t[k].IsAny("add", "drop", "alter")) k++;
        if (t[k].Is("add"))
        {
            k++;
            if (t[k].Is("constraint") && t.FindIndex(k, x => x.Is("default")) > 0 && t.FindIndex(k, x => x.Is("for")) > 0)
            {
                // add constraint DF default (x) for col
                int d = t.FindIndex(k, x => x.Is("default")), f = t.FindIndex(k, x => x.Is("for"));
                Translator.Run(t.GetRange(d + 1, f - d - 1), var, out var dv);
                // The constraint's name is not kept; only the column default is set.
                s.RunPg($"alter table {name} alter column {Translator.Ident(t[f + 1].S)} set default {dv}");
                return;
            }
            if (t[k].IsAny("constraint", "primary", "unique", "foreign", "check"))
            { s.RunPg($"alter table {name} add {Constraint(t.GetRange(k, t.Count - k), var)}"); return; }
            var defs = new List<string>(); var rec = new List<(string, string)>();
            foreach (var (a, b) in Lexer.SplitCommas(t, k, t.Count))
            {
                var (def, cn, ty) = Column(t.GetRange(a, b - a), var);
                defs.Add("add column " + def); rec.Add((cn, ty));
            }
            s.RunPg($"alter table {name} {string.Join(", ", defs)}");
            Catalog.Record(s.Conn, s.Schema, name, rec);
            return;
        }
        if (t[k].Is("alter") && t[k + 1].Is("column"))
        {
            var (def, cn, ty) = Column(t.GetRange(k + 2, t.Count - k - 2), var);
            var pieces = def.Split(' ', 3);
            s.RunPg($"alter table {name} alter column {pieces[0]} type {Translator.MapType(ty, ColumnTypeArgs(t, k + 3))}");
            // Only the type and a NOT NULL are applied: a NULL in the statement doesn't drop an
            // existing not null, as SQL Server's ALTER COLUMN ... NULL does.
            if (def.Contains("not null")) s.RunPg($"alter table {name} alter column {pieces[0]} set not null");
            Catalog.Record(s.Conn, s.Schema, name, new[] { (cn, ty) });
            return;
        }
        Translator.Run(t, var, out var sql);
        s.RunPg(sql);
    }

    static List<string> ColumnTypeArgs(List<Tok> t, int typeIdx)
    {
        var r = new List<string>();
        if (typeIdx + 1 < t.Count && t[typeIdx + 1].IsOp("("))
        {
            int m = Lexer.Match(t, typeIdx + 1);
            for (int j = typeIdx + 2; j < m; j++) if (!t[j].IsOp(",")) r.Add(t[j].S);
        }
        return r;
    }
}
