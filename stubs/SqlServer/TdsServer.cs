// Stand-in for SQL Server (a server that can't be had here): this program speaks TDS 7.4 to Mono's
// System.Data.SqlClient and does the real work on PostgreSQL.
// TdsServer: accepts connections on 127.0.0.1, reads TDS messages (pre-login, login, SQL batch, RPC,
// transaction manager, attention) and answers them through a Session.
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>
/// Serves each TDS connection on its own thread and hands the work to a Session running on
/// PostgreSQL; unlike SQL Server, it binds only to the loopback address, so clients on other hosts
/// cannot connect.
/// </summary>
public sealed class TdsServer
{
    readonly int _port; readonly string _pg;
    public TdsServer(int port, string pgConnString) { _port = port; _pg = pgConnString; }

    public void Run()
    {
        var l = new TcpListener(IPAddress.Loopback, _port);
        l.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{_port} (PostgreSQL: {Program.Redact(_pg)})");
        while (true)
        {
            var c = l.AcceptTcpClient();
            c.NoDelay = true;
            var t = new Thread(() => new TdsConnection(c, _pg).Serve()) { IsBackground = true };
            t.Start();
        }
    }
}

sealed class TdsConnection
{
    readonly TcpClient _client; readonly NetworkStream _net; readonly string _pg;
    readonly BlockingCollection<(byte type, byte status, byte[] data)> _queue = new();
    int _packetSize = 4096;
    Session _session;
    string _loginDb;
    long _tranId;
    readonly TdsWriter _w = new();
    readonly Dictionary<int, string> _prepared = new();
    static int _nextHandle;

    public TdsConnection(TcpClient c, string pg) { _client = c; _net = c.GetStream(); _pg = pg; }

    public void Serve()
    {
        var reader = new Thread(ReadLoop) { IsBackground = true };
        reader.Start();
        try
        {
            foreach (var (type, status, data) in _queue.GetConsumingEnumerable())
            {
                try { Handle(type, status, data); }
                catch (IOException) { break; }
                catch (Exception ex)
                {
                    Log.Write("error: internal " + ex);
                    _w.Clear();
                    _w.Error(50000, "SQL Server stand-in internal error: " + ex.Message, null);
                    _w.DoneError(TdsWriter.DONE);
                    _w.Send(_net, _packetSize);
                }
            }
        }
        finally
        {
            _session?.Dispose();
            try { _client.Close(); } catch { }
        }
    }

    void ReadLoop()
    {
        try
        {
            var ms = new MemoryStream();
            var hdr = new byte[8];
            byte msgStatus = 0;
            while (true)
            {
                ReadExactly(hdr, 8);
                byte type = hdr[0], status = hdr[1];
                int len = (hdr[2] << 8) | hdr[3];
                var body = new byte[len - 8];
                ReadExactly(body, body.Length);
                if (ms.Length == 0) msgStatus = status;
                ms.Write(body);
                if ((status & 1) == 0) continue;
                var data = ms.ToArray(); ms.SetLength(0);
                if (type == 6) _session?.Cancel();
                _queue.Add((type, msgStatus, data));
            }
        }
        catch (Exception) { }
        finally { _queue.CompleteAdding(); }
    }

    void ReadExactly(byte[] buf, int n)
    {
        int off = 0;
        while (off < n)
        {
            int r = _net.Read(buf, off, n - off);
            if (r <= 0) throw new IOException("closed");
            off += r;
        }
    }

    void Handle(byte type, byte status, byte[] d)
    {
        if ((status & 0x18) != 0 && _session != null) _session.Reset(_loginDb);
        switch (type)
        {
            case 0x12: PreLogin(); break;
            case 0x10: Login(d); break;
            case 0x01: Batch(d); break;
            case 0x03: Rpc(d); break;
            case 0x0E: TransactionManager(d); break;
            case 0x06:
                _session.Cancelled = false;
                _w.Clear(); _w.DoneAttention(); _w.Send(_net, _packetSize);
                break;
            default:
                _w.Clear(); _w.Error(50000, $"TDS message type {type} is not supported by the SQL Server stand-in", null); _w.DoneError(TdsWriter.DONE); _w.Send(_net, _packetSize);
                break;
        }
    }

