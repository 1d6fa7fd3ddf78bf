// Stand-in for Microsoft SQL Server used for development and tests (TDS over SQLite).
// This file: start-up (database files made from the db scripts), the listener, and the SQLite side:
// one SQLite file per database and the few T-SQL rewrites the project's SQL needs.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

static class Program
{
    public static string DataFolder;

    static int Main(string[] args)
    {
        if (args.Length < 3) { Console.Error.WriteLine("usage: SqlServer <port> <dataFolder> <dbScriptsFolder>"); return 2; }
        DataFolder = Path.GetFullPath(args[1]);
        Directory.CreateDirectory(DataFolder);
        foreach (var script in Directory.GetFiles(args[2], "*.sql").OrderBy(f => f, StringComparer.Ordinal))
        {
            var name = Path.GetFileNameWithoutExtension(script);
            if (DbFile(name) != null) continue;
            var tmp = Path.Combine(DataFolder, name + ".db.tmp");
            File.Delete(tmp);
            string error = null;
            using (var db = new Db(tmp, name))
            {
                var batches = Regex.Split(File.ReadAllText(script), @"^[ \t]*go[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                for (int i = 0; i < batches.Length && error == null; i++)
                    try { db.Run(batches[i], null, _ => { }); }
                    catch (Exception e) { error = $"{script}: batch {i + 1}: {e.Message}"; }
            }
            if (error != null) { File.Delete(tmp); Console.Error.WriteLine(error); return 1; }
            File.Move(tmp, Path.Combine(DataFolder, name + ".db"));
        }
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine($"listening on {args[0]}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Serve()) { IsBackground = true }.Start();
        }
    }

    // The database file for a name, matched case-insensitively; null when there is none.
    public static string DbFile(string name) => Directory.GetFiles(DataFolder, "*.db")
        .FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
}

// One statement's outcome: a result set (Names, Types, Rows) or a row count (-1: none).
class Result
{
    public string[] Names; public char[] Types; public List<object[]> Rows; public int Count = -1;
}

// A database connection: runs T-SQL batches on SQLite after the rewrites.
class Db : IDisposable
{
    const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
    public readonly string Name;
    readonly SqliteConnection conn;
    readonly HashSet<string> attached = new(StringComparer.OrdinalIgnoreCase);

    public Db(string file, string name)
    {
        Name = name;
        conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString());
        conn.Open();
    }

    public void Dispose() => conn.Dispose();

    public void Exec(string sql, params (string, object)[] pars)
    {
        using var cmd = Command(sql, pars);
        cmd.ExecuteNonQuery();
    }

    SqliteCommand Command(string sql, IEnumerable<(string Name, object Value)> pars)
    {
        var cmd = conn.CreateCommand();
        cmd.CommandText = sql;
        foreach (var p in pars ?? []) cmd.Parameters.AddWithValue(p.Name, p.Value ?? DBNull.Value);
        return cmd;
    }

    // Runs a batch: statements separated by ';'. A 'create procedure' batch is stored in __procs instead.
    public void Run(string batch, List<(string, object)> pars, Action<Result> emit)
    {
        var lits = new List<string>();
        var code = Protect(batch, lits);
        var m = Regex.Match(code, @"^\s*create\s+proc(?:edure)?\s+([\w\.\[\]]+)(.*?)\bas\b(.*)$", I);
        if (m.Success)
        {
            var body = Regex.Replace(m.Groups[3].Value, @"^\s*begin\b(?!\s+tran)(.*)\bend\s*;?\s*$", "$1", I);
            Exec("create table if not exists __procs(name text primary key collate nocase, params text, body text)");
            Exec("insert or replace into __procs values(@n, @p, @b)", ("@n", m.Groups[1].Value.Split('.')[^1].Trim('[', ']')),
                ("@p", string.Join(",", Regex.Matches(m.Groups[2].Value, @"@\w+").Select(x => x.Value))), ("@b", Restore(body, lits)));
            return;
        }
        foreach (var stmt in code.Split(';'))
            if (stmt.Trim().Length > 0) Statement(stmt.Trim(), lits, pars, emit);
    }

