// Plain stand-in for SQL Server, for running the CMS on this machine: the CMS's stored procedures, written in C#.
// ObneLinCMS.sql defines them in T-SQL for a real SQL Server; the stand-in skips those batches and answers the calls here.
// Called under Db.Lock. Every SQL fragment passed in (where clauses, order clauses, whole selects) goes through the T-SQL rewriting.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SqlServerStandIn
{
    static class Procs
    {
        static readonly Dictionary<string, long> counters = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Runs a procedure; emit gets its result sets, outs its OUTPUT values (by lower-case @name). False when unknown.</summary>
        public static bool Call(string name, List<Param> ps, Action<Result> emit, Dictionary<string, object> outs)
        {
            var a = new Dictionary<string, object>();
            foreach (var p in ps) if (p.Name.Length > 0) a[p.Name] = p.Value;
            string S(string n) => a.TryGetValue(n, out var v) && v != null ? Convert.ToString(v, CultureInfo.InvariantCulture) : "";
            long N(string n) => a.TryGetValue(n, out var v) && v != null ? (v is bool b ? (b ? 1 : 0) : Convert.ToInt64(Sql.NormNum(v), CultureInfo.InvariantCulture)) : 0;

            switch (name.ToLowerInvariant())
            {
                case "getrecordfrompage":
                {
                    string fields = S("@fldname").Trim().Length > 0 ? S("@fldname") : "*", where = S("@strwhere").Trim(), order = S("@orderfldname").Trim();
                    string from = S("@tblname") + (where.Length > 0 ? " where " + where : "");
                    string sql = "select " + fields + " from " + from + (order.Length > 0 ? " order by " + order + (N("@ordertype") != 0 ? " desc" : " asc") : "");
                    emit(Page(Db.Rewrite1(sql), N("@pagesize"), N("@pageindex")));
                    if (N("@iscount") != 0) emit(Db.Run(Db.Rewrite1("select count(*) from " + from), null));
                    return true;
                }
                case "p_page":
                {
                    string fields = S("@allfields").Trim().Length > 0 ? S("@allfields") : "*", tw = S("@tablesandwhere");
                    long size = N("@pagesize");
                    emit(Page(Db.Rewrite1("select " + fields + " from " + tw + " " + S("@orderfields")), size, N("@pageindex")));
                    long count = Convert.ToInt64(Db.Run(Db.Rewrite1("select count(*) from " + tw), null).Rows[0][0]);
                    outs["@recordcount"] = count;
                    outs["@pagecount"] = size > 0 ? (count + size - 1) / size : 0;
                    return true;
                }
                case "up_divpagebysql":
                {
                    // like the sp_cursoropen original: [0] an empty set, [1] the page (@nPageCount is the current page index)
                    emit(new Result { IsQuery = true, Names = { "" }, Decls = { "INT" }, CurCmd = 0xC1, Count = 0 });
                    string sql = Db.Rewrite1(S("@strsql"));
                    long count = Convert.ToInt64(Db.Run("select count(*) from (" + sql + ")", null).Rows[0][0]);
                    emit(Page(sql, N("@npagesize"), N("@npagecount")));
                    outs["@recordcount"] = count;
                    return true;
                }
                case "p_nextbh_order":
                case "p_nextbh":
                {
                    // Name + yyyyMMdd + 4-digit daily sequence; kept in memory (seeded from T_Order) so it never needs the write lock
                    var date = a.TryGetValue("@date", out var dv) && dv is DateTime d ? d : DateTime.Today;
                    string prefix = S("@name").Trim() + date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                    if (!counters.TryGetValue(prefix, out long seq)) seq = Seed(prefix);
                    counters[prefix] = ++seq;
                    string bh = prefix + seq.ToString("D4", CultureInfo.InvariantCulture);
                    emit(new Result { IsQuery = true, Names = { "" }, Decls = { "NVARCHAR(20)" }, Rows = { new object[] { bh } }, CurCmd = 0xC1, Count = 1 });
                    outs["@bh"] = bh;
                    return true;
                }
            }
            return false;
        }

        static long Seed(string prefix)
        {
            try
            {
                var r = Db.Run("SELECT max(OrderId) FROM T_Order WHERE OrderId LIKE @p",
                    new Dictionary<string, Param> { ["@p"] = new Param { Name = "@p", Value = prefix + "%" } });
                string max = r.Rows[0][0] as string;
                return max != null && long.TryParse(max.Substring(Math.Min(prefix.Length, max.Length)), out long n) ? n : 0;
            }
            catch (DbError) { return 0; }   // no T_Order table
        }

        /// <summary>One page of a rewritten select: rows ((index-1)*size, index*size].</summary>
        static Result Page(string sql, long size, long index)
        {
            if (size <= 0) return Db.Run(sql, null);
            string lim = " LIMIT " + size + " OFFSET " + (Math.Max(1, index) - 1) * size;
            int depth = 0; bool hasLimit = false;
            foreach (var t in Sql.Tokenize(sql))
            {
                if (t.Is("(")) depth++; else if (t.Is(")")) depth--;
                else if (depth == 0 && t.Is("LIMIT")) hasLimit = true;
            }
            return Db.Run(hasLimit ? "SELECT * FROM (" + sql + ")" + lim : sql + lim, null);
        }
    }
}