    /// <summary>
    /// The client's pre-login options are never read and the reply is fixed, so a client that
    /// demands encryption cannot get past this step, where SQL Server can negotiate TLS; the
    /// version reported is always 11.0.2100.
    /// </summary>
    void PreLogin()
    {
        // VERSION(0), ENCRYPTION(1) = 2 (not supported), INSTOPT(2), THREADID(3), MARS(4), terminator
        var opts = new (byte token, byte[] data)[]
        {
            (0, new byte[] { 11, 0, 0x08, 0x34, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, Array.Empty<byte>()), (4, new byte[] { 0 })
        };
        var ms = new MemoryStream();
        int off = opts.Length * 5 + 1;
        foreach (var (tok, data) in opts) { ms.WriteByte(tok); ms.WriteByte((byte)(off >> 8)); ms.WriteByte((byte)off); ms.WriteByte((byte)(data.Length >> 8)); ms.WriteByte((byte)data.Length); off += data.Length; }
        ms.WriteByte(0xFF);
        foreach (var (_, data) in opts) ms.Write(data);
        TdsWriter.SendMessage(_net, 0x04, ms.ToArray(), _packetSize);
    }

    static string Ucs2(byte[] d, int off, int chars) => Encoding.Unicode.GetString(d, off, chars * 2);

    /// <summary>
    /// The password is never read, so any user name logs in, where SQL Server authenticates the
    /// login; an empty database name becomes paym here, where SQL Server would use the login's
    /// default database, and the client's requested TDS version is not checked.
    /// </summary>
    void Login(byte[] d)
    {
        int packetSize = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(8));
        string Field(int at) => Ucs2(d, BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at)), BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at + 2)));
        string user = Field(40), app = Field(48), db = Field(68);
        if (string.IsNullOrEmpty(db)) db = "paym";
        _loginDb = db;
        Log.Write($"login user={user} app={app} db={db} packet={packetSize}");
        _w.Clear();
        try
        {
            _session = new Session(_pg, db);
        }
        catch (Exception ex)
        {
            _w.Error(4060, $"Cannot open database \"{db}\" requested by the login (stand-in: {ex.Message}). The login failed.", null);
            _w.DoneError(TdsWriter.DONE); _w.Send(_net, _packetSize);
            return;
        }
        _session.OnDatabaseChange = (n, o) => _w.EnvChange(1, n, o);
        if (packetSize >= 512 && packetSize <= 32767) { }
        else packetSize = 4096;
        _w.EnvChange(1, db, "master");
        _w.EnvChangeBytes(7, TdsWriter.Collation, Array.Empty<byte>());
        _w.LoginAck();
        _w.EnvChange(4, packetSize.ToString(), _packetSize.ToString());
        _w.Done(TdsWriter.DONE, 0, null);
        _w.Send(_net, _packetSize);
        _packetSize = packetSize;
    }

    static int SkipAllHeaders(byte[] d) => d.Length >= 4 ? BinaryPrimitives.ReadInt32LittleEndian(d) : 0;

    void Batch(byte[] d)
    {
        int off = SkipAllHeaders(d);
        string sql = Encoding.Unicode.GetString(d, off, d.Length - off);
        Log.Write("batch: " + sql);
        _w.Clear();
        _session.ExecuteBatch(sql, null, _w, rpc: false);
        if (_w.Empty) _w.Done(TdsWriter.DONE, 0, null);
        _w.Send(_net, _packetSize);
    }

    // ---------------- transaction manager ----------------
    void TransactionManager(byte[] d)
    {
        int p = SkipAllHeaders(d);
        int req = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(p)); p += 2;
        _w.Clear();
        try
        {
            switch (req)
            {
                // The isolation level and transaction name that SQL Server applies on a begin
                // request are not read here.
                case 5: // begin: isolation level, name
                    {
                        _session.Begin();
                        var desc = BitConverter.GetBytes(++_tranId);
                        _w.EnvChangeBytes(8, desc, Array.Empty<byte>());
                        break;
                    }
                case 7: // commit: name, flags
                    {
                        string name = ReadBVarChar(d, ref p);
                        _session.TranCount = Math.Min(_session.TranCount, 1);
                        _session.Commit();
                        _w.EnvChangeBytes(9, Array.Empty<byte>(), BitConverter.GetBytes(_tranId));
                        break;
                    }
                case 8: // rollback: name, flags
                    {
                        string name = ReadBVarChar(d, ref p);
                        if (!string.IsNullOrEmpty(name)) _session.RollbackTo(name);
                        else
                        {
                            if (_session.TranCount > 0) _session.Rollback();
                            _w.EnvChangeBytes(10, Array.Empty<byte>(), BitConverter.GetBytes(_tranId));
                        }
                        break;
                    }
                case 9: // save
                    _session.Savepoint(ReadBVarChar(d, ref p));
                    break;
                default:
                    throw new TsqlException($"Transaction manager request {req} is not supported by the SQL Server stand-in");
            }
            _w.Done(TdsWriter.DONE, 0, null);
        }
        catch (Exception ex)
        {
            var (num, msg) = Session.Describe(ex);
            _w.Error(num, msg, null); _w.DoneError(TdsWriter.DONE);
        }
        _w.Send(_net, _packetSize);
    }

    static string ReadBVarChar(byte[] d, ref int p)
    {
        if (p >= d.Length) return "";
        int n = d[p++]; var s = Ucs2(d, p, n); p += n * 2; return s;
    }

    // ---------------- RPC ----------------
    static readonly Dictionary<int, string> ProcIds = new()
    { [10] = "sp_executesql", [11] = "sp_prepare", [12] = "sp_execute", [13] = "sp_prepexec", [15] = "sp_unprepare" };

    void Rpc(byte[] d)
    {
        int p = SkipAllHeaders(d);
        _w.Clear();
        while (p < d.Length)
        {
            string proc;
            int nameLen = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(p)); p += 2;
            if (nameLen == 0xFFFF)
            {
                int id = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(p)); p += 2;
                proc = ProcIds.TryGetValue(id, out var nm) ? nm : "sp_id_" + id;
            }
            else { proc = Ucs2(d, p, nameLen); p += nameLen * 2; }
            p += 2; // option flags
            var args = new List<(string name, Var value, bool output)>();
            while (p < d.Length && d[p] != 0xFF && d[p] != 0x80)
            {
                string pname = ReadBVarChar(d, ref p);
                byte st = d[p++];
                var v = ReadValue(d, ref p);
                args.Add((pname == "" ? null : pname, v, (st & 1) != 0));
            }
            if (p < d.Length) p++; // batch separator
            Log.Write($"rpc: {proc} " + string.Join(", ", args.Select(a => $"{a.name}={TdsWriter.Str(a.value.Value ?? "NULL")}")));
            RunRpc(proc, args);
        }
        _w.Send(_net, _packetSize);
    }

    void RunRpc(string proc, List<(string name, Var value, bool output)> args)
    {
        Dictionary<string, Var> Vars(IEnumerable<(string name, Var value, bool output)> a) =>
            a.Where(x => x.name != null).ToDictionary(x => x.name, x => x.value, StringComparer.OrdinalIgnoreCase);
        switch (proc.ToLowerInvariant())
        {
            case "sp_executesql":
                _session.ExecuteBatch((string)args[0].value.Value, Vars(args.Skip(2)), _w, rpc: true);
                return;
            case "sp_prepexec":
                {
                    int h = Interlocked.Increment(ref _nextHandle);
                    _prepared[h] = (string)args[2].value.Value;
                    _w.ReturnValue(args[0].name ?? "@handle", "int", h);
                    _session.ExecuteBatch(_prepared[h], Vars(args.Skip(3)), _w, rpc: true);
                    return;
                }
            case "sp_prepare":
                {
                    int h = Interlocked.Increment(ref _nextHandle);
                    _prepared[h] = (string)args[2].value.Value;
                    _w.ReturnValue(args[0].name ?? "@handle", "int", h);
                    _w.ReturnStatus(0); _w.Done(TdsWriter.DONEPROC, 0, null);
                    return;
                }
            case "sp_execute":
                _session.ExecuteBatch(_prepared[Convert.ToInt32(args[0].value.Value)], Vars(args.Skip(1)), _w, rpc: true);
                return;
            case "sp_unprepare":
                _prepared.Remove(Convert.ToInt32(args[0].value.Value));
                _w.ReturnStatus(0); _w.Done(TdsWriter.DONEPROC, 0, null);
                return;
            default:
                _session.ExecuteRpcProc(proc, args, _w);
                return;
        }
    }

    static readonly DateTime Epoch = new(1900, 1, 1);

    static Encoding CodePage(byte[] d, int collOff)
    {
        int lcid = d[collOff] | (d[collOff + 1] << 8) | ((d[collOff + 2] & 0x0F) << 16);
        if ((d[collOff + 3] & 0x04) != 0) return Encoding.UTF8;
        int cp = (lcid & 0xFFFF) switch { 0x0804 => 936, 0x1004 => 936, 0x0404 => 950, 0x0C04 => 950, 0x0411 => 932, 0x0412 => 949, _ => 1252 };
        return Encoding.GetEncoding(cp);
    }

    /// <summary>Reads one RPC parameter's TYPE_INFO and value.</summary>
    static Var ReadValue(byte[] d, ref int p)
    {
        byte type = d[p++];
        int fixedLen = type switch { 0x30 => 1, 0x32 => 1, 0x34 => 2, 0x38 => 4, 0x7F => 8, 0x3B => 4, 0x3E => 8, 0x3D => 8, 0x3A => 4, 0x3C => 8, 0x7A => 4, 0x1F => 0, _ => -1 };
        if (fixedLen >= 0)
        {
            var val = Decode(type, d, p, fixedLen, 0, null); p += fixedLen;
            return val;
        }
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                {
                    p++; // max length
                    int len = d[p++];
                    var v = len == 0 ? new Var(TypeName(type, 0)) : Decode(type, d, p, len, 0, null);
                    p += len; return v;
                }
            case 0x6A: case 0x6C: case 0x37: case 0x3F:
                {
                    p++; byte prec = d[p++]; byte scale = d[p++];
                    int len = d[p++];
                    var v = len == 0 ? new Var("decimal") : Decode(0x6A, d, p, len, scale, null);
                    p += len; return v;
                }
            case 0x28:
                {
                    int len = d[p++];
                    var v = len == 0 ? new Var("datetime") : new Var("datetime", 0, new DateTime(1, 1, 1).AddDays(d[p] | (d[p + 1] << 8) | (d[p + 2] << 16)));
                    p += len; return v;
                }
            // time, datetime2 and datetimeoffset parameters all become datetime values: time is
            // placed on 1900-01-01, and the trailing offset of a datetimeoffset is skipped,
            // whereas SQL Server keeps each type and applies the offset.
            case 0x29: case 0x2A: case 0x2B:
                {
                    byte scale = d[p++];
                    int len = d[p++];
                    if (len == 0) return new Var("datetime");
                    int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long units = 0; for (int k = tlen - 1; k >= 0; k--) units = (units << 8) | d[p + k];
                    var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - scale));
                    DateTime res;
                    if (type == 0x29) res = new DateTime(1900, 1, 1).Add(time);
                    else res = new DateTime(1, 1, 1).AddDays(d[p + tlen] | (d[p + tlen + 1] << 8) | (d[p + tlen + 2] << 16)).Add(time);
                    p += len;
                    return new Var("datetime", 0, res);
                }
            case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                {
                    int max = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(p)); p += 2;
                    Encoding enc = null;
                    bool isChar = type is 0xA7 or 0xAF or 0xE7 or 0xEF;
                    if (isChar) { enc = type is 0xE7 or 0xEF ? Encoding.Unicode : CodePage(d, p); p += 5; }
                    byte[] bytes;
                    if (max == 0xFFFF) bytes = ReadPlp(d, ref p);
                    else
                    {
                        int len = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(p)); p += 2;
                        if (len == 0xFFFF) bytes = null; else { bytes = d.AsSpan(p, len).ToArray(); p += len; }
                    }
                    if (!isChar) return new Var("varbinary", 0, bytes);
                    return new Var("nvarchar", 0, bytes == null ? null : enc.GetString(bytes));
                }
            case 0x23: case 0x63: case 0x22:
                {
                    p += 4;
                    Encoding enc = type == 0x63 ? Encoding.Unicode : null;
                    if (type == 0x23) enc = CodePage(d, p);
                    if (type != 0x22) p += 5;
                    int len = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(p)); p += 4;
                    if (len < 0) return new Var(type == 0x22 ? "varbinary" : "nvarchar");
                    var bytes = d.AsSpan(p, len).ToArray(); p += len;
                    return type == 0x22 ? new Var("varbinary", 0, bytes) : new Var("nvarchar", 0, enc.GetString(bytes));
                }
            case 0xF1:
                {
                    byte schemaPresent = d[p++];
                    if (schemaPresent != 0) { p += 1 + d[p] * 2; p += 1 + d[p] * 2; int l = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(p)); p += 2 + l * 2; }
                    var bytes = ReadPlp(d, ref p);
                    return new Var("nvarchar", 0, bytes == null ? null : Encoding.Unicode.GetString(bytes));
                }
        }
        throw new TsqlException($"RPC parameter type 0x{type:X2} is not supported by the SQL Server stand-in");
    }

    static byte[] ReadPlp(byte[] d, ref int p)
    {
        ulong total = BinaryPrimitives.ReadUInt64LittleEndian(d.AsSpan(p)); p += 8;
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        while (true)
        {
            int chunk = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(p)); p += 4;
            if (chunk == 0) break;
            ms.Write(d, p, chunk); p += chunk;
        }
        return ms.ToArray();
    }

    static string TypeName(byte type, int len) => type switch
    {
        0x26 => len switch { 1 => "tinyint", 2 => "smallint", 8 => "bigint", _ => "int" },
        0x30 => "tinyint", 0x34 => "smallint", 0x38 => "int", 0x7F => "bigint",
        0x68 or 0x32 => "bit", 0x6D or 0x3B or 0x3E => "float", 0x6E or 0x3C or 0x7A => "money",
        0x6F or 0x3D or 0x3A => "datetime", 0x24 => "nvarchar", _ => "nvarchar"
    };

    static Var Decode(byte type, byte[] d, int p, int len, byte scale, Encoding enc)
    {
        var s = d.AsSpan(p, len);
        switch (type)
        {
            case 0x1F: return new Var("nvarchar");
            case 0x30: case 0x34: case 0x38: case 0x7F: case 0x26:
                return len switch
                {
                    1 => new Var("tinyint", 0, (short)s[0]),
                    2 => new Var("smallint", 0, BinaryPrimitives.ReadInt16LittleEndian(s)),
                    4 => new Var("int", 0, BinaryPrimitives.ReadInt32LittleEndian(s)),
                    _ => new Var("bigint", 0, BinaryPrimitives.ReadInt64LittleEndian(s)),
                };
            case 0x32: case 0x68: return new Var("bit", 0, s[0] != 0);
            case 0x3B: case 0x3E: case 0x6D:
                return len == 4 ? new Var("real", 0, (double)BinaryPrimitives.ReadSingleLittleEndian(s)) : new Var("float", 0, BinaryPrimitives.ReadDoubleLittleEndian(s));
            case 0x3C: case 0x7A: case 0x6E:
                {
                    long v = len == 4 ? BinaryPrimitives.ReadInt32LittleEndian(s)
                        : ((long)BinaryPrimitives.ReadInt32LittleEndian(s) << 32) | BinaryPrimitives.ReadUInt32LittleEndian(s.Slice(4));
                    return new Var("money", 0, v / 10000m);
                }
            case 0x3D: case 0x3A: case 0x6F:
                if (len == 4)
                    return new Var("datetime", 0, Epoch.AddDays(BinaryPrimitives.ReadUInt16LittleEndian(s)).AddMinutes(BinaryPrimitives.ReadUInt16LittleEndian(s.Slice(2))));
                {
                    int days = BinaryPrimitives.ReadInt32LittleEndian(s);
                    uint ticks = BinaryPrimitives.ReadUInt32LittleEndian(s.Slice(4));
                    return new Var("datetime", 0, Epoch.AddDays(days).AddTicks((long)Math.Round(ticks * 10000000.0 / 300)));
                }
            case 0x24: return new Var("nvarchar", 0, new Guid(s).ToString());
            case 0x6A:
                {
                    bool pos = s[0] == 1;
                    var mag = new BigInteger(s.Slice(1), isUnsigned: true, isBigEndian: false);
                    decimal v;
                    if (mag < BigInteger.One << 96)
                    {
                        var b = mag.ToByteArray(isUnsigned: true);
                        var full = new byte[12]; Array.Copy(b, full, Math.Min(12, b.Length));
                        v = new decimal(BitConverter.ToInt32(full, 0), BitConverter.ToInt32(full, 4), BitConverter.ToInt32(full, 8), !pos, scale);
                    }
                    else v = (decimal)((double)mag / Math.Pow(10, scale)) * (pos ? 1 : -1);
                    return new Var("decimal", 0, v);
                }
        }
        throw new TsqlException($"RPC parameter type 0x{type:X2} is not supported by the SQL Server stand-in");
    }
}
