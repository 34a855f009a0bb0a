// Stand-in for SQL Server, which can't be had here. It listens on 127.0.0.1 and speaks TDS 7.4 as
// Mono's System.Data.SqlClient does (PRELOGIN without encryption, LOGIN7, SQL batch, RPC
// sp_executesql, ATTENTION), and hands every statement on to PostgreSQL through Npgsql. The login's
// user, password and database open the PostgreSQL connection.
//   SqlServer [--port 1433] [--pg "Host=...;Port=..."] [--load file.sql ...]
// --load runs each file through the same rewrite (as the user of --pg) and exits.
using System.Buffers.Binary;
using System.Data;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn;

public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        int port = 1433;
        string pg = "Host=127.0.0.1;Port=5432";
        var loads = new List<string>();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--port") port = int.Parse(args[i + 1]);
            else if (args[i] == "--pg") pg = args[i + 1];
            else if (args[i] == "--load") loads.Add(args[i + 1]);
        }
        if (loads.Count > 0)
        {
            using var conn = new NpgsqlConnection(pg);
            conn.Open();
            foreach (var file in loads)
                foreach (var statement in TSql.Split(File.ReadAllText(file)))
                {
                    var names = new List<string>();
                    using var cmd = new NpgsqlCommand(TSql.Rewrite(statement, names), conn);
                    cmd.ExecuteNonQuery();
                }
            return 0;
        }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + port);
        while (true)
        {
            var client = await listener.AcceptTcpClientAsync();
            _ = Task.Run(() => new TdsSession(client, pg).Run());
        }
    }
}

public class TdsSession
{
    const int PacketSize = 4096;
    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly string pgBase;
    NpgsqlConnection pg;