    void Statement(string s, List<string> lits, List<(string, object)> pars, Action<Result> emit)
    {
        var ex = Regex.Match(s, @"^exec(?:ute)?\s+([\w\.\[\]]+)(.*)$", I);
        if (ex.Success) { Procedure(ex.Groups[1].Value.Split('.')[^1].Trim('[', ']'), ex.Groups[2].Value, lits, emit); return; }
        s = Restore(Rewrite(ViewDelete(s)), lits);
        using var cmd = Command(s, pars);
        using var r = cmd.ExecuteReader();
        if (r.FieldCount == 0)
        {
            emit(new Result { Count = Regex.IsMatch(s, @"^\s*(insert|update|delete)\b", I) ? r.RecordsAffected : -1 });
            return;
        }
        var res = new Result { Names = new string[r.FieldCount], Rows = new() };
        var decl = new string[r.FieldCount];
        for (int i = 0; i < r.FieldCount; i++) { res.Names[i] = r.GetName(i); decl[i] = r.GetDataTypeName(i); }
        while (r.Read()) { var row = new object[r.FieldCount]; r.GetValues(row); res.Rows.Add(row); }
        res.Types = decl.Select((t, i) => TypeOf(t, res.Rows, i)).ToArray();
        emit(res);
    }

    // delete from a view over one table deletes that table's rows (SQL Server does; SQLite refuses).
    string ViewDelete(string s)
    {
        var d = Regex.Match(s, @"^delete\s+from\s+\[?(\w+)\]?(.*)$", I);
        if (!d.Success) return s;
        using var cmd = Command("select sql from sqlite_master where type = 'view' and name = @n collate nocase", [("@n", d.Groups[1].Value)]);
        var v = Regex.Match(cmd.ExecuteScalar() as string ?? "", @"\bas\s+select\s+(.*?\bfrom\s+\[?(\w+)\]?.*)$", I);
        if (!v.Success) return s;
        return $"delete from {v.Groups[2].Value} where rowid in (select __rowid from (select rowid as __rowid, {v.Groups[1].Value}){d.Groups[2].Value})";
    }

    // exec name arg, ...: runs the stored body with the procedure's @parameters bound to the literal arguments.
    void Procedure(string name, string argText, List<string> lits, Action<Result> emit)
    {
        string pnames, body;
        using (var cmd = Command("select params, body from __procs where name = @n", [("@n", name)]))
        using (var r = cmd.ExecuteReader())
        {
            if (!r.Read()) throw new Exception($"Could not find stored procedure '{name}'.");
            pnames = r.GetString(0); body = r.GetString(1);
        }
        // Arguments are taken only by position, and only as quoted strings, null or numbers. A
        // named argument such as @p = 1, or a variable, fails in double.Parse, whereas SQL Server
        // accepts both.
        var args = argText.Split(',').Select(a => a.Trim()).Where(a => a.Length > 0).Select(a =>
        {
            var lit = Restore(a, lits);
            if (lit.StartsWith('\'')) return (object)lit[1..^1].Replace("''", "'");
            if (a.Equals("null", StringComparison.OrdinalIgnoreCase)) return DBNull.Value;
            if (long.TryParse(a, out var l)) return l;
            return double.Parse(a, CultureInfo.InvariantCulture);
        }).ToList();
        // A parameter with no argument is bound to null, where SQL Server would use the declared
        // default or report the parameter as not supplied; only the @names of the header were
        // stored, so defaults are lost.
        var bound = pnames.Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Select((p, k) => (p, k < args.Count ? args[k] : DBNull.Value)).ToList();
        Run(body, bound, emit);
    }

