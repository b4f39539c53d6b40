// Plain stand-in for SQL Server, for running the CMS on this machine: the one shared SQLite connection.
// Every request runs under Db.Lock, so a batch (insert + select last_insert_rowid()) is atomic.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn
{
    class Param
    {
        public string Name = "";      // lower case, with '@'
        public string Sent = "";      // the name as the client sent it (RETURNVALUE must echo it)
        public byte Type;             // TDS type byte as received
        public int MaxLen;            // for string types (0xFFFF = max)
        public byte Scale;            // for decimal types
        public bool Out;              // by-ref (OUTPUT / InputOutput)
        public object Value;          // long, bool, double, decimal, string, DateTime, byte[], Guid or null
        public bool IsString => Type == 0xE7 || Type == 0xEF || Type == 0xA7 || Type == 0xAF || Type == 0x63 || Type == 0x23;
    }

    class Result
    {
        public List<string> Names = new List<string>(), Decls = new List<string>();
        public List<object[]> Rows = new List<object[]>();
        public bool IsQuery;          // has columns (COLMETADATA + ROWs)
        public long Count = -1;       // rows affected (DML) or rows returned (SELECT)
        public ushort CurCmd;         // 0xC1 select, 0xC3 insert, 0xC4 delete, 0xC5 update
    }

    class DbError : Exception
    {
        public int Number;
        public DbError(string msg, int number = 50000) : base(msg) { Number = number; }
    }

    static class Db
    {
        public static readonly object Lock = new object();
        public static SqliteConnection Conn;
        static sqlite3 H => Conn.Handle;
        static readonly Dictionary<string, List<(string Name, string Type)>> schema = new Dictionary<string, List<(string, string)>>(StringComparer.OrdinalIgnoreCase);

        public static void Open(string path, string schemaPath)
        {
            bool fresh = !File.Exists(path);
            if (fresh && schemaPath != null && !File.Exists(schemaPath)) throw new Exception("schema script " + schemaPath + " not found");
            Conn = new SqliteConnection("Data Source=" + path + ";Default Timeout=30");
            Conn.Open();
            Exec("PRAGMA busy_timeout=5000");
            RegisterFunctions();
            if (fresh)
            {
                try
                {
                    if (schemaPath != null) RunScript(File.ReadAllText(schemaPath));
                    else Console.Error.WriteLine("warning: no --schema given; starting with an empty database");
                }
                catch (Exception e)
                {
                    Conn.Close(); SqliteConnection.ClearAllPools();
                    try { File.Delete(path); } catch { }
                    throw new Exception("schema script failed, database not created: " + e.Message, e);
                }
            }
            // system catalog for the admin's search-and-replace page (sysobjects / syscolumns / object_id / OBJECTPROPERTY)
            Exec("CREATE VIEW IF NOT EXISTS sysobjects AS SELECT name COLLATE NOCASE AS name, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS xtype, rowid AS id " +
                 "FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%' AND name NOT IN ('sysobjects','syscolumns')");
            Exec("CREATE VIEW IF NOT EXISTS syscolumns AS SELECT m.rowid AS id, p.name COLLATE NOCASE AS name, p.cid + 1 AS colid " +
                 "FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table','view')");
        }

        /// <summary>Runs a T-SQL script whose batches are separated by lines holding only GO, in one transaction.</summary>
        public static void RunScript(string script)
        {
            Exec("BEGIN");
            try
            {
                bool fmt = false;
                foreach (var batch in Regex.Split(script, @"^\s*GO\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    // procedure bodies are not run: Procs answers their calls
                    if (!Regex.IsMatch(batch, @"^(\s|--[^\n]*\n)*CREATE\s+PROC", RegexOptions.IgnoreCase))
                        ExecTsql(batch, new Dictionary<string, Param>(), (r, last) => { }, ref fmt);
                Exec("COMMIT");
            }
            catch { Exec("ROLLBACK"); throw; }
        }

        public static void Exec(string sql) => Run(sql, null);

        static void RegisterFunctions()
        {
            Conn.CreateFunction<object, object>("tsql_dt", v => v is string s ? Sql.NormDate(s) : v, true);
            Conn.CreateFunction<object, object>("tsql_num", v => Sql.NormNum(v), true);
            Conn.CreateFunction<object, object>("year", v => DatePart(v, d => d.Year), true);
            Conn.CreateFunction<object, object>("month", v => DatePart(v, d => d.Month), true);
            Conn.CreateFunction<object, object>("day", v => DatePart(v, d => d.Day), true);
            Conn.CreateFunction<string, string, long>("charindex", (a, b) => CharIndex(a, b, 1), true);
            Conn.CreateFunction<string, string, long, long>("charindex", (a, b, s) => CharIndex(a, b, s), true);
            // In this stub a negative length gives an empty string, whereas SQL Server's LEFT and
            // RIGHT raise an error for a negative length.
            Conn.CreateFunction<string, long, string>("tsql_left", (s, n) => s == null ? null : s.Substring(0, (int)Math.Clamp(n, 0, s.Length)), true);
            Conn.CreateFunction<string, long, string>("tsql_right", (s, n) => s == null ? null : s.Substring(s.Length - (int)Math.Clamp(n, 0, s.Length)), true);
            // NEWID gives an upper-case text GUID here, not a uniqueidentifier value as in SQL
            // Server.
            Conn.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant());
            // OBJECTPROPERTY gives 0 in this stub whatever the object and property, unlike SQL
            // Server, which returns the property's real value, such as 1 for IsUserTable on a user
            // table.
            Conn.CreateFunction<object, object, long>("objectproperty", (id, p) => 0L, true);
        }

        static object DatePart(object v, Func<DateTime, int> f) => v is string s && Sql.TryParseDate(s, out var d) ? (object)(long)f(d) : null;
        static long CharIndex(string needle, string hay, long start) =>
            needle == null || hay == null ? 0 : hay.IndexOf(needle, (int)Math.Clamp(start - 1, 0, hay.Length), StringComparison.OrdinalIgnoreCase) + 1;

        /// <summary>Declared columns of a table or view (null when there is no such object); cached until a CREATE/DROP/ALTER.</summary>
        public static List<(string Name, string Type)> Columns(string table)
        {
            if (schema.TryGetValue(table, out var cols)) return cols;
            var r = Run("SELECT name, type FROM pragma_table_info(@t)", new Dictionary<string, Param> { ["@t"] = new Param { Name = "@t", Value = table } });
            cols = r.Rows.Count == 0 ? null : r.Rows.Select(x => ((string)x[0], x[1] as string ?? "")).ToList();
            schema[table] = cols;
            return cols;
        }

        static Sql.Ctx Ctx(Dictionary<string, Param> ps) => new Sql.Ctx
        {
            Columns = Columns,
            IsStringParam = p => ps != null && ps.TryGetValue(p, out var x) && x.IsString
        };

        /// <summary>Rewrites one T-SQL statement (a proc fragment) to SQLite text.</summary>
        public static string Rewrite1(string tsql, Dictionary<string, Param> ps = null)
        {
            var st = Sql.Split(Sql.Tokenize(tsql)).Where(x => !Sql.IsIgnoredSet(x)).ToList();
            if (st.Count != 1) throw new DbError("expected one statement: " + tsql);
            return Sql.Rewrite(st[0], Ctx(ps));
        }

        /// <summary>Runs a T-SQL batch: each statement is rewritten and run in order; sink gets each result (and whether it is the last).</summary>
        public static void ExecTsql(string tsql, Dictionary<string, Param> ps, Action<Result, bool> sink, ref bool fmtOnly)
        {
            var all = Sql.Split(Sql.Tokenize(tsql));
            int last = all.FindLastIndex(s => !Sql.IsIgnoredSet(s));
            for (int i = 0; i < all.Count; i++)
            {
                var st = all[i];
                if (Sql.IsIgnoredSet(st))
                {
                    if (st.Count > 2 && st[1].Is("FMTONLY")) fmtOnly = st[2].Is("ON");
                    continue;
                }
                string sql = Sql.Rewrite(st, Ctx(ps));
                if (fmtOnly && !st[0].Is("SELECT")) { sink(new Result(), i == last); continue; }
                Result r;
                try { r = Run(sql, ps); }
                catch (DbError) { Console.Error.WriteLine("failed T-SQL: " + Sql.Join(st)); throw; }
                if (fmtOnly) r.Rows.Clear();
                sink(r, i == last);
            }
        }

        /// <summary>Runs one SQLite statement with its parameters; rows are buffered.</summary>
        public static Result Run(string sql, Dictionary<string, Param> ps)
        {
            int rc = raw.sqlite3_prepare_v2(H, sql, out sqlite3_stmt stmt, out string tail);
            if (rc != raw.SQLITE_OK) throw Fail(sql);
            try
            {
                if (stmt == null) return new Result();   // empty statement
                for (int i = 1; i <= raw.sqlite3_bind_parameter_count(stmt); i++)
                {
                    string name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string() ?? "";
                    if (ps == null || !ps.TryGetValue(name.ToLowerInvariant(), out var p))
                        throw new DbError("Must declare the scalar variable \"" + name + "\". [SQL: " + sql + "]", 137);
                    Bind(stmt, i, p.Value);
                }
                var res = new Result();
                int n = raw.sqlite3_column_count(stmt);
                res.IsQuery = n > 0;
                for (int i = 0; i < n; i++)
                {
                    res.Names.Add(raw.sqlite3_column_name(stmt, i).utf8_to_string() ?? "");
                    res.Decls.Add(raw.sqlite3_column_decltype(stmt, i).utf8_to_string());
                }
                while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
                {
                    if (n == 0) continue;
                    var row = new object[n];
                    for (int i = 0; i < n; i++)
                    {
                        switch (raw.sqlite3_column_type(stmt, i))
                        {
                            case raw.SQLITE_INTEGER: row[i] = raw.sqlite3_column_int64(stmt, i); break;
                            case raw.SQLITE_FLOAT: row[i] = raw.sqlite3_column_double(stmt, i); break;
                            case raw.SQLITE_TEXT: row[i] = raw.sqlite3_column_text(stmt, i).utf8_to_string(); break;
                            case raw.SQLITE_BLOB: row[i] = raw.sqlite3_column_blob(stmt, i).ToArray(); break;
                        }
                    }
                    res.Rows.Add(row);
                }
                if (rc != raw.SQLITE_DONE) throw Fail(sql);
                string first = Regex.Match(sql, @"^\s*\(?\s*(\w+)").Groups[1].Value.ToUpperInvariant();
                switch (first)
                {
                    case "INSERT": case "REPLACE": res.CurCmd = 0xC3; res.Count = raw.sqlite3_changes(H); break;
                    case "DELETE": res.CurCmd = 0xC4; res.Count = raw.sqlite3_changes(H); break;
                    case "UPDATE": res.CurCmd = 0xC5; res.Count = raw.sqlite3_changes(H); break;
                    case "CREATE": case "DROP": case "ALTER": schema.Clear(); break;
                }
                if (res.IsQuery) { res.CurCmd = 0xC1; res.Count = res.Rows.Count; }
                return res;
            }
            finally { if (stmt != null) raw.sqlite3_finalize(stmt); }
        }

        static DbError Fail(string sql) => new DbError(raw.sqlite3_errmsg(H).utf8_to_string() + " [SQL: " + sql + "]");

        static void Bind(sqlite3_stmt s, int i, object v)
        {
            switch (v)
            {
                case null: raw.sqlite3_bind_null(s, i); break;
                case long l: raw.sqlite3_bind_int64(s, i, l); break;
                case bool b: raw.sqlite3_bind_int64(s, i, b ? 1 : 0); break;
                case double d: raw.sqlite3_bind_double(s, i, d); break;
                // Decimal parameters are stored as double here, so digits beyond double precision
                // are lost, unlike SQL Server's exact decimal type.
                case decimal m: raw.sqlite3_bind_double(s, i, (double)m); break;
                case DateTime t: raw.sqlite3_bind_text(s, i, Sql.IsoDate(t)); break;
                case byte[] a: raw.sqlite3_bind_blob(s, i, a); break;
                default: raw.sqlite3_bind_text(s, i, Convert.ToString(v, CultureInfo.InvariantCulture)); break;
            }
        }

        // ---------------- transactions (one at a time; other sessions' requests run inside it) ----------------
        public static object TxOwner;

        public static void Begin(object owner)
        {
            var until = DateTime.UtcNow.AddSeconds(25);
            // Only one transaction can be open across all sessions here. Other sessions wait up to
            // 25 seconds and then fail with 1222, whereas SQL Server lets separate sessions each
            // hold an open transaction at the same time.
            while (TxOwner != null && TxOwner != owner)
            {
                var left = until - DateTime.UtcNow;
                if (left <= TimeSpan.Zero) throw new DbError("timed out waiting for another session's transaction", 1222);
                Monitor.Wait(Lock, left);
            }
            // A second BEGIN on the same session fails here, while SQL Server accepts a nested
            // BEGIN TRANSACTION and raises @@TRANCOUNT.
            if (TxOwner == owner) throw new DbError("a transaction is already open on this connection", 3902);
            Exec("BEGIN");
            TxOwner = owner;
        }

        public static void End(object owner, bool commit)
        {
            if (TxOwner != owner) throw new DbError(commit ? "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION."
                                                           : "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.", commit ? 3902 : 3903);
            TxOwner = null; Monitor.PulseAll(Lock);
            try { Exec(commit ? "COMMIT" : "ROLLBACK"); }
            catch { if (raw.sqlite3_get_autocommit(H) == 0) Exec("ROLLBACK"); throw; }
        }

        /// <summary>Rolls back the owner's open transaction (connection reset or socket closed).</summary>
        public static void Abandon(object owner)
        {
            if (TxOwner != owner) return;
            try { End(owner, false); } catch (Exception e) { Console.Error.WriteLine("rollback failed: " + e.Message); }
        }
    }
}