    public TdsSession(TcpClient client, string pgBase)
    {
        this.client = client;
        stream = client.GetStream();
        this.pgBase = pgBase;
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, message) = ReadMessage();
                if (message == null) break;
                switch (type)
                {
                    // Real SQL Server can negotiate TLS at prelogin, but this reply always offers
                    // ENCRYPT_NOT_SUP, so a client that requires encryption cannot connect.
                    case 0x12: PreLogin(); break;
                    case 0x10: if (!Login(message)) return; break;
                    case 0x01: Batch(message); break;
                    case 0x03: Rpc(message); break;
                    // Unlike SQL Server, nothing is cancelled here. Each statement has already run
                    // to completion before the next message is read, so an attention only gets its
                    // acknowledging DONE.
                    case 0x06: Send(Done(0xFD, 0x20, 0, 0)); break;
                    default: Send(Error(0, "Unsupported TDS message " + type, 0x02)); break;
                }
            }
        }
        catch (IOException) { }
        catch (Exception ex) { Console.Error.WriteLine(ex); }
        finally { pg?.Dispose(); client.Dispose(); }
    }

    (byte, byte[]) ReadMessage()
    {
        var body = new MemoryStream();
        byte type = 0;
        var header = new byte[8];
        while (true)
        {
            if (!ReadExactly(header)) return (0, null);
            type = header[0];
            int length = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2));
            var data = new byte[length - 8];
            if (!ReadExactly(data)) return (0, null);
            body.Write(data);
            if ((header[1] & 0x01) != 0) return (type, body.ToArray());
        }
    }

    bool ReadExactly(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n == 0) return false;
            read += n;
        }
        return true;
    }

    void Send(byte[] message, byte type = 0x04)
    {
        byte packetId = 1;
        for (int offset = 0; offset < message.Length || offset == 0; offset += PacketSize - 8)
        {
            int size = Math.Min(PacketSize - 8, message.Length - offset);
            var packet = new byte[size + 8];
            packet[0] = type;
            packet[1] = (byte)(offset + size >= message.Length ? 0x01 : 0x00);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)packet.Length);
            packet[6] = packetId++;
            Array.Copy(message, offset, packet, 8, size);
            stream.Write(packet);
            if (message.Length == 0) break;
        }
    }

    void PreLogin()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator.
        var options = new (byte, byte[])[] { (0, new byte[] { 16, 0, 0, 0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[4]), (4, new byte[] { 0 }) };
        var w = new MemoryStream();
        int offset = options.Length * 5 + 1;
        foreach (var (token, data) in options)
        {
            w.WriteByte(token);
            w.Write(BigEndian16(offset)); w.Write(BigEndian16(data.Length));
            offset += data.Length;
        }
        w.WriteByte(0xFF);
        foreach (var (_, data) in options) w.Write(data);
        Send(w.ToArray());
    }

    bool Login(byte[] m)
    {
        string Field(int at, bool password = false)
        {
            int offset = BitConverter.ToUInt16(m, at), length = BitConverter.ToUInt16(m, at + 2) * 2;
            var bytes = m.AsSpan(offset, length).ToArray();
            if (password)
                for (int i = 0; i < bytes.Length; i++) { byte b = (byte)(bytes[i] ^ 0xA5); bytes[i] = (byte)((b << 4) | (b >> 4)); }
            return Encoding.Unicode.GetString(bytes);
        }
        // The login's user, password and database open a PostgreSQL connection. SQL Server would
        // check them against its own logins.
        string user = Field(40), password = Field(44, true), database = Field(68);
        var csb = new NpgsqlConnectionStringBuilder(pgBase) { Username = user, Password = password, Pooling = false };
        if (database != "") csb.Database = database;
        try
        {
            pg = new NpgsqlConnection(csb.ConnectionString);
            pg.Open();
        }
        catch (Exception ex)
        {
            // The error number, 18456, matches SQL Server's login failure, but the message also
            // carries the PostgreSQL exception text.
            Send(Error(18456, "Login failed for user '" + user + "'. " + ex.Message, 0, 14));
            return false;
        }
        var r = new MemoryStream();
        r.Write(EnvChange(1, UsVarchar(database, 1), UsVarchar("master", 1)));
        r.Write(EnvChange(7, new byte[] { 5, 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[] { 0 }));
        r.Write(EnvChange(4, UsVarchar(PacketSize.ToString(), 1), UsVarchar(PacketSize.ToString(), 1)));
        var ack = new MemoryStream();
        ack.WriteByte(1);
        ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        // The same server name and fixed version are reported whatever PostgreSQL server sits
        // behind the connection.
        ack.Write(UsVarchar("Microsoft SQL Server", 1));
        ack.Write(new byte[] { 16, 0, 0x10, 0x00 });
        r.WriteByte(0xAD); r.Write(BitConverter.GetBytes((ushort)ack.Length)); r.Write(ack.ToArray());
        r.Write(Done(0xFD, 0, 0, 0));
        Send(r.ToArray());
        return true;
    }

    static byte[] EnvChange(byte type, byte[] newValue, byte[] oldValue)
    {
        var w = new MemoryStream();
        w.WriteByte(0xE3);
        w.Write(BitConverter.GetBytes((ushort)(1 + newValue.Length + oldValue.Length)));
        w.WriteByte(type); w.Write(newValue); w.Write(oldValue);
        return w.ToArray();
    }

    static int SkipHeaders(byte[] m) => BitConverter.ToInt32(m, 0);

    void Batch(byte[] m)
    {
        int start = SkipHeaders(m);
        Execute(Encoding.Unicode.GetString(m, start, m.Length - start), new Dictionary<string, object>(), false);
    }

    void Rpc(byte[] m)
    {
        var r = new TdsReader(m, SkipHeaders(m));
        int nameLength = r.U16();
        string proc = nameLength == 0xFFFF ? "#" + r.U16() : r.Unicode(nameLength);
        r.U16();
        var values = new List<(string, object)>();
        while (!r.End)
        {
            string name = r.Unicode(r.U8()).ToLowerInvariant();
            r.U8();
            values.Add((name, r.Value()));
        }
        // Only sp_executesql runs, called either by name or by procedure id 10. SQL Server would
        // run any stored procedure; here every other name gets error 2812.
        if (proc != "#10" && !proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            Send(Error(2812, "Could not find stored procedure '" + proc + "'.", 0x02));
            return;
        }
        var parameters = new Dictionary<string, object>();
        foreach (var (name, value) in values.Skip(2)) parameters[name] = value;
        Execute((string)values[0].Item2, parameters, true);
    }

    void Execute(string batch, Dictionary<string, object> parameters, bool rpc)
    {
        var w = new MemoryStream();
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        bool failed = false;
        foreach (var statement in TSql.Split(batch))
        {
            var names = new List<string>();
            // Each statement is rewritten and executed by PostgreSQL. Results, behaviour and error
            // texts are therefore PostgreSQL's, not SQL Server's.
            string sql = TSql.Rewrite(statement, names);
            try
            {
                using var cmd = new NpgsqlCommand(sql, pg);
                foreach (var name in names)
                {
                    parameters.TryGetValue(name, out var value);
                    cmd.Parameters.Add(new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Unknown, Value = Text(value) });
                }
                using var reader = cmd.ExecuteReader();
                if (reader.FieldCount > 0)
                {
                    long rows = Results(reader, w);
                    w.Write(Done(done, 0x10 | 0x01, 0xC1, rows));
                }
                else
                {
                    reader.Close();
                    w.Write(Done(done, 0x10 | 0x01, 0xC3, Math.Max(reader.RecordsAffected, 0)));
                }
            }
            catch (Exception ex) when (ex is PostgresException || ex is NpgsqlException || ex is InvalidCastException)
            {
                Console.Error.WriteLine("ERROR " + ex.Message + "\n  " + sql);
                // Every failure is reported as number 50000 with severity 16, instead of SQL
                // Server's own error numbers.
                w.Write(Error(50000, ex.Message, 0));
                failed = true;
                // The rest of the batch is skipped after the first failing statement. SQL Server
                // continues after most statement-level errors.
                break;
            }
        }
        if (rpc)
        {
            w.WriteByte(0x79); w.Write(BitConverter.GetBytes(failed ? 1 : 0));
            w.Write(Done(0xFE, (ushort)(failed ? 0x02 : 0), 0xE0, 0));
        }
        else w.Write(Done(0xFD, (ushort)(failed ? 0x02 : 0), 0xC1, 0));
        Send(w.ToArray());
    }

    static object Text(object value) => value switch
    {
        null => DBNull.Value,
        DBNull => DBNull.Value,
        string s => s,
        bool b => b ? "1" : "0",
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
        byte[] bytes => "\\x" + Convert.ToHexString(bytes),
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString()
    };

    /// <summary>COLMETADATA and ROW tokens with the column types that fit PostgreSQL's.</summary>
    static long Results(NpgsqlDataReader reader, MemoryStream w)
    {
        var rows = new List<object[]>();
        while (reader.Read())
        {
            var row = new object[reader.FieldCount];
            for (int i = 0; i < row.Length; i++) row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
            rows.Add(row);
        }
        var kinds = new Column[reader.FieldCount];
        w.WriteByte(0x81); w.Write(BitConverter.GetBytes((ushort)kinds.Length));
        for (int i = 0; i < kinds.Length; i++)
        {
            kinds[i] = new Column(reader.GetFieldType(i), rows.Select(r => r[i]));
            w.Write(new byte[] { 0, 0, 0, 0, 0x09, 0x00 });
            w.Write(kinds[i].TypeInfo());
            w.Write(UsVarchar(reader.GetName(i), 1));
        }
        foreach (var row in rows)
        {
            w.WriteByte(0xD1);
            for (int i = 0; i < row.Length; i++) w.Write(kinds[i].Value(row[i]));
        }
        return rows.Count;
    }

    static byte[] Done(byte token, ushort status, ushort command, long rows)
    {
        var b = new byte[13];
        b[0] = token;
        BitConverter.GetBytes(status).CopyTo(b, 1);
        BitConverter.GetBytes(command).CopyTo(b, 3);
        BitConverter.GetBytes(rows).CopyTo(b, 5);
        return b;
    }

    static byte[] Error(int number, string message, ushort doneStatus, byte severity = 16)
    {
        var body = new MemoryStream();
        body.Write(BitConverter.GetBytes(number));
        body.WriteByte(1); body.WriteByte(severity);
        body.Write(UsVarchar(message, 2));
        body.Write(UsVarchar("SqlServerStandIn", 1));
        body.Write(UsVarchar("", 1));
        body.Write(BitConverter.GetBytes(1));
        var w = new MemoryStream();
        w.WriteByte(0xAA); w.Write(BitConverter.GetBytes((ushort)body.Length)); w.Write(body.ToArray());
        if (doneStatus != 0) w.Write(Done(0xFD, doneStatus, 0, 0));
        return w.ToArray();
    }

    /// <summary>A UCS-2 string with its length in characters, in a byte (1) or two (2).</summary>
    internal static byte[] UsVarchar(string s, int lengthBytes)
    {
        var text = Encoding.Unicode.GetBytes(s);
        var w = new MemoryStream();
        if (lengthBytes == 1) w.WriteByte((byte)s.Length); else w.Write(BitConverter.GetBytes((ushort)s.Length));
        w.Write(text);
        return w.ToArray();
    }

    static byte[] BigEndian16(int v) => new[] { (byte)(v >> 8), (byte)v };
}