    // The T-SQL → SQLite rewrites (string literals are already out of the text).
    string Rewrite(string s)
    {
        // getdate() becomes SQLite local time as text to the second, so values lose the
        // milliseconds that SQL Server's getdate keeps.
        s = Regex.Replace(s, @"\bgetdate\s*\(\s*\)", "(datetime('now','localtime'))", I);
        s = Regex.Replace(s, @"\(\s*max\s*\)", "", I);
        if (Regex.IsMatch(s, @"\bidentity\s*\(", I))
        {
            // With an identity column, the declared primary key becomes a unique constraint, which
            // in SQLite lets nulls through, unlike a SQL Server primary key.
            s = Regex.Replace(s, @"\bprimary\s+key(\s+(non)?clustered)?", "unique", I);
            s = Regex.Replace(s, @"\[?\b(big|small|tiny)?int(eger)?\b\]?([^,()]*?)\bidentity\s*\(\s*-?\d+\s*,\s*-?\d+\s*\)",
                "integer primary key autoincrement$3", I);
        }
        s = Regex.Replace(s, @"(\[[^\]]+\]|\w+)\.\.", m => Schema(m.Groups[1].Value.Trim('[', ']')));
        // select [distinct] top N ... → select [distinct] ... limit N, at the end of that select's scope
        for (Match m; (m = Regex.Matches(s, @"\bselect\s+(distinct\s+)?top\s*\(?\s*(\d+)\s*\)?\s", I).LastOrDefault()) != null;)
        {
            int end = m.Index + m.Length, depth = 0;
            for (; end < s.Length && (s[end] != ')' || depth > 0); end++) depth += s[end] == '(' ? 1 : s[end] == ')' ? -1 : 0;
            s = s[..m.Index] + "select " + m.Groups[1].Value + s[(m.Index + m.Length)..end].TrimEnd() + " limit " + m.Groups[2].Value + s[end..];
        }
        return s;
    }

    // Db..Table: the schema name for another database, attached on first use.
    string Schema(string db)
    {
        if (db.Equals(Name, StringComparison.OrdinalIgnoreCase)) return "main.";
        if (!attached.Contains(db))
        {
            Exec($"attach database @f as [{db}]", ("@f", Program.DbFile(db) ?? throw new Exception($"Database '{db}' does not exist.")));
            attached.Add(db);
        }
        return $"[{db}].";
    }

    // Drops comments, replaces string literals by \u0001n\u0002 (kept in lits) and strips the N of N'...'.
    static string Protect(string sql, List<string> lits)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i], next = i + 1 < sql.Length ? sql[i + 1] : '\0';
            if (c == '-' && next == '-') { while (i < sql.Length && sql[i] != '\n') i++; sb.Append('\n'); }
            else if (c == '/' && next == '*') { int e = sql.IndexOf("*/", i + 2); i = e < 0 ? sql.Length : e + 1; sb.Append(' '); }
            else if (c == '[') { int e = sql.IndexOf(']', i); e = e < 0 ? sql.Length - 1 : e; sb.Append(sql, i, e - i + 1); i = e; }
            else if (c == '\'')
            {
                int j = i + 1;
                while (j < sql.Length && (sql[j] != '\'' || (j + 1 < sql.Length && sql[j + 1] == '\''))) j += sql[j] == '\'' ? 2 : 1;
                if (sb.Length > 0 && (sb[^1] == 'N' || sb[^1] == 'n') && (sb.Length == 1 || !(char.IsLetterOrDigit(sb[^2]) || sb[^2] == '_')))
                    sb.Length--;
                lits.Add(sql[i..Math.Min(j + 1, sql.Length)]);
                sb.Append('\u0001').Append(lits.Count - 1).Append('\u0002');
                i = j;
            }
            else sb.Append(c);
        }
        return sb.ToString();
    }

    static string Restore(string s, List<string> lits) => Regex.Replace(s, "\u0001(\\d+)\u0002", m => lits[int.Parse(m.Groups[1].Value)]);

    // TDS type of a column: b bit, i int, l bigint, f float, d datetime, s nvarchar(max), x varbinary(max).
    static char TypeOf(string decl, List<object[]> rows, int i)
    {
        switch (Regex.Match(decl ?? "", "[A-Za-z]+").Value.ToLowerInvariant())
        {
            case "bit": return 'b';
            case "bigint": return 'l';
            case "int": case "integer": case "smallint": case "tinyint":
                return rows.All(r => r[i] is not long v || v == (int)v) ? 'i' : 'l';
            case "datetime": case "date": case "smalldatetime": case "datetime2": return 'd';
            case "image": case "varbinary": case "binary": return 'x';
            case "decimal": case "numeric": case "money": case "smallmoney": case "float": case "real": case "double": return 'f';
            case "varchar": case "nvarchar": case "char": case "nchar": case "text": case "ntext": return 's';
        }
        var first = rows.Select(r => r[i]).FirstOrDefault(v => v is not DBNull);
        return first is long ? TypeOf("int", rows, i) : first is double ? 'f' : first is byte[] ? 'x' : 's';
    }
}
