// Stand-in for Microsoft SQL Server used for development and tests (TDS over SQLite).
// This file: one client connection speaking TDS 7.4 (MS-TDS): PRELOGIN, LOGIN7, SQL batch, RPC sp_executesql,
// transaction manager requests and attention; results go back as COLMETADATA / ROW / DONE tokens.
using System.Globalization;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using Microsoft.Data.Sqlite;

class Session(TcpClient client)
{
    static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34]; // SQL_Latin1_General_CP1_CI_AS
    static readonly byte[] Version = [11, 0, 0x0C, 0x38];
    static long tranIds;
    readonly NetworkStream net = client.GetStream();
    readonly MemoryStream buf = new();
    BinaryWriter w;
    Db db;
    int packetSize = 4096, lastDone = -1;
    byte[] tran; // descriptor of the open transaction

    public void Serve()
    {
        w = new BinaryWriter(buf);
        try
        {
            while (ReadMessage(out var type, out var status, out var data))
            {
                // A reset only rolls back an open transaction, whereas SQL Server's connection
                // reset also clears session settings and temporary tables.
                if ((status & 0x08) != 0 && tran != null) { Rollback(); tran = null; } // RESETCONNECTION
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: Login(data); break;
                    case 0x01: { int h = BitConverter.ToInt32(data, 0); Execute(Encoding.Unicode.GetString(data, h, data.Length - h), null, false); break; }
                    case 0x03: Rpc(data); break;
                    case 0x0E: Transaction(data); break;
                    // Attention is acknowledged at once; a batch has already run to its end before
                    // the next message is read, so nothing is cancelled.
                    case 0x06: Done(0xFD, 0x20, 0); break;
                    default: Error(50000, $"Unsupported TDS message type {type}."); Done(0xFD, 2, 0); break;
                }
                Flush();
                if (type == 0x10) packetSize = Math.Clamp(BitConverter.ToInt32(data, 8), 512, 32767);
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { db?.Dispose(); client.Dispose(); }
    }

    bool ReadMessage(out byte type, out byte status, out byte[] data)
    {
        var ms = new MemoryStream();
        var h = new byte[8];
        type = status = 0; data = null;
        do
        {
            if (!ReadExact(h)) return false;
            if (ms.Length == 0) { type = h[0]; status = h[1]; }
            var body = new byte[(h[2] << 8 | h[3]) - 8];
            if (!ReadExact(body)) return false;
            ms.Write(body);
        } while ((h[1] & 1) == 0);
        data = ms.ToArray();
        return true;
    }

    bool ReadExact(byte[] b)
    {
        for (int n = 0, k; n < b.Length; n += k)
            if ((k = net.Read(b, n, b.Length - n)) == 0) return false;
        return true;
    }

    // Sends what the tokens wrote as tabular-result packets (type 4).
    void Flush()
    {
        if (buf.Length == 0) return;
        var b = buf.GetBuffer();
        var output = new MemoryStream();
        int n = (int)buf.Length, max = packetSize - 8;
        for (int off = 0, id = 1; off < n; off += max, id++)
        {
            int len = Math.Min(max, n - off);
            output.Write([4, (byte)(off + len >= n ? 1 : 0), (byte)((len + 8) >> 8), (byte)(len + 8), 0, 0, (byte)id, 0]);
            output.Write(b, off, len);
        }
        net.Write(output.GetBuffer(), 0, (int)output.Length);
        buf.SetLength(0);
    }

    void PreLogin()
    {
        byte[][] opts = [[.. Version, 0, 0], [2], [0], [0, 0, 0, 0], [0]]; // VERSION, ENCRYPTION=NOT_SUP, INSTOPT, THREADID, MARS
        int off = opts.Length * 5 + 1;
        for (int k = 0; k < opts.Length; off += opts[k].Length, k++)
            w.Write([(byte)k, (byte)(off >> 8), (byte)off, 0, (byte)opts[k].Length]);
        w.Write((byte)0xFF);
        foreach (var o in opts) w.Write(o);
    }

    void Login(byte[] d)
    {
        uint version = Math.Min(BitConverter.ToUInt32(d, 4), 0x74000004u);
        // The login's user name and password are never read, so any credentials are accepted,
        // unlike SQL Server.
        string name = Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, 68), BitConverter.ToUInt16(d, 70) * 2);
        if (name == "") name = "master";
        var file = Program.DbFile(name);
        if (file == null)
        {
            Error(4060, $"Cannot open database \"{name}\" requested by the login. The login failed.", 11);
            Done(0xFD, 2, 0);
            return;
        }
        db = new Db(file, name);
        var prog = BVar("Microsoft SQL Server");
        w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + prog.Length + 4));
        w.Write([1, (byte)(version >> 24), (byte)(version >> 16), (byte)(version >> 8), (byte)version, .. prog, .. Version]);
        Env(1, BVar(name), BVar("master"));
        Env(7, [5, .. Collation], [0]);
        Env(4, BVar(Math.Clamp(BitConverter.ToInt32(d, 8), 512, 32767).ToString()), BVar("4096"));
        Done(0xFD, 0, 0);
    }

    void Rpc(byte[] d)
    {
        int p = BitConverter.ToInt32(d, 0), nameLen = BitConverter.ToUInt16(d, p);
        string proc = nameLen == 0xFFFF ? (BitConverter.ToUInt16(d, p + 2) == 10 ? "sp_executesql" : "#" + BitConverter.ToUInt16(d, p + 2))
            : Encoding.Unicode.GetString(d, p + 2, nameLen * 2);
        p += nameLen == 0xFFFF ? 6 : 4 + nameLen * 2; // name or proc id, option flags
        var pars = new List<(string, object)>();
        while (p < d.Length && d[p] != 0xFF && d[p] != 0x80)
        {
            var pname = Encoding.Unicode.GetString(d, p + 1, d[p] * 2);
            p += 2 + d[p] * 2; // name, status flags
            pars.Add((pname, ReadParam(d, ref p)));
        }
        // Only sp_executesql, by name or by procedure id 10, is run; any other RPC, including a
        // stored procedure SQL Server would execute, gets error 2812.
        if (!proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase) || pars.Count == 0 || pars[0].Item2 is not string sql)
        {
            Error(2812, $"Could not find stored procedure '{proc}'.");
            Done(0xFE, 2, 0);
            return;
        }
        Execute(sql, pars.Skip(2).ToList(), true);
    }

    // A parameter's TYPE_INFO and value, as a value for SQLite (long, double, string, byte[] or DBNull).
    static object ReadParam(byte[] d, ref int p)
    {
        byte t = d[p++];
        int len, scale = 0;
        (byte, int)? fixedType = t switch
        {
            0x30 => (0x26, 1), 0x34 => (0x26, 2), 0x38 => (0x26, 4), 0x7F => (0x26, 8), 0x32 => (0x68, 1), 0x3B => (0x6D, 4),
            0x3E => (0x6D, 8), 0x3A => (0x6F, 4), 0x3D => (0x6F, 8), 0x7A => (0x6E, 4), 0x3C => (0x6E, 8), 0x1F => (0x1F, 0), _ => null
        };
        if (fixedType != null) (t, len) = fixedType.Value;
        else if (t is 0x26 or 0x68 or 0x6D or 0x6F or 0x6E or 0x24) { len = d[p + 1]; p += 2; }
        else if (t is 0x6A or 0x6C) { scale = d[p + 2]; len = d[p + 3]; p += 4; }
        else if (t is 0xE7 or 0xEF or 0xA7 or 0xAF or 0xA5 or 0xAD)
        {
            bool plp = BitConverter.ToUInt16(d, p) == 0xFFFF;
            p += t is 0xA5 or 0xAD ? 2 : 7; // max length (+ collation)
            if (plp)
            {
                ulong total = BitConverter.ToUInt64(d, p); p += 8;
                if (total == ulong.MaxValue) return DBNull.Value;
                var ms = new MemoryStream();
                for (int c; (c = BitConverter.ToInt32(d, p)) != 0; p += c) { p += 4; ms.Write(d, p, c); }
                p += 4;
                return Decode(t, ms.ToArray(), 0);
            }
            len = BitConverter.ToUInt16(d, p); p += 2;
            if (len == 0xFFFF) return DBNull.Value;
        }
        else if (t is 0x22 or 0x23 or 0x63)
        {
            p += t == 0x22 ? 4 : 9; // max length (+ collation)
            len = BitConverter.ToInt32(d, p); p += 4;
            if (len == -1) return DBNull.Value;
        }
        else throw new Exception($"Unsupported parameter type 0x{t:X2}.");
        if (len == 0 && t is not (0xE7 or 0xEF or 0xA7 or 0xAF or 0xA5 or 0xAD or 0x22 or 0x23 or 0x63)) return DBNull.Value;
        p += len;
        return Decode(t, d[(p - len)..p], scale);
    }

    static object Decode(byte t, byte[] b, int scale)
    {
        var epoch = new DateTime(1900, 1, 1);
        switch (t)
        {
            case 0x26: return b.Length switch { 1 => b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
            case 0x68: return b[0] != 0 ? 1L : 0L;
            case 0x6D: return b.Length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            case 0x6E: return (b.Length == 4 ? BitConverter.ToInt32(b) : (long)BitConverter.ToInt32(b, 0) << 32 | BitConverter.ToUInt32(b, 4)) / 10000.0;
            // Decimal and numeric values become doubles, so digits beyond double precision are
            // lost, unlike SQL Server's exact decimals.
            case 0x6A: case 0x6C: return (b[0] == 1 ? 1 : -1) * (double)new BigInteger(b.AsSpan(1), true) / Math.Pow(10, scale);
            case 0x24: return new Guid(b).ToString();
            case 0x6F:
                var dt = b.Length == 4 ? epoch.AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
                    : epoch.AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToInt32(b, 4) * 10 / 3.0));
                return dt.ToString(dt.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            case 0xE7: case 0xEF: case 0x63: return Encoding.Unicode.GetString(b);
            // Non-Unicode text is read as UTF-8, where SQL Server uses the code page of the
            // collation.
            case 0xA7: case 0xAF: case 0x23: return Encoding.UTF8.GetString(b);
            default: return b;
        }
    }

    void Transaction(byte[] d)
    {
        int kind = BitConverter.ToUInt16(d, BitConverter.ToInt32(d, 0));
        try
        {
            if (kind == 5)
            {
                // The isolation level carried in the request is ignored.
                db.Exec("begin");
                tran = BitConverter.GetBytes(Interlocked.Increment(ref tranIds));
                Env(8, [8, .. tran], [0]);
            }
            else if (kind is 7 or 8)
            {
                if (kind == 7) db.Exec("commit"); else Rollback();
                Env((byte)(kind == 7 ? 9 : 10), [0], [8, .. tran ?? new byte[8]]);
                tran = null;
            }
            else throw new Exception($"Unsupported transaction request {kind}.");
            Done(0xFD, 0, 0);
        }
        catch (Exception e) { Error(50000, e.Message); Done(0xFD, 2, 0); }
    }

    void Rollback() { try { db.Exec("rollback"); } catch (SqliteException) { } }

    // Runs a batch (or sp_executesql's statement) and writes its results; an error stops it.
    void Execute(string sql, List<(string, object)> pars, bool rpc)
    {
        lastDone = -1;
        try { db.Run(sql, pars, r => WriteResult(r, rpc ? (byte)0xFF : (byte)0xFD)); }
        catch (Exception e) { Error(50000, e.Message); Done(rpc ? (byte)0xFE : (byte)0xFD, 2, 0); return; }
        // The return status is always 0 and no output parameter values are sent back, unlike SQL
        // Server.
        if (rpc) { w.Write((byte)0x79); w.Write(0); Done(0xFE, 0, 0); }
        else if (lastDone < 0) Done(0xFD, 0, 0);
        else buf.GetBuffer()[lastDone] &= 0xFE; // the last DONE has no DONE_MORE
    }

    void WriteResult(Result r, byte doneToken)
    {
        if (r.Rows != null)
        {
            w.Write((byte)0x81); w.Write((ushort)r.Names.Length);
            for (int i = 0; i < r.Names.Length; i++)
            {
                w.Write(0); w.Write((ushort)1); // user type, flags (nullable)
                // Columns always go out as one of seven types, so decimal, money and char columns
                // reach the client as float or nvarchar(max), where SQL Server describes each
                // column's own type.
                w.Write(r.Types[i] switch
                {
                    'b' => [0x68, 1], 'i' => [0x26, 4], 'l' => [0x26, 8], 'f' => [0x6D, 8], 'd' => [0x6F, 8],
                    's' => [0xE7, 0xFF, 0xFF, .. Collation], _ => new byte[] { 0xA5, 0xFF, 0xFF }
                });
                w.Write(BVar(r.Names[i].Length > 128 ? r.Names[i][..128] : r.Names[i]));
            }
            foreach (var row in r.Rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < row.Length; i++) Value(r.Types[i], row[i]);
            }
        }
        int count = r.Rows?.Count ?? r.Count;
        Done(doneToken, count >= 0 ? 0x11 : 0x01, Math.Max(count, 0), r.Rows != null ? 0xC1 : 0);
    }

    void Value(char t, object v)
    {
        DateTime dt = default;
        if (v is DBNull || t == 'd' && !(v is string s && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)))
        {
            if (t is 's' or 'x') w.Write(ulong.MaxValue); else w.Write((byte)0);
            return;
        }
        double num = v switch { long l => l, double x => x, string x => double.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : 0, _ => 0 };
        long whole = v is long lv ? lv : (long)num;
        switch (t)
        {
            case 'b': w.Write((byte)1); w.Write((byte)(whole != 0 || v is string str && str.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0)); break;
            case 'i': w.Write((byte)4); w.Write((int)whole); break;
            case 'l': w.Write((byte)8); w.Write(whole); break;
            case 'f': w.Write((byte)8); w.Write(num); break;
            case 'd':
                w.Write((byte)8); w.Write((dt.Date - new DateTime(1900, 1, 1)).Days);
                w.Write((int)Math.Min(Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3), 25919999)); break;
            default:
                var b = v as byte[] ?? (t == 's' ? Encoding.Unicode : Encoding.UTF8).GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                if (v is byte[] && t == 's') b = Encoding.Unicode.GetBytes(Encoding.UTF8.GetString(b));
                w.Write((ulong)b.Length);
                if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
                w.Write(0); break;
        }
    }

    void Done(byte token, int status, long count, int curCmd = 0)
    {
        w.Write(token); w.Flush();
        lastDone = (int)buf.Position;
        w.Write((ushort)status); w.Write((ushort)curCmd); w.Write(count);
    }

    void Error(int number, string message, byte severity = 16)
    {
        byte[] body = [.. BitConverter.GetBytes(number), 1, severity, .. BitConverter.GetBytes((ushort)message.Length),
            .. Encoding.Unicode.GetBytes(message), .. BVar("SQLSTUB"), 0, .. BitConverter.GetBytes(1)];
        w.Write((byte)0xAA); w.Write((ushort)body.Length); w.Write(body);
    }

    void Env(byte type, byte[] newValue, byte[] oldValue)
    {
        w.Write((byte)0xE3); w.Write((ushort)(1 + newValue.Length + oldValue.Length));
        w.Write(type); w.Write(newValue); w.Write(oldValue);
    }

    static byte[] BVar(string s) => [(byte)s.Length, .. Encoding.Unicode.GetBytes(s)];
}
