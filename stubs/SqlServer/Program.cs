// Stand-in for SQL Server, used for running and testing the installer: answers SQL Browser
// requests on UDP 1434 and speaks enough TDS to keep each database of an instance as a SQLite file.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

static class Program
{
    public static readonly string Root = Path.Combine(Path.GetTempPath(), "garvidex-sqlserver");

    static void Main()
    {
        var ports = new Dictionary<string, int>();
        using var udp = new UdpClient(new IPEndPoint(IPAddress.Any, 1434));
        Console.WriteLine("SQL Browser on UDP 1434");
        while (true)
        {
            var from = new IPEndPoint(IPAddress.Any, 0);
            var req = udp.Receive(ref from);
            var name = Encoding.ASCII.GetString(req.Skip(1).ToArray()).TrimEnd('\0').ToUpperInvariant();
            if (req.Length < 2 || req[0] != 4 || !File.Exists(Path.Combine(Root, name, "sa.pwd")))
            {
                continue;
            }
            if (!ports.TryGetValue(name, out var port))
            {
                var listener = TcpListener.Create(0);
                listener.Start();
                ports[name] = port = ((IPEndPoint)listener.LocalEndpoint).Port;
                Console.WriteLine($"Instance {name} on TCP port {port}");
                new Thread(() =>
                {
                    while (true)
                    {
                        var socket = listener.AcceptSocket();
                        new Thread(() => new Session(socket, name).Run()).Start();
                    }
                }).Start();
            }
            var text = Encoding.ASCII.GetBytes($"ServerName;{Dns.GetHostName()};InstanceName;{name};IsClustered;No;Version;9.00.1399.06;tcp;{port};;");
            udp.Send([5, (byte)text.Length, (byte)(text.Length >> 8), .. text], from);
        }
    }
}

class SqlError(int number, string message) : Exception(message)
{
    public readonly int Number = number;
}

class Session(Socket socket, string instance)
{
    static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
    readonly NetworkStream net = new(socket, true);
    readonly BinaryWriter w = new(new MemoryStream());
    readonly string dir = Path.Combine(Program.Root, instance);
    SqliteConnection db;
    int packetSize = 4096;
    byte[] d;
    int p;

