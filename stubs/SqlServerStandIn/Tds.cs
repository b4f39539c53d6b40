// Plain stand-in for SQL Server, for running the CMS on this machine: the TDS 7.4 subset that Mono's SqlClient speaks
// (see shared/notes/tds-protocol.md). One Session per TCP connection, one thread each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    /// <summary>
    /// Stands in for the SQL Server end of a TDS connection. Each Session reads request messages
    /// from one socket and answers prelogin, login, SQL batch, RPC and transaction-manager
    /// requests. The work is handed to Db and Procs, and the replies are encoded with TokenWriter
    /// as type-0x04 packets. Result column types are chosen from the declared SQL type or, for
    /// expressions, from the values in the rows.
    /// </summary>
    enum CT { Int4, Int8, Bit, Float, DateTime, DateTime2, Decimal, NVarMax, NVar }

    /// <summary>Token stream of one reply, sent as type-0x04 packets.</summary>
    class TokenWriter
    {
        public readonly MemoryStream Buf = new MemoryStream();
        // Chinese_PRC_CI_AS (LCID 0x0804, code page 936), as on the CMS's own server: the client then sends VARCHAR params as GBK
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        public static readonly Encoding Ansi = GetAnsi();
        static Encoding GetAnsi() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); return Encoding.GetEncoding(936); }

        public void B(int v) => Buf.WriteByte((byte)v);
        public void U16(int v) { B(v); B(v >> 8); }
        public void I32(int v) => Buf.Write(BitConverter.GetBytes(v));
        public void I64(long v) => Buf.Write(BitConverter.GetBytes(v));
        public void Bytes(byte[] b) => Buf.Write(b);
        public void BVarchar(string s) { s = s.Length > 255 ? s.Substring(0, 255) : s; B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarchar(string s) { s = s.Length > 30000 ? s.Substring(0, 30000) : s; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        /// <summary>ENVCHANGE with B_VARBYTE values (collation, transaction descriptors).</summary>
        public void EnvChange(byte type, byte[] newVal, byte[] oldVal) => EnvChange(type, newVal, oldVal, newVal.Length, oldVal.Length);

        /// <summary>ENVCHANGE with B_VARCHAR values (database, packet size).</summary>
        public void EnvChange(byte type, string newVal, string oldVal) =>
            EnvChange(type, Encoding.Unicode.GetBytes(newVal), Encoding.Unicode.GetBytes(oldVal), newVal.Length, oldVal.Length);

        void EnvChange(byte type, byte[] n, byte[] o, int nLen, int oLen)
        {
            B(0xE3); U16(1 + 1 + n.Length + 1 + o.Length); B(type); B(nLen); Bytes(n); B(oLen); Bytes(o);
        }

        public void Done(byte token, int status, ushort curCmd, long count)
        {
            B(token); U16(status); U16(curCmd); I64(count < 0 ? 0 : count);
        }

        public void Error(string msg, int number, string proc, byte cls = 16)
        {
            var body = new TokenWriter();
            // The state and the line number are always sent as 1, and the server name is a fixed
            // string. SQL Server reports the real state, the line within the batch or procedure,
            // and its own server name.
            body.I32(number); body.B(1); body.B(cls); body.UsVarchar(msg); body.BVarchar("SqlServerStandIn"); body.BVarchar(proc ?? ""); body.I32(1);
            B(0xAA); U16((int)body.Buf.Length); Bytes(body.Buf.ToArray());
        }

        public void TypeInfo(CT t, byte scale)
        {
            switch (t)
            {
                case CT.Int4: B(0x26); B(4); break;
                case CT.Int8: B(0x26); B(8); break;
                case CT.Bit: B(0x68); B(1); break;
                case CT.Float: B(0x6D); B(8); break;
                case CT.DateTime: B(0x6F); B(8); break;
                // DATETIME2 is always described with scale 3 (milliseconds), whatever the column
                // declared. SQL Server sends the column's own scale, which defaults to 7.
                case CT.DateTime2: B(0x2A); B(3); break;
                case CT.Decimal: B(0x6A); B(17); B(38); B(scale); break;
                case CT.NVarMax: B(0xE7); U16(0xFFFF); Bytes(Collation); break;
                case CT.NVar: B(0xE7); U16(8000); Bytes(Collation); break;
            }
        }

        /// <summary>Writes a value already converted by Conv() for the type.</summary>
        public void Value(CT t, byte scale, object v)
        {
            switch (t)
            {
                case CT.Int4: if (v == null) B(0); else { B(4); I32((int)(long)v); } break;
                case CT.Int8: if (v == null) B(0); else { B(8); I64((long)v); } break;
                case CT.Bit: if (v == null) B(0); else { B(1); B((long)v != 0 ? 1 : 0); } break;
                case CT.Float: if (v == null) B(0); else { B(8); Bytes(BitConverter.GetBytes((double)v)); } break;
                case CT.DateTime:
                    if (v == null) { B(0); break; }
                    {
                        var d = (DateTime)v; var baseDay = new DateTime(1900, 1, 1);
                        int days = (int)Math.Floor((d.Date - baseDay).TotalDays);
                        long ticks = (long)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
                        if (ticks >= 300L * 86400) { days++; ticks = 0; }
                        B(8); I32(days); I32((int)(uint)ticks);
                    }
                    break;
                case CT.DateTime2:
                    if (v == null) { B(0); break; }
                    {
                        var d = (DateTime)v;
                        long ms = (long)Math.Round(d.TimeOfDay.TotalMilliseconds); int days = (int)(d.Date - DateTime.MinValue).TotalDays;
                        if (ms >= 86400000L) ms = 86399999;
                        B(7); I32((int)ms); B(days); B(days >> 8); B(days >> 16);
                    }
                    break;
                case CT.Decimal:
                    if (v == null) { B(0); break; }
                    {
                        var m = (decimal)v;
                        var mag = new BigInteger(decimal.Truncate(Math.Abs(m) * Pow10(scale)));
                        var bytes = mag.ToByteArray(); var b16 = new byte[16];
                        Array.Copy(bytes, b16, Math.Min(16, bytes.Length));
                        B(17); B(m < 0 ? 0 : 1); Bytes(b16);
                    }
                    break;
                case CT.NVarMax:
                    if (v == null) { I64(-1); break; }
                    {
                        var b = Encoding.Unicode.GetBytes((string)v);
                        I64(b.Length);
                        if (b.Length > 0) { I32(b.Length); Bytes(b); }
                        I32(0);
                    }
                    break;
                case CT.NVar:
                    if (v == null) { U16(0xFFFF); break; }
                    {
                        var b = Encoding.Unicode.GetBytes((string)v);
                        int len = Math.Min(b.Length, 8000); U16(len); Buf.Write(b, 0, len);
                    }
                    break;
            }
        }

        static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }

        // ---------------- result sets ----------------

        /// <summary>COLMETADATA + ROWs for a result; the TDS type comes from the declared type, or from the values for expressions.</summary>
        public void ResultSet(Result r)
        {
            var x = new TokenWriter();   // built aside, so a failure never leaves half a token in the reply
            x.ResultSetTokens(r);
            Bytes(x.Buf.ToArray());
        }

        void ResultSetTokens(Result r)
        {
            int n = r.Names.Count;
            var types = new CT[n]; var scales = new byte[n];
            for (int i = 0; i < n; i++) (types[i], scales[i]) = Choose(r.Decls[i], r.Rows, i);
            B(0x81); U16(n);
            for (int i = 0; i < n; i++)
            {
                I32(0); U16(0x0009); TypeInfo(types[i], scales[i]);
                string name = r.Names[i];
                if (r.Decls[i] == null && !Regex.IsMatch(name, @"^[\p{L}_][\p{L}\p{N}_]*$")) name = "";   // unnamed expression, like SQL Server
                BVarchar(name);
            }
            foreach (var row in r.Rows)
            {
                B(0xD1);
                for (int i = 0; i < n; i++) Value(types[i], scales[i], Conv(types[i], scales[i], row[i]));
            }
        }

        public static (CT, byte) Choose(string decl, List<object[]> rows, int i)
        {
            string b = (decl ?? "").Split('(')[0].Trim().ToUpperInvariant();
            switch (b)
            {
                case "INT": case "INTEGER": case "SMALLINT": case "TINYINT": case "BIT":
                    return (rows.All(r => !(Conv(CT.Int8, 0, r[i]) is long l) || (l >= int.MinValue && l <= int.MaxValue)) ? CT.Int4 : CT.Int8, 0);
                case "BIGINT": return (CT.Int8, 0);
                case "DATETIME": case "DATE": case "SMALLDATETIME": case "DATETIME2":
                    return (rows.All(r => !(Conv(CT.DateTime2, 0, r[i]) is DateTime d) || d.Year >= 1753) ? CT.DateTime : CT.DateTime2, 0);
                case "MONEY": case "SMALLMONEY": return (CT.Decimal, 2);
                case "DECIMAL": case "NUMERIC":
                {
                    var m = Regex.Match(decl, @"\(\s*\d+\s*,\s*(\d+)\s*\)");
                    return (CT.Decimal, (byte)(m.Success ? Math.Min(int.Parse(m.Groups[1].Value), 38) : 0));
                }
                case "FLOAT": case "REAL": case "DOUBLE": return (CT.Float, 0);
                case "": break;
                default: return (CT.NVarMax, 0);
            }
            // no declared type (an expression): decide from the values of the whole column
            bool allInt = true, allNum = true; bool big = false;
            foreach (var r in rows)
            {
                var v = r[i];
                if (v == null) continue;
                if (v is long l) { if (l < int.MinValue || l > int.MaxValue) big = true; }
                else if (v is double) allInt = false;
                else { allInt = allNum = false; }
            }
            return (allInt ? (big ? CT.Int8 : CT.Int4) : allNum ? CT.Float : CT.NVarMax, 0);
        }

        /// <summary>Converts a SQLite value (long, double, string, byte[], null) to what Value() writes for the type; unconvertible → null.</summary>
        public static object Conv(CT t, byte scale, object v)
        {
            if (v == null) return null;
            var inv = CultureInfo.InvariantCulture;
            switch (t)
            {
                case CT.Int4: case CT.Int8: case CT.Bit:
                    if (v is long) return v;
                    if (v is bool bo) return bo ? 1L : 0L;
                    if (v is double d) return (long)Math.Round(d);
                    if (v is decimal dm) return (long)Math.Round(dm);
                    if (v is string s) { var x = Sql.NormNum(s); return x is long ? x : x is double xd ? (long)Math.Round(xd) : null; }
                    return null;
                case CT.Float:
                    if (v is string fs) return double.TryParse(fs, NumberStyles.Float, inv, out double f) ? f : null;
                    try { return Convert.ToDouble(v, inv); } catch { return null; }
                case CT.Decimal:
                    try
                    {
                        decimal m = v is string ms ? decimal.Parse(ms, NumberStyles.Float, inv) : Convert.ToDecimal(v, inv);
                        return Math.Round(m, scale, MidpointRounding.AwayFromZero);
                    }
                    catch { return null; }
                case CT.DateTime: case CT.DateTime2:
                    if (v is DateTime) return v;
                    return v is string ds && Sql.TryParseDate(ds, out var dt) ? dt : null;
                default:
                    if (v is string) return v;
                    if (v is double dd) return dd.ToString("R", inv);
                    if (v is DateTime vt) return Sql.IsoDate(vt);
                    if (v is byte[] bb) return "0x" + Convert.ToHexString(bb);
                    if (v is bool vb) return vb ? "1" : "0";
                    return Convert.ToString(v, inv);
            }
        }

        /// <summary>Sends the token stream as packets of at most 8000 bytes.</summary>
        public void Send(Stream net)
        {
            var data = Buf.ToArray(); int pos = 0; byte id = 1; const int max = 8000 - 8;
            do
            {
                int len = Math.Min(max, data.Length - pos); bool last = pos + len >= data.Length;
                var pkt = new byte[len + 8];
                pkt[0] = 0x04; pkt[1] = (byte)(last ? 1 : 0); pkt[2] = (byte)((len + 8) >> 8); pkt[3] = (byte)(len + 8);
                pkt[4] = 0; pkt[5] = 0x33; pkt[6] = id++; pkt[7] = 0;
                Array.Copy(data, pos, pkt, 8, len);
                net.Write(pkt, 0, pkt.Length);
                pos += len;
            } while (pos < data.Length);
            net.Flush();
        }
    }

    class Session
    {
        readonly TcpClient client; readonly Stream net;
        long txnId;
        static long nextTxn = 0x1000;

        public Session(TcpClient c) { client = c; net = c.GetStream(); }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var (type, status, msg) = ReadMessage();
                    if (msg == null) break;
                    // RESETCONNECTION only abandons the transaction this session left open. SQL
                    // Server also resets the session's state, such as SET options and temporary
                    // tables.
                    if ((status & 0x08) != 0) lock (Db.Lock) Db.Abandon(this);   // RESETCONNECTION: roll back what this session left open
                    var w = new TokenWriter();
                    switch (type)
                    {
                        case 0x12: w.Bytes(PreloginReply); break;
                        case 0x10: Login(msg, w); break;
                        case 0x01: Guard(w, null, false, () => Batch(msg, w)); break;
                        case 0x03: Rpc(msg, w); break;
                        case 0x0E: Guard(w, null, false, () => Transaction(msg, w)); break;
                        // An attention message gets no reply here. SQL Server acknowledges it with
                        // a DONE token that has the attention bit set.
                        case 0x06: continue;   // attention: ignored (Mono never sends it)
                        default: w.Error("unsupported TDS packet type 0x" + type.ToString("X2"), 50000, null); w.Done(0xFD, 2, 0, 0); break;
                    }
                    w.Send(net);
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine("session error: " + e); }
            finally
            {
                lock (Db.Lock) Db.Abandon(this);
                try { client.Close(); } catch { }
            }
        }

        static readonly byte[] PreloginReply = {
            0x00, 0x00, 0x1a, 0x00, 0x06, 0x01, 0x00, 0x20, 0x00, 0x01, 0x02, 0x00, 0x21, 0x00, 0x01, 0x03, 0x00, 0x22, 0x00, 0x00,
            0x04, 0x00, 0x22, 0x00, 0x01, 0xff, 0x0f, 0x00, 0x07, 0xd0, 0x00, 0x00, 0x02, 0x00, 0x00 };

        (byte, byte, byte[]) ReadMessage()
        {
            var ms = new MemoryStream(); var hdr = new byte[8]; byte type = 0, firstStatus = 0; bool first = true;
            while (true)
            {
                if (!ReadExact(hdr, 8)) return (0, 0, null);
                int len = (hdr[2] << 8) | hdr[3];
                if (len < 8) throw new IOException("bad packet length");
                var body = new byte[len - 8];
                if (!ReadExact(body, body.Length)) return (0, 0, null);
                if (first) { type = hdr[0]; firstStatus = hdr[1]; first = false; }
                ms.Write(body);
                if ((hdr[1] & 0x01) != 0) return (type, firstStatus, ms.ToArray());
            }
        }

        bool ReadExact(byte[] b, int n)
        {
            int got = 0;
            while (got < n) { int r = net.Read(b, got, n - got); if (r <= 0) return false; got += r; }
            return true;
        }

        /// <summary>
        /// The LOGIN7 record is used only for its database name, and no credentials are checked, so
        /// every login succeeds. SQL Server rejects a failed login. An empty database name gives
        /// "cms" here instead of the login's default database.
        /// </summary>
        void Login(byte[] m, TokenWriter w)
        {
            int off = BitConverter.ToUInt16(m, 68), len = BitConverter.ToUInt16(m, 70);
            string db = len > 0 && off + len * 2 <= m.Length ? Encoding.Unicode.GetString(m, off, len * 2) : "";
            if (db.Length == 0) db = "cms";
            w.EnvChange(1, db, "master");
            w.EnvChange(7, TokenWriter.Collation, new byte[0]);
            var ack = new TokenWriter();
            ack.B(1); ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); ack.BVarchar("Microsoft SQL Server"); ack.Bytes(new byte[] { 0x0f, 0x00, 0x07, 0xd0 });
            w.B(0xAD); w.U16((int)ack.Buf.Length); w.Bytes(ack.Buf.ToArray());
            // The packet size is always reported as 8000, whatever size the client asked for in
            // its login.
            w.EnvChange(4, "8000", "4096");
            w.Done(0xFD, 0, 0, 0);
        }

        /// <summary>Runs work under the global lock; a failure becomes an ERROR token (class 16) and a final DONE/DONEPROC with the error bit.</summary>
        void Guard(TokenWriter w, string proc, bool isProc, Action work)
        {
            // Every batch, RPC and transaction request of every session runs one at a time under a
            // single lock. SQL Server runs sessions concurrently with row- and table-level
            // locking.
            try { lock (Db.Lock) work(); }
            catch (Exception e)
            {
                var de = e as DbError;
                if (de == null) Console.Error.WriteLine("internal error: " + e);
                Console.Error.WriteLine("SQL error: " + e.Message);
                w.Error(e.Message, de?.Number ?? 50000, proc);
                w.Done(isProc ? (byte)0xFE : (byte)0xFD, 0x02, isProc ? (ushort)0xE0 : (ushort)0, 0);
            }
        }

        static int DoneStatus(Result r, bool more) => (more ? 0x01 : 0) | (r.Count >= 0 ? 0x10 : 0);

        void Batch(byte[] m, TokenWriter w)
        {
            int hl = BitConverter.ToInt32(m, 0);
            string sql = Encoding.Unicode.GetString(m, hl, m.Length - hl);
            bool fmt = false, any = false;
            Db.ExecTsql(sql, null, (r, last) =>
            {
                if (r.IsQuery) w.ResultSet(r);
                w.Done(0xFD, DoneStatus(r, !last), r.CurCmd, r.Count);
                any = true;
            }, ref fmt);
            if (!any) w.Done(0xFD, 0, 0, 0);
        }

        void Transaction(byte[] m, TokenWriter w)
        {
            int hl = BitConverter.ToInt32(m, 0);
            int req = BitConverter.ToUInt16(m, hl);
            var desc = BitConverter.GetBytes(txnId);
            switch (req)
            {
                case 5:   // begin
                    Db.Begin(this);
                    txnId = System.Threading.Interlocked.Increment(ref nextTxn);
                    w.EnvChange(8, BitConverter.GetBytes(txnId), new byte[0]);
                    break;
                case 7:   // commit
                case 8:   // rollback
                    Db.End(this, req == 7);
                    w.EnvChange(req == 7 ? (byte)9 : (byte)10, new byte[0], desc);
                    break;
                // Only begin, commit and rollback are handled. Other transaction-manager requests,
                // such as save points or promotion, raise an error here, while SQL Server supports
                // them.
                default: throw new DbError("unsupported transaction manager request " + req);
            }
            w.Done(0xFD, 0, 0, 0);
        }

        // ---------------- RPC ----------------

        void Rpc(byte[] m, TokenWriter w)
        {
            int p = BitConverter.ToInt32(m, 0);
            int nameLen = BitConverter.ToUInt16(m, p); p += 2;
            string name;
            // Only procedure ID 10 (sp_executesql) is known. Any other ID becomes a name that
            // Procs will not find, whereas SQL Server also accepts its other special procedure
            // IDs, such as sp_prepexec and sp_execute.
            if (nameLen == 0xFFFF) { int id = BitConverter.ToUInt16(m, p); p += 2; name = id == 10 ? "sp_executesql" : "#" + id; }
            else { name = Encoding.Unicode.GetString(m, p, nameLen * 2); p += nameLen * 2; }
            p += 2;   // option flags
            name = Regex.Replace(name, @"^(\[?\w+\]?\.)*", "").Trim('[', ']');
            var ps = new List<Param>();
            Guard(w, name, true, () =>
            {
                while (p < m.Length && m[p] != 0x80 && m[p] != 0xFF) ps.Add(ReadParam(m, ref p));
                var outs = new Dictionary<string, object>();
                if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    if (ps.Count == 0 || !(ps[0].Value is string stmt)) throw new DbError("sp_executesql: missing statement");
                    var named = new Dictionary<string, Param>();
                    foreach (var x in ps.Skip(2)) named[x.Name] = x;
                    bool fmt = false;
                    Db.ExecTsql(stmt, named, (r, last) =>
                    {
                        if (r.IsQuery) w.ResultSet(r);
                        w.Done(0xFF, DoneStatus(r, true), r.CurCmd, r.Count);
                    }, ref fmt);
                }
                else if (!Procs.Call(name, ps, r => { w.ResultSet(r); w.Done(0xFF, 0x11, 0xC1, r.Rows.Count); }, outs))
                    throw new DbError("Could not find stored procedure '" + name + "'.", 2812);
                // The return status is always 0. SQL Server sends the value given by the
                // procedure's RETURN statement.
                w.B(0x79); w.I32(0);   // RETURNSTATUS 0
                for (int i = 0; i < ps.Count; i++)
                {
                    var x = ps[i];
                    if (!x.Out) continue;
                    object v = outs.TryGetValue(x.Name, out var o) ? o : x.Value;
                    var (t, scale) = OutType(x);
                    w.B(0xAC); w.U16(i); w.BVarchar(x.Sent); w.B(0x01); w.I32(0); w.U16(0x0001);
                    w.TypeInfo(t, scale); w.Value(t, scale, TokenWriter.Conv(t, scale, v));
                }
                w.Done(0xFE, 0, 0xE0, 0);
            });
        }

        static (CT, byte) OutType(Param x)
        {
            switch (x.Type)
            {
                case 0x26: return (x.MaxLen == 8 ? CT.Int8 : CT.Int4, 0);
                case 0x68: return (CT.Bit, 0);
                case 0x6D: return (CT.Float, 0);
                case 0x6F: case 0x28: case 0x2A: return (CT.DateTime, 0);
                case 0x6C: case 0x6A: case 0x6E: return (CT.Decimal, x.Scale);
                default: return (x.MaxLen == 0xFFFF ? CT.NVarMax : CT.NVar, 0);
            }
        }

        static Param ReadParam(byte[] m, ref int p)
        {
            var x = new Param();
            int nl = m[p++]; x.Sent = Encoding.Unicode.GetString(m, p, nl * 2); p += nl * 2;
            x.Name = x.Sent.Length > 0 && x.Sent[0] != '@' ? "@" + x.Sent.ToLowerInvariant() : x.Sent.ToLowerInvariant();
            x.Out = (m[p++] & 0x01) != 0;
            x.Type = m[p++];
            switch (x.Type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24:   // INTN BITN FLTN DATETIMEN MONEYN GUID
                {
                    x.MaxLen = m[p++];
                    int len = m[p++];
                    x.Value = len == 0 ? null : Fixed(x.Type, m, p, len);
                    p += len; break;
                }
                case 0x6C: case 0x6A:   // NUMERICN / DECIMALN
                {
                    x.MaxLen = m[p++]; p++; x.Scale = m[p++];
                    int len = m[p++];
                    if (len > 0)
                    {
                        var mag = new byte[len]; Array.Copy(m, p + 1, mag, 0, len - 1);
                        decimal v = (decimal)new BigInteger(mag);
                        for (int i = 0; i < x.Scale; i++) v /= 10;
                        x.Value = m[p] == 1 ? v : -v;
                    }
                    p += len; break;
                }
                case 0x28:   // DATEN
                {
                    int len = m[p++];
                    if (len > 0) x.Value = DateTime.MinValue.AddDays(m[p] | m[p + 1] << 8 | m[p + 2] << 16);
                    p += len; break;
                }
                case 0x29: case 0x2A: case 0x2B:   // TIMEN DATETIME2N DATETIMEOFFSETN (scale)
                {
                    byte scale = m[p++]; int len = m[p++];
                    if (len > 0)
                    {
                        int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5; long tv = 0;
                        for (int i = tl - 1; i >= 0; i--) tv = tv << 8 | m[p + i];
                        for (int i = scale; i < 7; i++) tv *= 10;
                        var t = new TimeSpan(tv);
                        if (x.Type == 0x29) x.Value = t.ToString();
                        else x.Value = DateTime.MinValue.AddDays(m[p + tl] | m[p + tl + 1] << 8 | m[p + tl + 2] << 16).Add(t);
                    }
                    p += len; break;
                }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:   // (N)VARCHAR (N)CHAR VARBINARY BINARY
                {
                    x.MaxLen = BitConverter.ToUInt16(m, p); p += 2;
                    if (x.Type != 0xA5 && x.Type != 0xAD) p += 5;   // collation
                    byte[] data;
                    if (x.MaxLen == 0xFFFF)   // PLP
                    {
                        long total = BitConverter.ToInt64(m, p); p += 8;
                        if (total == -1) data = null;
                        else
                        {
                            var ms = new MemoryStream();
                            for (int cl; (cl = BitConverter.ToInt32(m, p)) != 0; p += 4 + cl) ms.Write(m, p + 4, cl);
                            p += 4; data = ms.ToArray();
                        }
                    }
                    else
                    {
                        int len = BitConverter.ToUInt16(m, p); p += 2;
                        data = len == 0xFFFF ? null : m.Skip(p).Take(len).ToArray();
                        if (data != null) p += len;
                    }
                    x.Value = data == null ? null : Decode(x.Type, data);
                    break;
                }
                case 0x63: case 0x23: case 0x22:   // NTEXT TEXT IMAGE
                {
                    x.MaxLen = BitConverter.ToInt32(m, p); p += 4;
                    if (x.Type != 0x22) p += 5;
                    int len = BitConverter.ToInt32(m, p); p += 4;
                    if (len >= 0) { x.Value = Decode(x.Type, m.Skip(p).Take(len).ToArray()); p += len; }
                    break;
                }
                default: throw new DbError("unsupported parameter type 0x" + x.Type.ToString("X2") + " for " + x.Name);
            }
            return x;
        }

        static object Decode(byte type, byte[] d) =>
            type == 0xE7 || type == 0xEF || type == 0x63 ? Encoding.Unicode.GetString(d)
            : type == 0xA7 || type == 0xAF || type == 0x23 ? TokenWriter.Ansi.GetString(d)
            : (object)d;

        static object Fixed(byte type, byte[] m, int p, int len)
        {
            switch (type)
            {
                case 0x26: return len == 1 ? m[p] : len == 2 ? BitConverter.ToInt16(m, p) : len == 4 ? (long)BitConverter.ToInt32(m, p) : BitConverter.ToInt64(m, p);
                case 0x68: return m[p] != 0 ? 1L : 0L;
                case 0x6D: return len == 4 ? (double)BitConverter.ToSingle(m, p) : BitConverter.ToDouble(m, p);
                case 0x6E:
                    return len == 4 ? BitConverter.ToInt32(m, p) / 10000m
                        : ((long)BitConverter.ToInt32(m, p) << 32 | BitConverter.ToUInt32(m, p + 4)) / 10000m;
                case 0x6F:
                    if (len == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(m, p)).AddMinutes(BitConverter.ToUInt16(m, p + 2));
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, p)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(m, p + 4) / 0.3));
                default: return new Guid(m.Skip(p).Take(16).ToArray()).ToString();
            }
        }
    }
}
