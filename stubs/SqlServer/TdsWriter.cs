// Stand-in for SQL Server (a server that can't be had here): this program speaks TDS 7.4 to Mono's
// System.Data.SqlClient and does the real work on PostgreSQL, translating the T-SQL it receives.
// TdsWriter: builds TDS tokens (LOGINACK, ENVCHANGE, COLMETADATA, ROW, DONE, ERROR, ...) into a
// response buffer and sends it as TDS packets.
using System.Buffers.Binary;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>Column types the stand-in writes in COLMETADATA.</summary>
public enum ColKind { Int1, Int2, Int4, Int8, Bit, Decimal, Float4, Float8, DateTime, NVarChar, NVarCharMax, VarBinaryMax }

/// <summary>
/// Builds TDS response tokens in memory and sends them as packets; unlike SQL Server, it writes
/// results with a small fixed set of wire types and fixed error and header fields.
/// </summary>
public sealed class ColInfo
{
    public string Name;
    public ColKind Kind;
    public byte Precision = 38, Scale;
}

/// <summary>What a statement produces; written as TDS tokens by TdsWriter, or printed by the script loader.</summary>
public interface IResultSink
{
    void Result(List<ColInfo> cols, List<object[]> rows);
    void Done(byte token, ushort curCmd, long? count);
    void ReturnStatus(int value);
    void ReturnValue(string name, string tsqlType, object value);
    void Error(int number, string message, string proc);
}

