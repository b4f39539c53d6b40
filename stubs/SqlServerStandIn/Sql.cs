// Plain stand-in for SQL Server, for running the CMS on this machine: T-SQL -> SQLite rewriting.
// Works on tokens, so text inside '...' literals, [names], "names" and @params is never touched by a rule.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    enum K { Word, Str, Num, Param, Op }

    class Tok
    {
        public K Kind; public string Text; public bool Sp;   // Sp: whitespace before it
        public Tok(K k, string t, bool sp) { Kind = k; Text = t; Sp = sp; }
        public bool Is(string w) => (Kind == K.Word || Kind == K.Op) && string.Equals(Text, w, StringComparison.OrdinalIgnoreCase);
        public string Name => Kind == K.Word && Text.Length > 1 && (Text[0] == '[' || Text[0] == '"') ? Text.Substring(1, Text.Length - 2) : Text;
        public override string ToString() => Text;
    }

    enum ColKind { None, Int, Dec, Date, Text }

    static class Sql
    {
        // ---------------- tokenizer ----------------
        public static List<Tok> Tokenize(string s)
        {
            var r = new List<Tok>(); int i = 0, n = s.Length; bool sp = false;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { sp = true; i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; sp = true; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; sp = true; continue; }
                int st = i; K k;
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { st = ++i; c = '\''; }
                if (c == '\'')
                {
                    i++;
                    while (i < n) { if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') i += 2; else break; } else i++; }
                    i = Math.Min(i + 1, n); k = K.Str;
                }
                else if (c == '[') { int e = s.IndexOf(']', i); i = e < 0 ? n : e + 1; k = K.Word; }
                else if (c == '"') { int e = s.IndexOf('"', i + 1); i = e < 0 ? n : e + 1; k = K.Word; }
                else if (c == '@') { i++; while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++; k = K.Param; }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '-' || s[i + 1] == '+') && i + 2 < n && char.IsDigit(s[i + 2]))))
                    { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                    k = K.Num;
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                { while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++; k = K.Word; }
                else
                {
                    string two = i + 1 < n ? s.Substring(i, 2) : "";
                    i += (two == "<>" || two == "!=" || two == ">=" || two == "<=" || two == "||" || two == "!<" || two == "!>") ? 2 : 1; k = K.Op;
                }
                r.Add(new Tok(k, s.Substring(st, i - st), sp)); sp = false;
            }
            return r;
        }

        public static string Join(IEnumerable<Tok> toks)
        {
            var sb = new StringBuilder();
            foreach (var t in toks) { if (sb.Length > 0 && t.Sp) sb.Append(' '); sb.Append(t.Text); }
            return sb.ToString();
        }

        public static string Quote(string v) => "'" + v.Replace("'", "''") + "'";
        public static string Unquote(string lit) => lit.Substring(1, Math.Max(0, lit.Length - 2)).Replace("''", "'");

        static readonly HashSet<string> SetOptions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "FMTONLY", "NO_BROWSETABLE", "NOCOUNT", "IDENTITY_INSERT", "QUOTED_IDENTIFIER", "ARITHABORT", "CONCAT_NULL_YIELDS_NULL",
            "TEXTSIZE", "XACT_ABORT", "LOCK_TIMEOUT", "DATEFORMAT", "LANGUAGE", "TRANSACTION", "NUMERIC_ROUNDABORT", "DATEFIRST",
            "IMPLICIT_TRANSACTIONS", "CURSOR_CLOSE_ON_COMMIT", "STATISTICS", "ROWCOUNT", "DEADLOCK_PRIORITY" };

        static bool IsSetStart(List<Tok> t, int i) =>
            t[i].Is("SET") && i + 1 < t.Count && (SetOptions.Contains(t[i + 1].Text) || t[i + 1].Text.StartsWith("ANSI_", StringComparison.OrdinalIgnoreCase));

        // ---------------- statement splitting ----------------
        // Splits at top-level ';', before a top-level SET option, before INSERT/UPDATE/DELETE that start a new statement, and
        // before a top-level SELECT following a complete INSERT ... VALUES (...) or an UPDATE/DELETE (T-SQL needs no separator).
        public static List<List<Tok>> Split(List<Tok> toks)
        {
            var res = new List<List<Tok>>(); var cur = new List<Tok>(); int depth = 0;
            void Flush() { if (cur.Count > 0) res.Add(cur); cur = new List<Tok>(); }
            for (int i = 0; i < toks.Count; i++)
            {
                var t = toks[i];
                if (t.Is("(")) depth++;
                else if (t.Is(")")) depth--;
                if (depth == 0 && t.Is(";")) { Flush(); continue; }
                if (depth == 0 && cur.Count > 0 && StartsNew(cur, toks, i)) Flush();
                cur.Add(t);
            }
            Flush();
            return res;
        }

        /// <summary>
        /// Statements that begin with other keywords, such as DECLARE or EXEC, are not split from
        /// what comes before them, unlike in T-SQL.
        /// </summary>
        static bool StartsNew(List<Tok> cur, List<Tok> toks, int i)
        {
            var t = toks[i]; var prev = cur[cur.Count - 1];
            bool dml = t.Is("INSERT") || t.Is("UPDATE") || t.Is("DELETE");
            if (cur[0].Is("CREATE"))   // inside CREATE TABLE / VIEW only a new top-level statement keyword ends it
                return !prev.Is("(") && (dml || IsSetStart(toks, i) || t.Is("CREATE") || t.Is("DROP") || t.Is("ALTER"));
            if (IsSetStart(toks, i)) return !cur[0].Is("UPDATE") || cur.Skip(1).Any(x => x.Is("SET"));
            if (IsSetStart(cur, 0)) return dml || t.Is("SELECT") || t.Is("CREATE") || t.Is("DROP") || t.Is("ALTER");
            if (dml) return !prev.Is("(");
            if (!t.Is("SELECT") || prev.Is("(") || prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT")) return false;
            if (cur[0].Is("UPDATE") || cur[0].Is("DELETE") || cur[0].Is("SELECT")) return true;
            return cur[0].Is("INSERT") && prev.Is(")") && cur.Any(x => x.Is("VALUES"));
        }

        /// <summary>
        /// Every statement that starts with SET is skipped, so options such as NOCOUNT, ROWCOUNT or
        /// DATEFORMAT have no effect here. Db.ExecTsql reads only FMTONLY from them.
        /// </summary>
        public static bool IsIgnoredSet(List<Tok> st) => st.Count > 0 && st[0].Is("SET");

        // ---------------- dates ----------------
        static readonly string[] DateFormats = {
            "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss",
            "yyyy-M-d H:mm:ss.FFF", "yyyy-M-d H:mm:ss", "yyyy-M-d H:mm", "yyyy-M-d", "yyyyMMdd", "yyyyMMdd HH:mm:ss",
            "yyyy/M/d H:mm:ss.FFF", "yyyy/M/d H:mm:ss", "yyyy/M/d H:mm", "yyyy/M/d", "yyyy/M/d tt h:mm:ss", "yyyy.M.d H:mm:ss", "yyyy.M.d",
            "M/d/yyyy h:mm:ss tt", "M/d/yyyy h:mm tt", "M/d/yyyy H:mm:ss.FFF", "M/d/yyyy H:mm:ss", "M/d/yyyy H:mm", "M/d/yyyy",
            "d.M.yyyy H:mm:ss", "d.M.yyyy" };
        static readonly CultureInfo Zh = TryCulture("zh-CN");
        static CultureInfo TryCulture(string n) { try { return CultureInfo.GetCultureInfo(n); } catch { return CultureInfo.InvariantCulture; } }

        public static bool TryParseDate(string s, out DateTime d)
        {
            s = s.Trim();
            // Dates are parsed from a fixed list of formats, then by invariant and zh-CN parsing.
            // SET DATEFORMAT and LANGUAGE play no part, since they are skipped.
            if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return true;
            if (DateTime.TryParseExact(s, DateFormats, Zh, DateTimeStyles.AllowWhiteSpaces, out d)) return true;   // 上午/下午
            return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)
                || DateTime.TryParse(s, Zh, DateTimeStyles.AllowWhiteSpaces, out d);
        }

        public static string IsoDate(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);

        /// <summary>Value written to / compared with a DATETIME column: '' -> 1900-01-01 like SQL Server; unparsable text stays.</summary>
        public static string NormDate(string s) =>
            s.Trim().Length == 0 ? "1900-01-01 00:00:00.000" : TryParseDate(s, out var d) ? IsoDate(d) : s;

        /// <summary>Value written to / compared with a numeric column: '' -> 0, True/False -> 1/0, numeric text -> number.</summary>
        public static object NormNum(object v)
        {
            if (v is string s)
            {
                s = s.Trim();
                if (s.Length == 0 || s.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L;
                if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
                if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) return l;
                if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double f)) return f;
            }
            return v;
        }

        public static ColKind KindOf(string decl)
        {
            if (string.IsNullOrEmpty(decl)) return ColKind.None;
            string b = decl.Split('(')[0].Trim().ToUpperInvariant();
            switch (b)
            {
                case "INT": case "INTEGER": case "BIGINT": case "SMALLINT": case "TINYINT": case "BIT": return ColKind.Int;
                case "DECIMAL": case "NUMERIC": case "MONEY": case "SMALLMONEY": case "FLOAT": case "REAL": case "DOUBLE": return ColKind.Dec;
                case "DATETIME": case "DATE": case "SMALLDATETIME": case "DATETIME2": return ColKind.Date;
                default: return b.Contains("CHAR") || b.Contains("TEXT") ? ColKind.Text : ColKind.None;
            }
        }

        // ---------------- the rewriter ----------------
        public class Ctx
        {
            public Func<string, List<(string Name, string Type)>> Columns;   // table -> declared columns (null if unknown)
            public Func<string, bool> IsStringParam = p => false;               // param name (lower case, with @) -> sent as a string type
        }

        static readonly HashSet<string> NotAlias = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "WHERE", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER", "CROSS", "FULL", "ON", "ORDER", "GROUP", "SET", "VALUES", "LIMIT", "UNION",
            "HAVING", "SELECT", "AS", "WITH", "DEFAULT", "OUTPUT", "EXCEPT", "INTERSECT", "USING", "NATURAL" };

        public static string Rewrite(List<Tok> input, Ctx ctx)
        {
            var t = new List<Tok>(input);
            if (t.Count >= 3 && t[0].Is("CREATE") && t[1].Is("TABLE")) return CreateTable(t);
            t.RemoveAll(x => x.Is("CLUSTERED") || x.Is("NONCLUSTERED"));
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i]; bool call = i + 1 < t.Count && t[i + 1].Is("(");
                if (x.Kind == K.Word && x.Name.Equals("dbo", StringComparison.OrdinalIgnoreCase) && i + 1 < t.Count && t[i + 1].Is("."))
                { t.RemoveRange(i, 2); if (i < t.Count) t[i] = new Tok(t[i].Kind, t[i].Text, x.Sp); i--; continue; }
                // @@IDENTITY becomes last_insert_rowid() of the one shared connection, so it
                // reports the last insert of any session. SCOPE_IDENTITY below maps to the same
                // value, unlike SQL Server's per-session and per-scope values.
                if (x.Kind == K.Param && (x.Text.Equals("@@identity", StringComparison.OrdinalIgnoreCase)))
                { t[i] = new Tok(K.Word, "last_insert_rowid()", x.Sp); continue; }
                // changes() counts only the rows changed by the latest INSERT, UPDATE or DELETE.
                // After a SELECT it does not give the rows returned, as SQL Server's @@ROWCOUNT
                // does.
                if (x.Kind == K.Param && (x.Text.Equals("@@rowcount", StringComparison.OrdinalIgnoreCase)))
                { t[i] = new Tok(K.Word, "changes()", x.Sp); continue; }
                if (x.Kind == K.Param) { t[i] = new Tok(K.Param, x.Text.ToLowerInvariant(), x.Sp); continue; }
                if (x.Kind != K.Word || !call) continue;
                string f = x.Text.ToLowerInvariant();
                if (f == "isnull") t[i] = new Tok(K.Word, "ifnull", x.Sp);
                else if (f == "len") t[i] = new Tok(K.Word, "length", x.Sp);
                else if (f == "left" || f == "right") t[i] = new Tok(K.Word, "tsql_" + f, x.Sp);
                else if ((f == "getdate" || f == "scope_identity" || f == "sysdatetime") && i + 2 < t.Count && t[i + 2].Is(")"))
                {
                    string rep = f == "scope_identity" ? "last_insert_rowid()" : "(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))";
                    t.RemoveRange(i, 3); t.Insert(i, new Tok(K.Word, rep, x.Sp));
                }
                else if (f == "object_id" && i + 3 < t.Count && t[i + 2].Kind == K.Str && t[i + 3].Is(")"))
                {
                    string nm = Unquote(t[i + 2].Text); int dot = nm.LastIndexOf('.'); if (dot >= 0) nm = nm.Substring(dot + 1);
                    nm = nm.Trim('[', ']');
                    t.RemoveRange(i, 4);
                    // Any schema prefix is dropped and the name is matched case-insensitively. The
                    // id is the sqlite_master rowid, so it differs from SQL Server's object ids.
                    t.Insert(i, new Tok(K.Word, "(select rowid from sqlite_master where type in ('table','view') and name=" + Quote(nm) + " collate nocase)", x.Sp));
                }
            }
            // delete T where ... -> delete from T where ...
            if (t.Count > 1 && t[0].Is("DELETE") && !t[1].Is("FROM")) t.Insert(1, new Tok(K.Word, "FROM", true));
            TopToLimit(t);
            var tables = Tables(t);
            Coerce(t, tables, ctx);
            Concat(t, tables, ctx);
            return Join(t);
        }

        // select [distinct] top N ... -> select [distinct] ... LIMIT N (at the end of that select, before its closing paren)
        static void TopToLimit(List<Tok> t)
        {
            for (int s = t.Count - 1; s >= 0; s--)
            {
                if (!t[s].Is("SELECT")) continue;
                int i = s + 1;
                if (i < t.Count && (t[i].Is("DISTINCT") || t[i].Is("ALL"))) i++;
                if (i >= t.Count || !t[i].Is("TOP")) continue;
                int j = i + 1; string lim;
                if (j < t.Count && t[j].Is("("))
                {
                    int d = 0, e = j;
                    for (; e < t.Count; e++) { if (t[e].Is("(")) d++; else if (t[e].Is(")") && --d == 0) break; }
                    var inner = t.GetRange(j + 1, Math.Max(0, e - j - 1));
                    lim = inner.Count == 1 && inner[0].Kind == K.Num ? inner[0].Text : "CAST((" + Join(inner) + ") AS INTEGER)";
                    j = e + 1;
                }
                else if (j < t.Count) { lim = t[j].Kind == K.Num ? t[j].Text : "CAST(" + t[j].Text + " AS INTEGER)"; j++; }
                else continue;
                // Any TOP n PERCENT, not only 100, drops the limit, so every row is returned.
                if (j < t.Count && t[j].Is("PERCENT")) { j++; lim = null; }   // TOP 100 PERCENT: no limit
                // WITH TIES is dropped, so rows tied with the last one are not added as SQL Server
                // would add them.
                if (j + 1 < t.Count && t[j].Is("WITH") && t[j + 1].Is("TIES")) j += 2;
                t.RemoveRange(i, j - i);
                int depth = 0, end = i;
                for (; end < t.Count; end++)
                {
                    if (t[end].Is("(")) depth++;
                    else if (t[end].Is(")")) { if (depth == 0) break; depth--; }
                }
                if (lim != null) t.Insert(end, new Tok(K.Word, "LIMIT " + lim, true));
            }
        }

        // tables named after FROM / JOIN / UPDATE / INTO (with aliases): alias or name -> table name
        static List<(string Alias, string Table)> Tables(List<Tok> t)
        {
            var r = new List<(string, string)>();
            for (int i = 0; i < t.Count - 1; i++)
            {
                if (!(t[i].Is("FROM") || t[i].Is("JOIN") || t[i].Is("UPDATE") || t[i].Is("INTO"))) continue;
                bool list = t[i].Is("FROM");
                int j = i + 1;
                while (j < t.Count && t[j].Kind == K.Word && !NotAlias.Contains(t[j].Text))
                {
                    string name = t[j].Name; j++;
                    string alias = name;
                    if (j < t.Count && t[j].Is("AS")) j++;
                    if (j < t.Count && t[j].Kind == K.Word && !NotAlias.Contains(t[j].Text)) { alias = t[j].Name; j++; }
                    r.Add((alias, name));
                    if (!(list && j < t.Count && t[j].Is(","))) break;
                    j++;
                }
            }
            return r;
        }

        static string ColType(List<Tok> t, int i, List<(string Alias, string Table)> tables, Ctx ctx)
        {
            if (i < 0 || i >= t.Count || t[i].Kind != K.Word || ctx.Columns == null) return null;
            if (i + 1 < t.Count && (t[i + 1].Is("(") || t[i + 1].Is("."))) return null;
            string col = t[i].Name;
            IEnumerable<string> cands = tables.Select(x => x.Table);
            if (i >= 2 && t[i - 1].Is("."))
            {
                string q = t[i - 2].Name;
                cands = tables.Where(x => x.Alias.Equals(q, StringComparison.OrdinalIgnoreCase)).Select(x => x.Table).DefaultIfEmpty(q);
            }
            foreach (var tb in cands)
            {
                var cols = ctx.Columns(tb);
                if (cols == null) continue;
                foreach (var c in cols) if (c.Name.Equals(col, StringComparison.OrdinalIgnoreCase)) return c.Type;
            }
            return null;
        }

        static bool IsValueEnd(List<Tok> t, int i) =>
            i >= t.Count || !(t[i].Is("+") || t[i].Is("-") || t[i].Is("*") || t[i].Is("/") || t[i].Is("||") || t[i].Is("%") || t[i].Is("."));

        // Coerce a single-token value (literal or parameter) at index v for a column of the given declared type.
        static void CoerceAt(List<Tok> t, int v, string decl, Ctx ctx)
        {
            var kind = KindOf(decl); var x = t[v];
            if (kind == ColKind.Date)
            {
                if (x.Kind == K.Str) t[v] = new Tok(K.Str, Quote(NormDate(Unquote(x.Text))), x.Sp);
                else if (x.Kind == K.Param && ctx.IsStringParam(x.Text)) t[v] = new Tok(K.Word, "tsql_dt(" + x.Text + ")", x.Sp);
            }
            else if (kind == ColKind.Int || kind == ColKind.Dec)
            {
                if (x.Kind == K.Str)
                {
                    object n = NormNum(Unquote(x.Text));
                    if (!(n is string)) t[v] = new Tok(K.Num, Convert.ToString(n, CultureInfo.InvariantCulture), x.Sp);
                }
                else if (x.Kind == K.Param && ctx.IsStringParam(x.Text)) t[v] = new Tok(K.Word, "tsql_num(" + x.Text + ")", x.Sp);
            }
        }

        static bool IsValueTok(Tok x) => x.Kind == K.Str || x.Kind == K.Param;

        // literals/params written to (INSERT VALUES, UPDATE SET) or compared with typed columns
        static void Coerce(List<Tok> t, List<(string Alias, string Table)> tables, Ctx ctx)
        {
            if (ctx.Columns == null) return;
            // INSERT [INTO] T [(cols)] VALUES (...), (...)
            if (t.Count > 2 && t[0].Is("INSERT"))
            {
                int i = t[1].Is("INTO") ? 2 : 1;
                var all = ctx.Columns(t[i].Name);
                List<string> names = null; int j = i + 1;
                if (j < t.Count && t[j].Is("("))
                {
                    names = new List<string>(); j++;
                    for (; j < t.Count && !t[j].Is(")"); j++) if (t[j].Kind == K.Word) names.Add(t[j].Name);
                    j++;
                }
                else if (all != null) names = all.Select(c => c.Name).ToList();
                if (all != null && j < t.Count && t[j].Is("VALUES"))
                {
                    j++;
                    while (j < t.Count && t[j].Is("("))
                    {
                        int col = 0, depth = 0, start = j + 1, k = j;
                        for (; k < t.Count; k++)
                        {
                            if (t[k].Is("(")) { depth++; continue; }
                            bool close = t[k].Is(")") && depth == 1;
                            if (t[k].Is(")")) depth--;
                            if ((t[k].Is(",") && depth == 1) || close)
                            {
                                if (k - start == 1 && IsValueTok(t[start]) && col < names.Count)
                                {
                                    string dt = all.FirstOrDefault(c => c.Name.Equals(names[col], StringComparison.OrdinalIgnoreCase)).Type;
                                    CoerceAt(t, start, dt, ctx);
                                }
                                col++; start = k + 1;
                                if (close) break;
                            }
                        }
                        j = k + 1;
                        if (j < t.Count && t[j].Is(",")) j++; else break;
                    }
                }
            }
            // col = value (UPDATE SET and WHERE), col <op> value, value <op> col
            for (int i = 1; i + 1 < t.Count; i++)
            {
                var op = t[i];
                if (op.Kind != K.Op || !(op.Text == "=" || op.Text == "<>" || op.Text == "!=" || op.Text == "<" || op.Text == ">" || op.Text == "<=" || op.Text == ">=")) continue;
                if (IsValueTok(t[i + 1]) && IsValueEnd(t, i + 2))
                {
                    string dt = ColType(t, i - 1, tables, ctx);
                    if (dt != null) CoerceAt(t, i + 1, dt, ctx);
                }
                else if (IsValueTok(t[i - 1]) && (i < 2 || IsValueEnd(t, i - 2) && !t[i - 2].Is("+")))
                {
                    string dt = ColType(t, i + 1, tables, ctx);
                    if (dt != null && IsValueEnd(t, i + 2)) CoerceAt(t, i - 1, dt, ctx);
                }
            }
        }

        // '+' between strings -> '||'
        static void Concat(List<Tok> t, List<(string Alias, string Table)> tables, Ctx ctx)
        {
            // 2 = string literal / string param, 1 = text column, -1 = number, 0 = unknown
            int Kind(int i)
            {
                if (i < 0 || i >= t.Count) return -1;
                var x = t[i];
                if (x.Kind == K.Str) return 2;
                if (x.Kind == K.Num) return -1;
                if (x.Kind == K.Param) return ctx.IsStringParam(x.Text) ? 2 : -1;
                if (x.Kind == K.Word)
                {
                    string dt = ColType(t, i, tables, ctx);
                    if (dt == null) return 0;
                    var k = KindOf(dt); return k == ColKind.Text ? 1 : k == ColKind.None ? 0 : -1;
                }
                return 0;
            }
            var conv = new List<int>();
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("+")) continue;
                int a = Kind(i - 1), b = Kind(i + 1);
                // When neither side of + is known to be text (kind 0 on both sides), + stays.
                // SQLite then adds the operands as numbers, where SQL Server would concatenate two
                // strings.
                if ((a == 2 && b != -1) || (b == 2 && a != -1) || (a == 1 && b == 1)) { t[i] = new Tok(K.Op, "||", t[i].Sp); conv.Add(i); }
            }
            for (bool changed = conv.Count > 0; changed;)   // chains: a + b + ',' -> a || b || ','
            {
                changed = false;
                for (int i = 0; i < t.Count; i++)
                {
                    if (!t[i].Is("+")) continue;
                    bool next = i + 2 < t.Count && t[i + 2].Is("||"), prev = i >= 2 && t[i - 2].Is("||");
                    if ((next && Kind(i - 1) != -1) || (prev && Kind(i + 1) != -1)) { t[i] = new Tok(K.Op, "||", t[i].Sp); changed = true; }
                }
            }
        }

        // ---------------- CREATE TABLE ----------------
        static readonly HashSet<string> TextTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "NVARCHAR", "VARCHAR", "NCHAR", "CHAR", "NTEXT", "TEXT", "SYSNAME", "XML", "UNIQUEIDENTIFIER" };

        static string CreateTable(List<Tok> t)
        {
            t.RemoveAll(x => x.Is("CLUSTERED") || x.Is("NONCLUSTERED"));
            int open = t.FindIndex(x => x.Is("("));
            string name = Join(t.GetRange(2, open - 2).Where(x => !(x.Kind == K.Word && x.Name.Equals("dbo", StringComparison.OrdinalIgnoreCase)) && !x.Is(".")));
            var defs = new List<List<Tok>>(); var cur = new List<Tok>(); int depth = 0, close = t.Count;
            for (int i = open + 1; i < t.Count; i++)
            {
                if (t[i].Is("(")) depth++;
                if (t[i].Is(")")) { if (depth == 0) { close = i; break; } depth--; }
                if (depth == 0 && t[i].Is(",")) { defs.Add(cur); cur = new List<Tok>(); continue; }
                cur.Add(t[i]);
            }
            if (cur.Count > 0) defs.Add(cur);
            bool hasIdentity = defs.Any(d => d.Any(x => x.Is("IDENTITY")));
            var outDefs = new List<string>();
            foreach (var d in defs)
            {
                if (d.Count == 0) continue;
                if (d[0].Is("CONSTRAINT") || d[0].Is("PRIMARY") || d[0].Is("UNIQUE") || d[0].Is("FOREIGN") || d[0].Is("CHECK") || d[0].Is("INDEX"))
                {
                    int c = d[0].Is("CONSTRAINT") ? 2 : 0;
                    var rest = d.GetRange(c, d.Count - c).Where(x => !x.Is("ASC")).ToList();
                    // When the table has an identity column, a separate PRIMARY KEY constraint
                    // becomes UNIQUE, because the identity column becomes SQLite's INTEGER PRIMARY
                    // KEY and a table has only one primary key.
                    if (rest.Count > 1 && rest[0].Is("PRIMARY") && hasIdentity) { rest.RemoveAt(1); rest[0] = new Tok(K.Word, "UNIQUE", true); }
                    int w = rest.FindIndex(x => x.Is("WITH") || x.Is("ON")), k = w;   // drop "WITH (...)" / "ON [PRIMARY]" storage options
                    while (k > 0 && k + 1 < rest.Count && (rest[k].Is("WITH") && rest[k + 1].Is("(") || rest[k].Is("ON") && rest[k + 1].Name.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)))
                    { rest.RemoveRange(k, rest[k].Is("ON") ? 2 : rest.FindIndex(k, x => x.Is(")")) - k + 1); k = rest.FindIndex(x => x.Is("WITH") || x.Is("ON")); }
                    outDefs.Add(Join(rest));
                    continue;
                }
                var sb = new StringBuilder(d[0].Text);
                if (d.Count > 1 && d[1].Is("AS"))   // computed column: name AS expr
                {
                    sb.Append(" GENERATED ALWAYS AS (" + Join(d.GetRange(2, d.Count - 2)) + ") VIRTUAL"); outDefs.Add(sb.ToString()); continue;
                }
                int j = 1; string type = d.Count > 1 ? d[1].Name.ToUpperInvariant() : "";
                string args = "";
                if (j + 1 < d.Count && d[j + 1].Is("("))
                {
                    int e = d.FindIndex(j + 1, x => x.Is(")"));
                    var a = d.GetRange(j + 2, e - j - 2);
                    // varchar(max) loses its (max). SQLite does not enforce declared lengths, so
                    // SQL Server's length limits are not kept for any text column.
                    if (!(a.Count == 1 && a[0].Is("MAX"))) args = "(" + Join(a) + ")";
                    j = e;
                }
                j++;
                var cons = d.GetRange(j, d.Count - j);
                int id = cons.FindIndex(x => x.Is("IDENTITY"));
                if (id >= 0)
                {
                    int cnt = 1;
                    if (id + 1 < cons.Count && cons[id + 1].Is("(")) cnt = cons.FindIndex(id, x => x.Is(")")) - id + 1;
                    // IDENTITY(seed, increment) arguments are dropped, and the declared type
                    // becomes INTEGER. Under AUTOINCREMENT the values start at 1 and step by 1,
                    // whatever seed and increment T-SQL gave.
                    cons.RemoveRange(id, cnt);
                    int pk = cons.FindIndex(x => x.Is("PRIMARY"));
                    if (pk >= 0) cons.RemoveRange(pk, 2);
                    sb.Append(" INTEGER PRIMARY KEY AUTOINCREMENT");
                }
                else
                {
                    sb.Append(' ').Append(type).Append(args);
                    if (TextTypes.Contains(type)) sb.Append(" COLLATE NOCASE");
                    // On tables with an identity column, a column-level PRIMARY KEY likewise
                    // becomes UNIQUE.
                    if (hasIdentity) { int pk = cons.FindIndex(x => x.Is("PRIMARY")); if (pk >= 0) { cons.RemoveAt(pk + 1); cons[pk] = new Tok(K.Word, "UNIQUE", true); } }
                }
                // DEFAULT getdate() etc. go through the expression rewrites; keep everything else
                for (int i = 0; i < cons.Count; i++)
                    if (cons[i].Kind == K.Word && cons[i].Text.Equals("getdate", StringComparison.OrdinalIgnoreCase) && i + 2 < cons.Count && cons[i + 2].Is(")"))
                    { cons.RemoveRange(i, 3); cons.Insert(i, new Tok(K.Word, "(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))", true)); }
                if (cons.Count > 0) sb.Append(' ').Append(Join(cons));
                outDefs.Add(sb.ToString());
            }
            return "CREATE TABLE " + name + " (\n  " + string.Join(",\n  ", outDefs) + "\n)";
        }
    }
}
