// Stand-in for SQL Server (a server that can't be had here): this program speaks TDS 7.4 to Mono's
// System.Data.SqlClient and does the real work on PostgreSQL.
// ScriptLoader: runs T-SQL script files (split on GO lines) into one catalog, the way sqlcmd would,
// and prints what failed. Also runs a single batch for a look at its results (--exec).
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

static class ScriptLoader
{
    public static IEnumerable<string> SplitGo(string text)
    {
        var sb = new StringBuilder();
        foreach (var line in text.Replace("\r\n", "\n").Split('\n'))
        {
            var m = Regex.Match(line, @"^\s*go\s*(\d+)?\s*(--.*)?$", RegexOptions.IgnoreCase);
            if (m.Success)
            {
                int times = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : 1;
                var batch = sb.ToString();
                for (int i = 0; i < times; i++) if (batch.Trim().Length > 0) yield return batch;
                sb.Clear();
                continue;
            }
            sb.Append(line).Append('\n');
        }
        if (sb.ToString().Trim().Length > 0) yield return sb.ToString();
    }

    /// <summary>Loads the files into the catalog; returns the number of failed batches.</summary>
    public static int Load(string pg, string catalog, IEnumerable<string> files)
    {
        using var s = new Session(pg, catalog);
        int failed = 0, ok = 0;
        foreach (var f in files)
        {
            var text = File.ReadAllText(f);
            int n = 0;
            foreach (var batch in SplitGo(text))
            {
                n++;
                var sink = new ConsoleSink(quiet: true);
                s.ExecuteBatch(batch, null, sink, rpc: false);
                if (sink.Errors.Count > 0)
                {
                    failed++;
                    var first = batch.Trim().Split('\n')[0];
                    Console.Error.WriteLine($"{f}: batch {n} ({first.Trim()}): {string.Join("; ", sink.Errors)}");
                }
                else ok++;
            }
        }
        Console.WriteLine($"loaded into {catalog}: {ok} batches ok, {failed} failed");
        return failed;
    }

    public static int Exec(string pg, string catalog, string sql)
    {
        using var s = new Session(pg, catalog);
        var sink = new ConsoleSink(quiet: false);
        foreach (var batch in SplitGo(sql)) s.ExecuteBatch(batch, null, sink, rpc: false);
        return sink.Errors.Count;
    }
}

sealed class ConsoleSink : IResultSink
{
    readonly bool _quiet;
    public readonly List<string> Errors = new();
    public ConsoleSink(bool quiet) { _quiet = quiet; }

    public void Result(List<ColInfo> cols, List<object[]> rows)
    {
        if (_quiet) return;
        Console.WriteLine(string.Join(" | ", cols.Select(c => $"{c.Name}:{c.Kind}")));
        foreach (var r in rows) Console.WriteLine(string.Join(" | ", r.Select(v => v == null ? "NULL" : TdsWriter.Str(v))));
    }
    public void Done(byte token, ushort curCmd, long? count) { if (!_quiet && count.HasValue && curCmd != TdsWriter.CmdSelect) Console.WriteLine($"({count} rows affected)"); }
    public void ReturnStatus(int value) { }
    public void ReturnValue(string name, string tsqlType, object value) { }
    public void Error(int number, string message, string proc)
    {
        Errors.Add($"Msg {number}: {message}");
        if (!_quiet) Console.Error.WriteLine($"Msg {number}: {message}");
    }
}
