// Stand-in for SQL Server (a server that can't be had here): this program speaks TDS 7.4 to Mono's
// System.Data.SqlClient and does the real work on PostgreSQL. Each SQL Server database (catalog) is one
// schema of one PostgreSQL database; T-SQL is translated before it runs.
//
//   SqlServer [--port N] [--pg CONNSTRING]                 serve TDS on 127.0.0.1:N (default 1433)
//   SqlServer --reset                                       drop and recreate the PostgreSQL database
//   SqlServer --reset-catalog NAME                          drop and recreate one catalog (schema)
//   SqlServer --load CATALOG file.sql [...]                 run T-SQL scripts (split on GO) into CATALOG
//   SqlServer --exec CATALOG "T-SQL"                        run a batch and print its results
// Settings: appsettings.json beside the program ({"Port":1433,"Postgres":"Host=...;..."}), then the
// environment (SQLSTANDIN_PORT, SQLSTANDIN_PG), then the arguments above.
using System.Text;
using System.Text.Json;
using Npgsql;

namespace SqlServerStandIn;

public static class Program
{
    public static string Redact(string cs) => System.Text.RegularExpressions.Regex.Replace(cs, "(?i)password=[^;]*", "Password=***");

    public static int Main(string[] args)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        int port = 1433;
        string pg = "Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres;Database=paym;Pooling=true;Timeout=15";
        var settings = Path.Combine(AppContext.BaseDirectory, "appsettings.json");
        if (File.Exists(settings))
        {
            using var doc = JsonDocument.Parse(File.ReadAllText(settings), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip });
            if (doc.RootElement.TryGetProperty("Port", out var p)) port = p.GetInt32();
            if (doc.RootElement.TryGetProperty("Postgres", out var g)) pg = g.GetString();
        }
        if (Environment.GetEnvironmentVariable("SQLSTANDIN_PORT") is { Length: > 0 } ep) port = int.Parse(ep);
        if (Environment.GetEnvironmentVariable("SQLSTANDIN_PG") is { Length: > 0 } eg) pg = eg;

        var rest = new List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--port") port = int.Parse(args[++i]);
            else if (args[i] == "--pg") pg = args[++i];
            else rest.Add(args[i]);
        }
        try
        {
            if (rest.Count > 0 && rest[0] == "--reset") { Reset(pg); return 0; }
            EnsureDatabase(pg);
            if (rest.Count > 1 && rest[0] == "--reset-catalog") { ResetCatalog(pg, rest[1]); return 0; }
            if (rest.Count > 2 && rest[0] == "--load") return ScriptLoader.Load(pg, rest[1], rest.Skip(2)) == 0 ? 0 : 1;
            if (rest.Count > 2 && rest[0] == "--exec") return ScriptLoader.Exec(pg, rest[1], rest[2]) == 0 ? 0 : 1;
            if (rest.Count > 0) { Console.Error.WriteLine("unknown arguments: " + string.Join(" ", rest)); return 2; }
            Log.Errors = true;
            new TdsServer(port, pg).Run();
            return 0;
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("SQL Server stand-in: " + ex.Message);
            return 1;
        }
    }

    static string DbName(string pg) => new NpgsqlConnectionStringBuilder(pg).Database ?? "paym";
    static string AdminConn(string pg) => new NpgsqlConnectionStringBuilder(pg) { Database = "postgres", Pooling = false }.ConnectionString;

    static void Reset(string pg)
    {
        string db = DbName(pg);
        using (var c = new NpgsqlConnection(AdminConn(pg)))
        {
            c.Open();
            new NpgsqlCommand($"drop database if exists \"{db}\" with (force)", c).ExecuteNonQuery();
        }
        EnsureDatabase(pg);
        Console.WriteLine($"PostgreSQL database {db} recreated");
    }

    static void ResetCatalog(string pg, string catalog)
    {
        using var c = new NpgsqlConnection(pg);
        c.Open();
        string schema = catalog.ToLowerInvariant();
        using var cmd = new NpgsqlCommand(
            $"drop schema if exists {Translator.Ident(schema)} cascade; create schema {Translator.Ident(schema)}; " +
            "delete from public._tsql_procs where schema_name = $1; delete from public._tsql_cols where schema_name = $1; update public._tsql_version set v = v + 1;", c);
        cmd.Parameters.Add(new NpgsqlParameter { Value = schema });
        // multiple statements with parameters are not allowed: run them one by one
        foreach (var stmt in cmd.CommandText.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            using var one = new NpgsqlCommand(stmt, c);
            if (stmt.Contains("$1")) one.Parameters.Add(new NpgsqlParameter { Value = schema });
            one.ExecuteNonQuery();
        }
        Console.WriteLine($"catalog {catalog} recreated");
    }

    /// <summary>Creates the PostgreSQL database if needed and (re)installs the helpers T-SQL translation relies on.</summary>
    public static void EnsureDatabase(string pg)
    {
        string db = DbName(pg);
        using (var c = new NpgsqlConnection(AdminConn(pg)))
        {
            c.Open();
            var exists = new NpgsqlCommand($"select 1 from pg_database where datname = '{db.Replace("'", "''")}'", c).ExecuteScalar();
            if (exists == null) new NpgsqlCommand($"create database \"{db}\" encoding 'UTF8' template template0", c).ExecuteNonQuery();
        }
        using var conn = new NpgsqlConnection(pg);
        conn.Open();
        using var lockCmd = new NpgsqlCommand("select pg_advisory_lock(14331433)", conn);
        lockCmd.ExecuteNonQuery();
        // Bootstrap's helpers differ from SQL Server in places. isnumeric gives 1 only for plain
        // decimal or exponent numbers, while SQL Server's ISNUMERIC also gives 1 for strings such
        // as '$', '.' or '-'. datalength(text) counts UTF-8 bytes, so it differs from SQL Server
        // for non-ASCII varchar and for any non-empty nvarchar, which SQL Server counts at two
        // bytes per character. tsql_sum(real) returns real, where SQL Server's SUM returns float
        // for real input.
        try { new NpgsqlCommand(Bootstrap, conn).ExecuteNonQuery(); }
        finally { new NpgsqlCommand("select pg_advisory_unlock(14331433)", conn).ExecuteNonQuery(); }
    }

    /// <summary>
    /// object_id ignores its type argument t, where SQL Server's OBJECT_ID gives null for an object
    /// of another type, and it gives procedures abs(hashtext(schema.name)) as their id. sysobjects
    /// lists only tables, views and procedures of the current schema, with no system objects or
    /// constraints. tsql_identity returns lastval(), the last value any sequence gave in the
    /// session. tsql_style formats any style it does not list, valid or not, as 'YYYY-MM-DD
    /// HH24:MI:SS'; SQL Server has its own format for each valid style and rejects the rest.
    /// </summary>
    const string Bootstrap = """
create extension if not exists citext;
create table if not exists public._tsql_version (v bigint not null);
insert into public._tsql_version select 0 where not exists (select 1 from public._tsql_version);
create sequence if not exists public._tsql_cols_seq;
create table if not exists public._tsql_cols (schema_name text not null, table_name text not null, lower_name text not null,
  spelled text not null, tsql_type text, seq bigint not null default nextval('public._tsql_cols_seq'), primary key (schema_name, table_name, lower_name));
create table if not exists public._tsql_procs (schema_name text not null, name text not null, source text not null, primary key (schema_name, name));

create schema if not exists master;
create table if not exists master.spt_values (name varchar(35), number integer not null, type char(3) not null, low integer, high integer, status integer default 0);
-- number table: type 'P' (and 'p', since SQL Server compares case-insensitively), 0..2047
insert into master.spt_values (name, number, type, low, high, status)
  select null, g, t, null, null, 0 from generate_series(0, 2047) g, (values ('P'), ('p')) v(t)
  where not exists (select 1 from master.spt_values);

create or replace function public.tsql_concat(text, text) returns text language sql immutable strict as 'select $1 || $2';
create or replace function public.tsql_addays(timestamp, numeric) returns timestamp language sql immutable strict as $$select $1 + $2 * interval '1 day'$$;
create or replace function public.tsql_subdays(timestamp, numeric) returns timestamp language sql immutable strict as $$select $1 - $2 * interval '1 day'$$;
do $$ begin
  if not exists (select 1 from pg_operator where oprname = '+' and oprleft = 'text'::regtype and oprright = 'text'::regtype) then
    create operator public.+ (leftarg = text, rightarg = text, function = public.tsql_concat);
  end if;
  if not exists (select 1 from pg_operator where oprname = '+' and oprleft = 'timestamp'::regtype and oprright = 'numeric'::regtype) then
    create operator public.+ (leftarg = timestamp, rightarg = numeric, function = public.tsql_addays);
    create operator public.- (leftarg = timestamp, rightarg = numeric, function = public.tsql_subdays);
  end if;
end $$;

-- SQL Server converts strings stored into datetime columns implicitly (e.g. convert(varchar(30), getdate(), 20))
do $$ begin
  if not exists (select 1 from pg_cast where castsource = 'text'::regtype and casttarget = 'timestamp'::regtype) then
    create cast (text as timestamp) with inout as assignment;
  end if;
  if not exists (select 1 from pg_cast where castsource = 'varchar'::regtype and casttarget = 'timestamp'::regtype) then
    create cast (varchar as timestamp) with inout as assignment;
  end if;
end $$;

-- SQL Server's sum keeps int for int input (PostgreSQL's gives bigint)
do $$ begin
  if not exists (select 1 from pg_proc where proname = 'tsql_sum_i2') then
    drop aggregate if exists public.tsql_sum(integer), public.tsql_sum(bigint), public.tsql_sum(numeric), public.tsql_sum(double precision), public.tsql_sum(real);
    create aggregate public.tsql_sum(integer) (sfunc = int4pl, stype = integer);
    create function public.tsql_sum_i2(integer, smallint) returns integer language sql immutable as 'select case when $2 is null then $1 else coalesce($1, 0) + $2 end';
    create aggregate public.tsql_sum(smallint) (sfunc = public.tsql_sum_i2, stype = integer);
    create aggregate public.tsql_sum(bigint) (sfunc = int8pl, stype = bigint);
    create aggregate public.tsql_sum(numeric) (sfunc = numeric_add, stype = numeric);
    create aggregate public.tsql_sum(double precision) (sfunc = float8pl, stype = double precision);
    create aggregate public.tsql_sum(real) (sfunc = float4pl, stype = real);
  end if;
end $$;

create or replace function public.len(text) returns integer language sql immutable as $$select length(rtrim($1))$$;
create or replace function public.len(numeric) returns integer language sql immutable as $$select length($1::text)$$;
create or replace function public.len(timestamp) returns integer language sql immutable as $$select 19$$;
create or replace function public.datalength(text) returns integer language sql immutable as $$select octet_length($1)$$;
create or replace function public.datalength(bytea) returns integer language sql immutable as $$select octet_length($1)$$;
create or replace function public.charindex(text, text, integer default 1) returns integer language sql immutable as $$
  select case when $1 is null or $2 is null then null
              when coalesce($3, 1) <= 1 then strpos(lower($2), lower($1))
              when strpos(lower(substr($2, $3)), lower($1)) = 0 then 0
              else strpos(lower(substr($2, $3)), lower($1)) + $3 - 1 end$$;
create or replace function public.space(integer) returns text language sql immutable as $$select repeat(' ', $1)$$;
create or replace function public.round(double precision, integer) returns double precision language sql immutable as $$select round($1::numeric, $2)::double precision$$;
create or replace function public.round(numeric, integer, integer) returns numeric language sql immutable as $$select case when $3 <> 0 then trunc($1, $2) else round($1, $2) end$$;
create or replace function public.isnumeric(text) returns integer language sql immutable as $$select case when $1 ~ '^\s*[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?\s*$' then 1 else 0 end$$;
create or replace function public.isnumeric(numeric) returns integer language sql immutable as $$select 1$$;
create or replace function public.year(timestamp) returns integer language sql immutable as $$select extract(year from $1)::integer$$;
create or replace function public.month(timestamp) returns integer language sql immutable as $$select extract(month from $1)::integer$$;
create or replace function public.day(timestamp) returns integer language sql immutable as $$select extract(day from $1)::integer$$;

create or replace function public.datepart(part text, d timestamp) returns integer language sql immutable as $$
  select case lower(part)
    when 'yy' then extract(year from d) when 'yyyy' then extract(year from d) when 'year' then extract(year from d)
    when 'qq' then extract(quarter from d) when 'q' then extract(quarter from d) when 'quarter' then extract(quarter from d)
    when 'mm' then extract(month from d) when 'm' then extract(month from d) when 'month' then extract(month from d)
    when 'dy' then extract(doy from d) when 'y' then extract(doy from d) when 'dayofyear' then extract(doy from d)
    when 'dd' then extract(day from d) when 'd' then extract(day from d) when 'day' then extract(day from d)
    when 'wk' then extract(week from d) when 'ww' then extract(week from d) when 'week' then extract(week from d)
    when 'dw' then extract(dow from d) + 1 when 'weekday' then extract(dow from d) + 1
    when 'hh' then extract(hour from d) when 'hour' then extract(hour from d)
    when 'mi' then extract(minute from d) when 'n' then extract(minute from d) when 'minute' then extract(minute from d)
    when 'ss' then floor(extract(second from d)) when 's' then floor(extract(second from d)) when 'second' then floor(extract(second from d))
    when 'ms' then floor(extract(milliseconds from d))::integer % 1000 when 'millisecond' then floor(extract(milliseconds from d))::integer % 1000
  end::integer$$;

create or replace function public.datediff(part text, a timestamp, b timestamp) returns integer language sql immutable as $$
  select case lower(part)
    when 'yy' then extract(year from b) - extract(year from a) when 'yyyy' then extract(year from b) - extract(year from a) when 'year' then extract(year from b) - extract(year from a)
    when 'qq' then (extract(year from b) - extract(year from a)) * 4 + extract(quarter from b) - extract(quarter from a)
    when 'q' then (extract(year from b) - extract(year from a)) * 4 + extract(quarter from b) - extract(quarter from a)
    when 'mm' then (extract(year from b) - extract(year from a)) * 12 + extract(month from b) - extract(month from a)
    when 'm' then (extract(year from b) - extract(year from a)) * 12 + extract(month from b) - extract(month from a)
    when 'month' then (extract(year from b) - extract(year from a)) * 12 + extract(month from b) - extract(month from a)
    when 'dd' then b::date - a::date when 'd' then b::date - a::date when 'day' then b::date - a::date
    when 'dy' then b::date - a::date when 'y' then b::date - a::date
    when 'wk' then ((b::date - extract(dow from b)::integer) - (a::date - extract(dow from a)::integer)) / 7
    when 'ww' then ((b::date - extract(dow from b)::integer) - (a::date - extract(dow from a)::integer)) / 7
    when 'hh' then (extract(epoch from date_trunc('hour', b)) - extract(epoch from date_trunc('hour', a))) / 3600
    when 'hour' then (extract(epoch from date_trunc('hour', b)) - extract(epoch from date_trunc('hour', a))) / 3600
    when 'mi' then (extract(epoch from date_trunc('minute', b)) - extract(epoch from date_trunc('minute', a))) / 60
    when 'n' then (extract(epoch from date_trunc('minute', b)) - extract(epoch from date_trunc('minute', a))) / 60
    when 'minute' then (extract(epoch from date_trunc('minute', b)) - extract(epoch from date_trunc('minute', a))) / 60
    when 'ss' then extract(epoch from date_trunc('second', b)) - extract(epoch from date_trunc('second', a))
    when 's' then extract(epoch from date_trunc('second', b)) - extract(epoch from date_trunc('second', a))
    when 'second' then extract(epoch from date_trunc('second', b)) - extract(epoch from date_trunc('second', a))
    when 'ms' then (extract(epoch from b) - extract(epoch from a)) * 1000
  end::integer$$;

create or replace function public.dateadd(part text, n numeric, d timestamp) returns timestamp language sql immutable as $$
  select case lower(part)
    when 'yy' then d + make_interval(years => trunc(n)::integer) when 'yyyy' then d + make_interval(years => trunc(n)::integer) when 'year' then d + make_interval(years => trunc(n)::integer)
    when 'qq' then d + make_interval(months => 3 * trunc(n)::integer) when 'q' then d + make_interval(months => 3 * trunc(n)::integer)
    when 'mm' then d + make_interval(months => trunc(n)::integer) when 'm' then d + make_interval(months => trunc(n)::integer) when 'month' then d + make_interval(months => trunc(n)::integer)
    when 'dd' then d + make_interval(days => trunc(n)::integer) when 'd' then d + make_interval(days => trunc(n)::integer) when 'day' then d + make_interval(days => trunc(n)::integer)
    when 'dy' then d + make_interval(days => trunc(n)::integer) when 'y' then d + make_interval(days => trunc(n)::integer) when 'dw' then d + make_interval(days => trunc(n)::integer)
    when 'wk' then d + make_interval(weeks => trunc(n)::integer) when 'ww' then d + make_interval(weeks => trunc(n)::integer) when 'week' then d + make_interval(weeks => trunc(n)::integer)
    when 'hh' then d + make_interval(hours => trunc(n)::integer) when 'hour' then d + make_interval(hours => trunc(n)::integer)
    when 'mi' then d + make_interval(mins => trunc(n)::integer) when 'n' then d + make_interval(mins => trunc(n)::integer) when 'minute' then d + make_interval(mins => trunc(n)::integer)
    when 'ss' then d + make_interval(secs => trunc(n)) when 's' then d + make_interval(secs => trunc(n)) when 'second' then d + make_interval(secs => trunc(n))
    when 'ms' then d + make_interval(secs => trunc(n) / 1000)
  end$$;

create or replace function public.tsql_dt(text) returns timestamp language sql immutable as $$
  select case when $1 is null then null when trim($1) = '' then timestamp '1900-01-01' else trim($1)::timestamp end$$;
create or replace function public.tsql_dt(timestamp) returns timestamp language sql immutable as 'select $1';
create or replace function public.tsql_dt(date) returns timestamp language sql immutable as 'select $1::timestamp';
create or replace function public.tsql_dt(numeric) returns timestamp language sql immutable as $$select timestamp '1900-01-01' + $1 * interval '1 day'$$;

create or replace function public.tsql_style(d timestamp, style integer) returns text language sql immutable as $$
  select to_char(d, case style
    when 20 then 'YYYY-MM-DD HH24:MI:SS' when 120 then 'YYYY-MM-DD HH24:MI:SS'
    when 21 then 'YYYY-MM-DD HH24:MI:SS.MS' when 121 then 'YYYY-MM-DD HH24:MI:SS.MS'
    when 23 then 'YYYY-MM-DD' when 102 then 'YYYY.MM.DD' when 111 then 'YYYY/MM/DD' when 112 then 'YYYYMMDD'
    when 11 then 'YY/MM/DD' when 12 then 'YYMMDD' when 1 then 'MM/DD/YY' when 101 then 'MM/DD/YYYY'
    when 3 then 'DD/MM/YY' when 103 then 'DD/MM/YYYY' when 104 then 'DD.MM.YYYY' when 105 then 'DD-MM-YYYY' when 110 then 'MM-DD-YYYY'
    when 8 then 'HH24:MI:SS' when 108 then 'HH24:MI:SS' when 114 then 'HH24:MI:SS:MS'
    when 126 then 'YYYY-MM-DD"T"HH24:MI:SS.MS' when 0 then 'Mon DD YYYY HH12:MIAM' when 100 then 'Mon DD YYYY HH12:MIAM'
    else 'YYYY-MM-DD HH24:MI:SS' end)$$;
create or replace function public.tsql_style(numeric, integer) returns text language sql immutable as 'select $1::text';
create or replace function public.tsql_style(double precision, integer) returns text language sql immutable as 'select $1::text';
create or replace function public.tsql_style(text, integer) returns text language sql immutable as 'select $1';

create or replace function public.tsql_identity() returns numeric language plpgsql volatile as $$
begin return lastval(); exception when others then return null; end$$;

create or replace function public.object_id(n text, t text default null) returns integer language plpgsql stable as $$
declare s text; r integer;
begin
  n := lower(replace(replace(replace(n, '[', ''), ']', ''), '"', ''));
  if n like 'tempdb.%' then
    n := regexp_replace(n, '^tempdb\.(dbo)?\.', '');
    select c.oid::integer into r from pg_class c where c.relname = n and c.relpersistence = 't' and pg_table_is_visible(c.oid) limit 1;
    return r;
  end if;
  n := regexp_replace(regexp_replace(n, '\.dbo\.', '.'), '\.\.', '.');
  n := regexp_replace(n, '^dbo\.', '');
  if position('.' in n) > 0 then s := split_part(n, '.', 1); n := split_part(n, '.', 2); else s := current_schema(); end if;
  select c.oid::integer into r from pg_class c join pg_namespace ns on ns.oid = c.relnamespace
    where ns.nspname = s and c.relname = n and c.relkind in ('r', 'v', 'p') limit 1;
  if r is null then
    select abs(hashtext(p.schema_name || '.' || p.name)) into r from public._tsql_procs p where p.schema_name = s and p.name = n;
  end if;
  return r;
end$$;

create or replace view public.sysobjects as
  select c.relname::citext as name, c.oid::integer as id, (case c.relkind when 'v' then 'V' else 'U' end)::citext as xtype,
         (case c.relkind when 'v' then 'V' else 'U' end)::citext as type
    from pg_class c where c.relnamespace = (select oid from pg_namespace where nspname = current_schema()) and c.relkind in ('r', 'v', 'p')
  union all
  select p.name::citext, abs(hashtext(p.schema_name || '.' || p.name)), 'P'::citext, 'P'::citext from public._tsql_procs p where p.schema_name = current_schema();
""";
}