/// <summary>One result column: its TDS type, chosen from the PostgreSQL type, and its values.</summary>
class Column
{
    readonly Type type;
    readonly int scale;
    readonly bool max;
    readonly bool isText;

    public Column(Type type, IEnumerable<object> values)
    {
        this.type = type;
        if (type == typeof(decimal))
            scale = values.OfType<decimal>().Select(d => (int)((decimal.GetBits(d)[3] >> 16) & 0xFF)).DefaultIfEmpty(0).Max();
        max = values.OfType<object>().Any(v => v.ToString().Length > 4000);
        isText = TypeInfo()[0] == 0xE7;
    }

    public byte[] TypeInfo()
    {
        if (type == typeof(short)) return new byte[] { 0x26, 2 };
        if (type == typeof(int)) return new byte[] { 0x26, 4 };
        if (type == typeof(long)) return new byte[] { 0x26, 8 };
        if (type == typeof(bool)) return new byte[] { 0x68, 1 };
        if (type == typeof(float) || type == typeof(double)) return new byte[] { 0x6D, 8 };
        if (type == typeof(decimal)) return new byte[] { 0x6A, 17, 38, (byte)scale };
        if (type == typeof(DateTime)) return new byte[] { 0x6F, 8 };
        // Every type not matched above goes back as nvarchar, and as nvarchar(max) once any value
        // in the column exceeds 4000 characters. SQL Server would send the column's declared type.
        return new byte[] { 0xE7, max ? (byte)0xFF : (byte)0x40, max ? (byte)0xFF : (byte)0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34 };
    }