    public void Run()
    {
        try
        {
            for (var ok = true; ok; Send())
            {
                switch (Read())
                {
                    case 0x12:
                        w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 9, 0, 5, 0x77, 0, 0, 2 });
                        break;
                    case 0x10:
                        ok = Login();
                        break;
                    case 1:
                        Exec(Encoding.Unicode.GetString(d[BitConverter.ToInt32(d)..]), [], false);
                        break;
                    case 3:
                        Rpc();
                        break;
                    case 6:
                        Done(0xFD, 0x20, 0);
                        break;
                    default:
                        Error(50000, 16, "Unsupported request.");
                        Done(0xFD, 2, 0);
                        break;
                }
            }
        }
        catch (Exception e)
        {
            Console.WriteLine($"{instance}: disconnected ({e.Message})");
        }
        db?.Dispose();
        net.Dispose();
    }

    // Reads one message, joining its packets up to the one with the EOM bit.
    int Read()
    {
        var msg = new MemoryStream();
        var h = new byte[8];
        do
        {
            net.ReadExactly(h);
            var body = new byte[(h[2] << 8 | h[3]) - 8];
            net.ReadExactly(body);
            msg.Write(body);
        }
        while ((h[1] & 1) == 0);
        d = msg.ToArray();
        p = 0;
        return h[0];
    }

    void Send()
    {
        var ms = (MemoryStream)w.BaseStream;
        var data = ms.ToArray();
        ms.SetLength(0);
        for (int o = 0, id = 1, max = packetSize - 8; o < data.Length; o += max, id++)
        {
            int n = Math.Min(max, data.Length - o);
            net.Write([4, (byte)(o + n < data.Length ? 0 : 1), (byte)(n + 8 >> 8), (byte)(n + 8), 0, 0, (byte)id, 0, .. data.AsSpan(o, n)]);
        }
    }

    bool Login()
    {
        string Str(int o, bool pwd = false)
        {
            var b = d.AsSpan(BitConverter.ToUInt16(d, o), BitConverter.ToUInt16(d, o + 2) * 2).ToArray();
            for (int i = 0; pwd && i < b.Length; i++)
            {
                int x = b[i] ^ 0xA5;
                b[i] = (byte)(x << 4 | x >> 4);
            }
            return Encoding.Unicode.GetString(b);
        }
        packetSize = Math.Max(512, BitConverter.ToInt32(d, 8));
        string user = Str(40), name = Regex.Replace(Str(68), "^(master)?$", "master", RegexOptions.IgnoreCase), file = Mdf(name), pwdFile = Path.Combine(dir, "sa.pwd");
        Console.WriteLine($"{instance}: login {user} to {name}");
        // Only the sa login exists here, checked against the instance's sa.pwd file; a real SQL
        // Server also has other SQL logins and Windows authentication.
        if (!user.Equals("sa", StringComparison.OrdinalIgnoreCase) || !File.Exists(pwdFile) || File.ReadAllText(pwdFile).TrimEnd('\r', '\n') != Str(44, true))
        {
            Error(18456, 14, $"Login failed for user '{user}'.");
        }
        else if (!File.Exists(file) && name != "master")
        {
            Error(4060, 11, $"Cannot open database \"{name}\" requested by the login. The login failed.");
        }
        else
        {
            // Each database is a SQLite file named after it with an .mdf extension, and master's
            // file is just created on first login if absent, unlike a real server.
            db = new SqliteConnection("Data Source=" + file);
            db.Open();
            EnvChange(1, name, "master");
            Token(0xE3, () => w.Write((byte[])[7, 5, .. Collation, 0]));
            EnvChange(4, packetSize + "", packetSize + "");
            Token(0xAD, () =>
            {
                w.Write(new byte[] { 1, d[7], d[6], d[5], d[4] });
                BVar("Microsoft SQL Server");
                w.Write(new byte[] { 9, 0, 5, 0x77 });
            });
            Done(0xFD, 0, 0);
            return true;
        }
        Done(0xFD, 2, 0);
        return false;
    }

    void Rpc()
    {
        p = BitConverter.ToInt32(d);
        int len = U2();
        var proc = len == 0xFFFF ? U2() + "" : Encoding.Unicode.GetString(Take(len * 2));
        p += 2;
        string sql = null;
        var ps = new List<SqliteParameter>();
        for (int i = 0; p < d.Length && d[p] < 0x80; i++)
        {
            var name = Encoding.Unicode.GetString(Take(d[p++] * 2));
            p++;
            var v = Value();
            if (i == 0)
            {
                sql = v as string;
            }
            else if (i > 1)
            {
                ps.Add(new SqliteParameter(name, v));
            }
        }
        // Only sp_executesql, by name or by the id checked here, can be called; any other
        // procedure gets error 2812, whereas a real server runs it.
        if (proc == "10" || proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            Exec(sql, ps, true);
            return;
        }
        Error(2812, 16, $"Could not find stored procedure '{proc}'.");
        Done(0xFE, 2, 0);
    }

    // Reads one RPC parameter value (TYPE_INFO followed by the data).
    object Value()
    {
        int t = d[p++], scale = 0, fix = t switch { 0x30 or 0x32 => 1, 0x34 => 2, 0x38 or 0x3B or 0x7A => 4, 0x7F or 0x3E or 0x3D or 0x3C => 8, _ => -1 };
        byte[] v;
        if (fix >= 0)
        {
            v = Take(fix);
        }
        else if (t is 0x22 or 0x23 or 0x63)
        {
            p += t == 0x22 ? 4 : 9;
            int n = I4();
            v = n < 0 ? null : Take(n);
        }
        else if (t > 0xA0)
        {
            int max = U2();
            p += t is 0xA7 or 0xAF or 0xE7 or 0xEF ? 5 : 0;
            int n = max == 0xFFFF ? 0 : U2();
            v = max == 0xFFFF ? Plp() : n == 0xFFFF ? null : Take(n);
        }
        else
        {
            p++;
            if (t is 0x6A or 0x6C)
            {
                p++;
                scale = d[p++];
            }
            int n = d[p++];
            v = n == 0 ? null : Take(n);
        }
        if (v == null)
        {
            return DBNull.Value;
        }
        var m = v.Concat(new byte[20]).ToArray();
        var day = new DateTime(1900, 1, 1);
        return t switch
        {
            0xE7 or 0xEF or 0x63 => Encoding.Unicode.GetString(v),
            0xA7 or 0xAF or 0x23 => Encoding.Latin1.GetString(v),
            0xA5 or 0xAD or 0x22 => v,
            0x24 => new Guid(v).ToString(),
            0x6A or 0x6C => (double)new decimal(BitConverter.ToInt32(m, 1), BitConverter.ToInt32(m, 5), BitConverter.ToInt32(m, 9), m[0] == 0, (byte)scale),
            0x6F or 0x3D => (v.Length == 4
                ? day.AddDays(BitConverter.ToUInt16(m)).AddMinutes(BitConverter.ToUInt16(m, 2))
                : day.AddDays(BitConverter.ToInt32(m)).AddMilliseconds(BitConverter.ToUInt32(m, 4) / 0.3)).ToString("yyyy-MM-dd HH:mm:ss.fff"),
            0x6E or 0x3C or 0x7A => (v.Length == 4 ? BitConverter.ToInt32(m) : (long)BitConverter.ToInt32(m) << 32 | BitConverter.ToUInt32(m, 4)) / 10000.0,
            0x6D or 0x3E or 0x3B => v.Length == 4 ? BitConverter.ToSingle(v) : BitConverter.ToDouble(v),
            _ => v.Length switch { 1 => v[0], 2 => BitConverter.ToInt16(v), 4 => BitConverter.ToInt32(v), _ => BitConverter.ToInt64(v) },
        };
    }

    byte[] Plp()
    {
        if (BitConverter.ToInt64(Take(8)) == -1)
        {
            return null;
        }
        var ms = new MemoryStream();
        for (int n; (n = I4()) > 0;)
        {
            ms.Write(Take(n));
        }
        return ms.ToArray();
    }

    byte[] Take(int n) => d[p..(p += n)];

    int U2() => BitConverter.ToUInt16(Take(2));

    int I4() => BitConverter.ToInt32(Take(4));

    void Exec(string sql, List<SqliteParameter> ps, bool rpc)
    {
        int done = rpc ? 0xFF : 0xFD, last = rpc ? 0xFE : 0xFD;
        try
        {
            // After the rewrites below, SQLite runs the batch, so T-SQL outside SQLite's dialect
            // fails, with SQLite's message sent as error 50000.
            sql = ServerLevel(sql);
            if (sql.Trim(';', ' ', '\t', '\r', '\n') != "")
            {
                using var cmd = db.CreateCommand();
                cmd.CommandText = sql;
                cmd.Parameters.AddRange(ps);
                var before = (long)Scalar("SELECT total_changes()");
                using var r = cmd.ExecuteReader();
                do
                {
                    if (r.FieldCount > 0)
                    {
                        Rows(r, done);
                    }
                }
                while (r.NextResult());
                var count = (long)Scalar("SELECT total_changes()") - before;
                // One rows-affected total covers the whole batch and is sent only when rows
                // changed or the text names INSERT, UPDATE or DELETE; a real server reports per
                // statement.
                if (count > 0 || Regex.IsMatch(sql, @"\b(insert|update|delete)\b", RegexOptions.IgnoreCase))
                {
                    Done(done, 0x11, count);
                }
            }
            Done(last, 0, 0);
        }
        catch (Exception e)
        {
            Console.WriteLine($"{instance}: {e.Message}");
            Error((e as SqlError)?.Number ?? 50000, 16, e.Message);
            Done(last, 2, 0);
        }
    }

    // Statements about databases are answered from the instance folder, not by SQLite.
    string ServerLevel(string sql)
    {
        const RegexOptions I = RegexOptions.IgnoreCase;
        // CREATE DATABASE only creates an empty file, ignoring every option, and ALTER DATABASE is
        // dropped without effect; on a real server both change databases.
        sql = Regex.Replace(sql, @"\bcreate\s+database\s+\[?(\w+)\]?[^;]*", m =>
        {
            var file = Mdf(m.Groups[1].Value);
            if (File.Exists(file))
            {
                throw new SqlError(1801, $"Database '{m.Groups[1].Value}' already exists. Choose a different database name.");
            }
            File.Create(file).Dispose();
            return "";
        }, I);
        sql = Regex.Replace(sql, @"\balter\s+database\b[^;]*", "", I);
        sql = Regex.Replace(sql, @"\bdb_id\s*\(\s*N?'([^']*)'\s*\)", m => File.Exists(Mdf(m.Groups[1].Value)) ? "1" : "NULL", I);
        // IF ... SELECT ... ELSE SELECT is translated only when it is the whole batch; other T-SQL
        // control flow is passed on unchanged.
        sql = Regex.Replace(sql, @"^\s*if\s+(.+?)\s+select\s+(.+?)\s+else\s+select\s+(.+?)[\s;]*$", "SELECT CASE WHEN $1 THEN $2 ELSE $3 END", I | RegexOptions.Singleline);
        var s = Regex.Replace(sql, @"\bsys\.(master_files|databases)\b", "temp.master_files", I);
        if (s != sql)
        {
            Scalar("CREATE TEMP TABLE IF NOT EXISTS master_files(name TEXT COLLATE NOCASE, physical_name TEXT); DELETE FROM temp.master_files;"
                + string.Concat(Directory.GetFiles(dir, "*.mdf").Select(f => $"INSERT INTO temp.master_files VALUES('{Path.GetFileNameWithoutExtension(f)}', '{f}');")));
        }
        return s;
    }

    object Scalar(string sql)
    {
        using var cmd = db.CreateCommand();
        cmd.CommandText = sql;
        return cmd.ExecuteScalar();
    }

    string Mdf(string name) =>
        Directory.GetFiles(dir, "*.mdf").FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(name, StringComparison.OrdinalIgnoreCase))
        ?? Path.Combine(dir, name + ".mdf");

    // Kinds: 1 int, 2 bigint, 3 float, 4 nvarchar(4000), 5 nvarchar(max).
    void Rows(SqliteDataReader r, int done)
    {
        int n = r.FieldCount;
        var kinds = new int[n];
        var rows = new List<object[]>();
        while (r.Read())
        {
            var row = new object[n];
            r.GetValues(row);
            rows.Add(row);
            for (int i = 0; i < n; i++)
            {
                // Column types are chosen from the returned values, so only int, bigint, float or
                // nvarchar appear and binary values go out as UTF-8 text; a real server reports
                // declared types.
                kinds[i] = Math.Max(kinds[i], row[i] switch { DBNull => 0, long l => l == (int)l ? 1 : 2, double => 3, var v => Text(v).Length > 4000 ? 5 : 4 });
            }
        }
        w.Write((byte)0x81);
        w.Write((ushort)n);
        for (int i = 0; i < n; i++)
        {
            int k = kinds[i] = kinds[i] == 0 ? 4 : kinds[i];
            w.Write(0);
            w.Write((ushort)1);
            w.Write(k switch { < 3 => new byte[] { 0x26, (byte)(k * 4) }, 3 => [0x6D, 8], 4 => [0xE7, 0x40, 0x1F, .. Collation], _ => [0xE7, 0xFF, 0xFF, .. Collation] });
            BVar(r.GetName(i));
        }
        foreach (var row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < n; i++)
            {
                var v = row[i];
                var b = v is DBNull ? null : Encoding.Unicode.GetBytes(Text(v));
                w.Write((b, kinds[i]) switch
                {
                    (null, 4) => [0xFF, 0xFF],
                    (null, 5) => BitConverter.GetBytes(-1L),
                    (null, _) => [0],
                    (_, 1) => [4, .. BitConverter.GetBytes((int)(long)v)],
                    (_, 2) => [8, .. BitConverter.GetBytes((long)v)],
                    (_, 3) => [8, .. BitConverter.GetBytes(Convert.ToDouble(v))],
                    (_, 4) => [.. BitConverter.GetBytes((ushort)b.Length), .. b],
                    _ => [.. BitConverter.GetBytes((long)b.Length), .. b.Length > 0 ? [.. BitConverter.GetBytes(b.Length), .. b] : b, 0, 0, 0, 0],
                });
            }
        }
        Done(done, 0x11, rows.Count, 0xC1);
    }

    static string Text(object v) => v is byte[] b ? Encoding.UTF8.GetString(b) : Convert.ToString(v, CultureInfo.InvariantCulture);

    void Token(byte type, Action body)
    {
        var ms = w.BaseStream;
        w.Write(type);
        long at = ms.Position;
        w.Write((ushort)0);
        body();
        long end = ms.Position;
        ms.Position = at;
        w.Write((ushort)(end - at - 2));
        ms.Position = end;
    }

    void BVar(string s)
    {
        w.Write((byte)s.Length);
        w.Write(Encoding.Unicode.GetBytes(s));
    }

    void EnvChange(byte type, string value, string old) => Token(0xE3, () =>
    {
        w.Write(type);
        BVar(value);
        BVar(old);
    });

    void Error(int number, byte level, string message) => Token(0xAA, () =>
    {
        w.Write(number);
        w.Write(new byte[] { 1, level });
        w.Write((ushort)message.Length);
        w.Write(Encoding.Unicode.GetBytes(message));
        BVar(instance);
        BVar("");
        w.Write(1);
    });

    void Done(int token, int status, long count, int command = 0)
    {
        w.Write((byte)token);
        w.Write((ushort)status);
        w.Write((ushort)command);
        w.Write(count);
    }
}