public sealed class TdsWriter : IResultSink
{
    public const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
    public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;
    // Chinese_PRC_CI_AS: LCID 0x0804, ignore case/kana/width, sort id 0
    public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };

    readonly MemoryStream _buf = new();
    int _lastDonePos = -1;
    public bool HadError;

    public void Clear() { _buf.SetLength(0); _lastDonePos = -1; HadError = false; }
    public bool Empty => _buf.Length == 0;

    // ---- primitives ----
    void B(byte v) => _buf.WriteByte(v);
    void U16(int v) { Span<byte> s = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(s, (ushort)v); _buf.Write(s); }
    void I32(int v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(s, v); _buf.Write(s); }
    void U32(uint v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteUInt32LittleEndian(s, v); _buf.Write(s); }
    void I64(long v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(s, v); _buf.Write(s); }
    void Bytes(byte[] b) => _buf.Write(b, 0, b.Length);
    void BVarChar(string s) { s ??= ""; if (s.Length > 255) s = s[..255]; B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    void UsVarChar(string s) { s ??= ""; if (s.Length > 32000) s = s[..32000]; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    /// <summary>Writes a token whose body is prefixed with a USHORT length.</summary>
    void WithLength(byte token, Action body)
    {
        B(token);
        long lenPos = _buf.Position; U16(0);
        body();
        long end = _buf.Position;
        _buf.Position = lenPos; U16((int)(end - lenPos - 2)); _buf.Position = end;
    }

    // ---- login tokens ----
    public void EnvChange(byte type, string newValue, string oldValue) =>
        WithLength(0xE3, () => { B(type); BVarChar(newValue); BVarChar(oldValue); });

    public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue) =>
        WithLength(0xE3, () => { B(type); B((byte)newValue.Length); Bytes(newValue); B((byte)oldValue.Length); Bytes(oldValue); });

    /// <summary>
    /// Always acknowledges TDS 7.4 and version 11.0.2100 whatever the client's login asked for,
    /// where SQL Server reports its own version and the protocol it negotiated.
    /// </summary>
    public void LoginAck() => WithLength(0xAD, () =>
    {
        B(1);                                   // interface: SQL_TSQL
        Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4, big-endian
        BVarChar("Microsoft SQL Server");
        Bytes(new byte[] { 11, 0, 0x08, 0x34 }); // 11.0.2100
    });

    public void Info(string message) => WithLength(0xAB, () =>
    {
        I32(0); B(1); B(0); UsVarChar(message); BVarChar("PAYM-STANDIN"); BVarChar(""); I32(1);
    });

    // ---- IResultSink ----
    public void Error(int number, string message, string proc)
    {
        HadError = true;
        WithLength(0xAA, () =>
        {
            // State 1, class 16, the server name and line number 1 are fixed, where SQL Server
            // sends each error's own state, severity, server name and line.
            I32(number); B(1); B(16); UsVarChar(message); BVarChar("PAYM-STANDIN"); BVarChar(proc ?? ""); I32(1);
        });
    }

    public void Done(byte token, ushort curCmd, long? count)
    {
        ushort status = 0x0001; // MORE; the last DONE of a response gets it cleared in Send
        if (count.HasValue) status |= 0x0010;
        _lastDonePos = (int)_buf.Position;
        B(token); U16(status); U16(curCmd); I64(count ?? 0);
    }

    /// <summary>DONE with the error bit, used when a statement failed.</summary>
    public void DoneError(byte token)
    {
        _lastDonePos = (int)_buf.Position;
        B(token); U16(0x0001 | 0x0002); U16(0); I64(0);
    }

    public void DoneAttention()
    {
        _lastDonePos = (int)_buf.Position;
        B(DONE); U16(0x0020); U16(0); I64(0);
    }

    public void ReturnStatus(int value) { B(0x79); I32(value); }

    public void ReturnValue(string name, string tsqlType, object value)
    {
        // RETURNVALUE: ordinal, name, status(1=output param), usertype, flags, TYPE_INFO, value
        B(0xAC); U16(0); BVarChar(name.StartsWith("@") ? name : "@" + name); B(1); U32(0); U16(0x0001);
        var col = new ColInfo { Name = name, Kind = KindForTsqlType(tsqlType, value) };
        if (col.Kind == ColKind.Decimal) col.Scale = DecimalScale(value);
        TypeInfo(col); Value(col, value);
    }

    public static ColKind KindForTsqlType(string t, object v)
    {
        switch (t)
        {
            case "int": return ColKind.Int4;
            case "bigint": return ColKind.Int8;
            case "smallint": return ColKind.Int2;
            case "tinyint": return ColKind.Int1;
            case "bit": return ColKind.Bit;
            // money and smallmoney go out as decimal, where SQL Server sends them in its money
            // wire types.
            case "decimal": case "numeric": case "money": case "smallmoney": return ColKind.Decimal;
            case "float": return ColKind.Float8;
            case "real": return ColKind.Float4;
            // date and datetime2 go out as 8-byte datetime, where SQL Server sends its date and
            // datetime2 wire types.
            case "datetime": case "smalldatetime": case "date": case "datetime2": return ColKind.DateTime;
            case "varbinary": case "binary": case "image": return ColKind.VarBinaryMax;
            default: return ColKind.NVarCharMax;
        }
    }

    public static byte DecimalScale(object v) => v is decimal d ? (byte)((decimal.GetBits(d)[3] >> 16) & 0xFF) : (byte)0;

    public void Result(List<ColInfo> cols, List<object[]> rows)
    {
        B(0x81); U16(cols.Count);
        foreach (var c in cols)
        {
            U32(0);          // user type
            // Every column is flagged nullable, where SQL Server flags only the columns that can
            // hold null.
            U16(0x0001 | 0x0008); // nullable, updateable unknown
            TypeInfo(c);
            BVarChar(c.Name);
        }
        foreach (var r in rows)
        {
            B(0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i], r[i]);
        }
    }

    void TypeInfo(ColInfo c)
    {
        switch (c.Kind)
        {
            case ColKind.Int1: B(0x26); B(1); break;
            case ColKind.Int2: B(0x26); B(2); break;
            case ColKind.Int4: B(0x26); B(4); break;
            case ColKind.Int8: B(0x26); B(8); break;
            case ColKind.Bit: B(0x68); B(1); break;
            case ColKind.Decimal: B(0x6A); B(17); B(c.Precision); B(c.Scale); break;
            case ColKind.Float4: B(0x6D); B(4); break;
            case ColKind.Float8: B(0x6D); B(8); break;
            case ColKind.DateTime: B(0x6F); B(8); break;
            case ColKind.NVarChar: B(0xE7); U16(8000); Bytes(Collation); break;
            case ColKind.NVarCharMax: B(0xE7); U16(0xFFFF); Bytes(Collation); break;
            case ColKind.VarBinaryMax: B(0xA5); U16(0xFFFF); break;
        }
    }

    static readonly DateTime Epoch = new(1900, 1, 1);

    void Value(ColInfo c, object v)
    {
        if (v == null || v is DBNull)
        {
            switch (c.Kind)
            {
                case ColKind.NVarChar: U16(0xFFFF); break;
                case ColKind.NVarCharMax: case ColKind.VarBinaryMax: I64(-1); break;
                default: B(0); break;
            }
            return;
        }
        switch (c.Kind)
        {
            case ColKind.Int1: B(1); B(Convert.ToByte(v)); break;
            case ColKind.Int2: B(2); U16((ushort)Convert.ToInt16(v)); break;
            case ColKind.Int4: B(4); I32(Convert.ToInt32(v)); break;
            case ColKind.Int8: B(8); I64(Convert.ToInt64(v)); break;
            case ColKind.Bit: B(1); B(v is bool b ? (byte)(b ? 1 : 0) : (byte)(Convert.ToInt64(v) != 0 ? 1 : 0)); break;
            case ColKind.Float4: B(4); { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteSingleLittleEndian(s, Convert.ToSingle(v)); _buf.Write(s); } break;
            case ColKind.Float8: B(8); { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteDoubleLittleEndian(s, Convert.ToDouble(v)); _buf.Write(s); } break;
            case ColKind.Decimal: WriteDecimal(Convert.ToDecimal(v), c.Scale); break;
            case ColKind.DateTime:
                {
                    var d = v is DateTimeOffset o ? o.DateTime : v is DateOnly dO ? dO.ToDateTime(TimeOnly.MinValue) : (DateTime)v;
                    int days = (int)Math.Floor((d.Date - Epoch).TotalDays);
                    long ticks = (long)Math.Round(d.TimeOfDay.Ticks / 10000.0 * 0.3);
                    if (ticks >= 25920000) { days++; ticks = 0; }
                    B(8); I32(days); U32((uint)ticks);
                }
                break;
            case ColKind.NVarChar:
                {
                    var bytes = Encoding.Unicode.GetBytes(Str(v));
                    U16(bytes.Length); Bytes(bytes);
                }
                break;
            case ColKind.NVarCharMax: Plp(Encoding.Unicode.GetBytes(Str(v))); break;
            case ColKind.VarBinaryMax: Plp(v as byte[] ?? Encoding.UTF8.GetBytes(v.ToString())); break;
        }
    }

    public static string Str(object v) => v switch
    {
        string s => s,
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff"),
        IFormattable f => f.ToString(null, System.Globalization.CultureInfo.InvariantCulture),
        _ => v.ToString()
    };

    void Plp(byte[] data)
    {
        I64(data.Length);
        if (data.Length > 0) { U32((uint)data.Length); Bytes(data); }
        U32(0);
    }

    void WriteDecimal(decimal d, byte scale)
    {
        int[] bits = decimal.GetBits(d);
        int s = (bits[3] >> 16) & 0xFF;
        bool neg = bits[3] < 0;
        var mant = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
        if (s < scale) mant *= BigInteger.Pow(10, scale - s);
        else if (s > scale) mant = BigInteger.Divide(mant + BigInteger.Pow(10, s - scale) / 2, BigInteger.Pow(10, s - scale));
        var mb = mant.ToByteArray(isUnsigned: true, isBigEndian: false);
        var full = new byte[16];
        Array.Copy(mb, full, Math.Min(16, mb.Length));
        B(17); B((byte)(neg && !mant.IsZero ? 0 : 1)); Bytes(full);
    }

    // ---- sending ----
    /// <summary>Sends the buffered tokens as one TDS message (packet type 4), clearing MORE on the last DONE.</summary>
    public void Send(Stream net, int packetSize, byte type = 0x04)
    {
        var data = _buf.ToArray();
        if (_lastDonePos >= 0) data[_lastDonePos + 1] &= 0xFE;
        SendMessage(net, type, data, packetSize);
        Clear();
    }

    static readonly object SendLock = new();

    public static void SendMessage(Stream net, byte type, byte[] data, int packetSize)
    {
        int chunk = Math.Max(512, packetSize) - 8;
        int off = 0; byte id = 1;
        var ms = new MemoryStream();
        do
        {
            int n = Math.Min(chunk, data.Length - off);
            bool last = off + n >= data.Length;
            ms.WriteByte(type); ms.WriteByte((byte)(last ? 1 : 0));
            ms.WriteByte((byte)((n + 8) >> 8)); ms.WriteByte((byte)(n + 8));
            // The SPID in every packet header is fixed at 51, where SQL Server sends the session's
            // own id.
            ms.WriteByte(0); ms.WriteByte(51); ms.WriteByte(id++); ms.WriteByte(0);
            ms.Write(data, off, n);
            off += n;
        } while (off < data.Length);
        lock (net) { net.Write(ms.GetBuffer(), 0, (int)ms.Length); net.Flush(); }
    }
}