    public byte[] Value(object v)
    {
        if (v == null) return isText ? (max ? BitConverter.GetBytes(ulong.MaxValue) : new byte[] { 0xFF, 0xFF }) : new byte[] { 0 };
        var w = new MemoryStream();
        if (type == typeof(short)) { w.WriteByte(2); w.Write(BitConverter.GetBytes((short)v)); }
        else if (type == typeof(int)) { w.WriteByte(4); w.Write(BitConverter.GetBytes((int)v)); }
        else if (type == typeof(long)) { w.WriteByte(8); w.Write(BitConverter.GetBytes((long)v)); }
        else if (type == typeof(bool)) { w.WriteByte(1); w.WriteByte((bool)v ? (byte)1 : (byte)0); }
        else if (type == typeof(float) || type == typeof(double)) { w.WriteByte(8); w.Write(BitConverter.GetBytes(Convert.ToDouble(v))); }
        else if (type == typeof(decimal))
        {
            decimal d = (decimal)v;
            var magnitude = BigInteger.Parse(Math.Abs(d).ToString("F" + scale, CultureInfo.InvariantCulture).Replace(".", ""));
            var bytes = new byte[16];
            magnitude.ToByteArray(isUnsigned: true).CopyTo(bytes, 0);
            w.WriteByte(17); w.WriteByte(d < 0 ? (byte)0 : (byte)1); w.Write(bytes);
        }
        else if (type == typeof(DateTime))
        {
            var dt = (DateTime)v;
            w.WriteByte(8);
            w.Write(BitConverter.GetBytes((int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays));
            w.Write(BitConverter.GetBytes((uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3)));
        }
        else
        {
            var text = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
            if (max)
            {
                w.Write(BitConverter.GetBytes((ulong)text.Length));
                if (text.Length > 0) { w.Write(BitConverter.GetBytes(text.Length)); w.Write(text); }
                w.Write(BitConverter.GetBytes(0));
            }
            else { w.Write(BitConverter.GetBytes((ushort)text.Length)); w.Write(text); }
        }
        return w.ToArray();
    }
}

/// <summary>Reads an RPC request: names, and parameter values by their TYPE_INFO.</summary>
class TdsReader
{
    readonly byte[] m;
    int p;
    public TdsReader(byte[] m, int start) { this.m = m; p = start; }
    public bool End => p >= m.Length;
    public byte U8() => m[p++];
    public int U16() { int v = BitConverter.ToUInt16(m, p); p += 2; return v; }
    byte[] Bytes(int n) { var b = m.AsSpan(p, n).ToArray(); p += n; return b; }
    public string Unicode(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));

