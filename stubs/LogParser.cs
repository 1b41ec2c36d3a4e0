// Stand-in for Log Parser 2.2 (COM library MSUtil), which cannot be had here. It reads the W3C extended log files
// named in the query's FROM (quoted when it holds spaces; the file name may hold wildcards; each file's "#Fields:"
// lines name its columns, "-" is NULL) into an in-memory SQLite table and answers there the queries the watchers send:
// fields by name (also with '-'), TO_TIMESTAMP(date,time), TO_TIMESTAMP('text','format'), MAX, COUNT, AS, WHERE,
// GROUP BY. Columns come typed as Log Parser types them: 1 integer (status, port, byte counts), 3 string, 4 timestamp
// (date, time, TO_TIMESTAMP).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace MSUtil
{
    public interface ILogRecord
    {
        object getValue(int index);
    }

    public interface ILogRecordset
    {
        int getColumnCount();
        string getColumnName(int index);
        int getColumnType(int index);
        bool atEnd();
        void moveNext();
        ILogRecord getRecord();
        void close();
    }

    /// <summary>
    /// Both input format classes are empty here, unlike Log Parser's, which carry parsing settings
    /// of their own.
    /// </summary>
    public class COMW3CInputContextClassClass { }

    public class COMIISW3CInputContextClassClass { }

    public class LogQueryClassClass
    {
        private const string Stamp = "yyyy-MM-dd HH:mm:ss";
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        /// <summary>
        /// inputFormat is ignored, and every file is read as W3C text, while Log Parser parses the
        /// files by the input format object it is given.
        /// </summary>
        public ILogRecordset Execute(string query, object inputFormat)
        {
            Match m = Regex.Match(query, @"^\s*SELECT\s+(.+?)\s+FROM\s+('[^']+'|\[[^\]]+\]|\S+)(.*)$", Options);
            if (!m.Success)
                throw new ArgumentException("Not a query: " + query);

            List<string> fields = new List<string>();
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            string from = m.Groups[2].Value.Trim('[', ']', '\'');
            string dir = Path.GetDirectoryName(from);
            foreach (string file in Directory.GetFiles(dir.Length == 0 ? "." : dir, Path.GetFileName(from)).OrderBy(f => f))
                ReadW3C(file, fields, rows);

            HashSet<string> known = new HashSet<string>(fields, StringComparer.OrdinalIgnoreCase);
            List<string> names = new List<string>(), exprs = new List<string>();
            List<int> types = new List<int>();
            foreach (string item in SplitList(m.Groups[1].Value))
            {
                Match s = Regex.Match(item.Trim(), @"^(.+?)(?:\s+AS\s+([\w-]+))?$", Options);
                string expr = s.Groups[1].Value;
                foreach (string f in expr == "*" ? fields : new List<string> { expr })
                {
                    names.Add(s.Groups[2].Success ? s.Groups[2].Value : f);
                    exprs.Add(Sql(f, known) + " AS \"" + names[names.Count - 1] + "\"");
                    types.Add(known.Contains(f) ? FieldType(f) : Regex.IsMatch(f, "TO_TIMESTAMP", Options) ? 4 : Regex.IsMatch(f, @"^COUNT\s*\(", Options) ? 1 : 3);
                }
            }

            LogRecordset result = new LogRecordset(names, types);
            using (SqliteConnection cn = new SqliteConnection("Data Source=:memory:"))
            {
                cn.Open();
                using (SqliteCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandText = "CREATE TABLE t (" + string.Join(", ", fields.Select(f => "\"" + f + "\"" + (FieldType(f) == 1 ? " INTEGER" : " TEXT"))) + ")";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "INSERT INTO t VALUES (" + string.Join(", ", fields.Select((f, i) => "@p" + i)) + ")";
                    foreach (Dictionary<string, string> row in rows)
                    {
                        cmd.Parameters.Clear();
                        for (int i = 0; i < fields.Count; i++)
                        {
                            string value;
                            cmd.Parameters.AddWithValue("@p" + i, row.TryGetValue(fields[i], out value) && value != "-" ? (object)value : DBNull.Value);
                        }
                        cmd.ExecuteNonQuery();
                    }
                    cmd.Parameters.Clear();
                    cmd.CommandText = "SELECT " + string.Join(", ", exprs) + " FROM t" + Sql(m.Groups[3].Value, known);
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                        while (reader.Read())
                        {
                            object[] values = new object[types.Count];
                            for (int i = 0; i < values.Length; i++)
                                values[i] = reader.IsDBNull(i) ? DBNull.Value : types[i] == 1 ? Convert.ToInt32(reader.GetValue(i))
                                    : types[i] == 4 ? DateTime.ParseExact(reader.GetString(i), new[] { Stamp, "yyyy-MM-dd", "HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault)
                                    : (object)Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
                            result.Rows.Add(values);
                        }
                }
            }
            return result;
        }

        private static int FieldType(string field)
        {
            return Regex.IsMatch(field, "^(date|time)$", Options) ? 4 : Regex.IsMatch(field, "(status|port|bytes|time-taken)$", Options) ? 1 : 3;
        }

        private static void ReadW3C(string file, List<string> fields, List<Dictionary<string, string>> rows)
        {
            string[] names = null;
            using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                for (string line; (line = reader.ReadLine()) != null; )
                {
                    if (line.StartsWith("#Fields:"))
                    {
                        names = line.Substring(8).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        fields.AddRange(names.Where(n => !fields.Contains(n, StringComparer.OrdinalIgnoreCase)));
                    }
                    else if (names != null && line.Length > 0 && line[0] != '#')
                    {
                        string[] values = line.Split(' ');
                        Dictionary<string, string> row = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        for (int i = 0; i < names.Length && i < values.Length; i++)
                            row[names[i]] = values[i];
                        rows.Add(row);
                    }
                }
        }

        // The select list split at its top-level commas.
        private static IEnumerable<string> SplitList(string list)
        {
            int depth = 0, start = 0;
            for (int i = 0; i < list.Length; i++)
            {
                depth += list[i] == '(' ? 1 : list[i] == ')' ? -1 : 0;
                if (list[i] == ',' && depth == 0)
                {
                    yield return list.Substring(start, i - start);
                    start = i + 1;
                }
            }
            yield return list.Substring(start);
        }

        // Log Parser SQL to SQLite SQL: timestamps become sortable text, names of fields (and with '-') are quoted.
        private static string Sql(string text, HashSet<string> fields)
        {
            text = Regex.Replace(text, @"TO_TIMESTAMP\s*\(\s*'([^']*)'\s*,\s*'([^']*)'\s*\)", t => "'" + DateTime.ParseExact(t.Groups[1].Value,
                t.Groups[2].Value.Replace("hh", "HH"), CultureInfo.InvariantCulture).ToString(Stamp, CultureInfo.InvariantCulture) + "'", Options);
            text = Regex.Replace(text, @"TO_TIMESTAMP\s*\(\s*([\w-]+)\s*,\s*([\w-]+)\s*\)", "($1||' '||$2)", Options);
            return Regex.Replace(text, @"'[^']*'|[A-Za-z_][\w-]*", t => t.Value[0] != '\'' && (t.Value.Contains("-") || fields.Contains(t.Value)) ? "\"" + t.Value + "\"" : t.Value);
        }
    }

    internal class LogRecordset : ILogRecordset
    {
        private readonly List<string> names;
        private readonly List<int> types;
        private int position;
        internal readonly List<object[]> Rows = new List<object[]>();

        internal LogRecordset(List<string> names, List<int> types)
        {
            this.names = names;
            this.types = types;
        }

        public int getColumnCount() { return names.Count; }
        public string getColumnName(int index) { return names[index]; }
        public int getColumnType(int index) { return types[index]; }
        public bool atEnd() { return position >= Rows.Count; }
        public void moveNext() { position++; }
        public ILogRecord getRecord() { return new LogRecord(Rows[position]); }
        public void close() { }
    }

    internal class LogRecord : ILogRecord
    {
        private readonly object[] values;
        internal LogRecord(object[] values) { this.values = values; }
        public object getValue(int index) { return values[index]; }
    }
}