    public object Value()
    {
        byte t = U8();
        switch (t)
        {
            case 0x30: return (long)U8();
            case 0x34: return (long)BitConverter.ToInt16(Bytes(2));
            case 0x38: return (long)BitConverter.ToInt32(Bytes(4));
            case 0x7F: return BitConverter.ToInt64(Bytes(8));
            case 0x32: return U8() != 0;
            case 0x3E: return BitConverter.ToDouble(Bytes(8));
            case 0x3D: return DateTimeValue(Bytes(8));
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:
                {
                    U8();
                    int n = U8();
                    if (n == 0) return null;
                    var b = Bytes(n);
                    return t switch
                    {
                        0x26 => n == 1 ? b[0] : n == 2 ? BitConverter.ToInt16(b) : n == 4 ? BitConverter.ToInt32(b) : BitConverter.ToInt64(b),
                        0x68 => b[0] != 0,
                        0x6D => n == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b),
                        0x6F => DateTimeValue(b),
                        _ => new Guid(b).ToString()
                    };
                }
            case 0x6A: case 0x6C:
                {
                    U8(); U8(); int scale = U8();
                    int n = U8();
                    if (n == 0) return null;
                    bool positive = U8() == 1;
                    var magnitude = new BigInteger(Bytes(n - 1), isUnsigned: true);
                    string digits = magnitude.ToString().PadLeft(scale + 1, '0');
                    return (positive ? "" : "-") + (scale == 0 ? digits : digits.Insert(digits.Length - scale, "."));
                }
            case 0x28:
                {
                    int n = U8();
                    return n == 0 ? null : new DateTime(1, 1, 1).AddDays(Bytes(3).Select((b, i) => b << (8 * i)).Sum());
                }
            case 0x2A:
                {
                    int scale = U8();
                    int n = U8();
                    if (n == 0) return null;
                    var b = Bytes(n);
                    long time = 0;
                    for (int i = 0; i < n - 3; i++) time |= (long)b[i] << (8 * i);
                    int days = b[n - 3] | b[n - 2] << 8 | b[n - 1] << 16;
                    return new DateTime(1, 1, 1).AddDays(days).AddTicks(time * (long)Math.Pow(10, 7 - scale));
                }
            case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD:
                {
                    int maxLength = U16();
                    bool unicode = t == 0xE7 || t == 0xEF;
                    if (t != 0xA5 && t != 0xAD) Bytes(5);
                    byte[] data;
                    if (maxLength == 0xFFFF)
                    {
                        ulong total = BitConverter.ToUInt64(Bytes(8));
                        if (total == ulong.MaxValue) return null;
                        var w = new MemoryStream();
                        for (int chunk; (chunk = BitConverter.ToInt32(Bytes(4))) > 0;) w.Write(Bytes(chunk));
                        data = w.ToArray();
                    }
                    else
                    {
                        int n = U16();
                        if (n == 0xFFFF) return null;
                        data = Bytes(n);
                    }
                    if (t == 0xA5 || t == 0xAD) return data;
                    return unicode ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
                }
            default: throw new NotSupportedException("TDS type 0x" + t.ToString("X2"));
        }
    }

    static DateTime DateTimeValue(byte[] b) =>
        new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
}
