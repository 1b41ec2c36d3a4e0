// Stand-in for SQL Server Compact 4 (System.Data.SqlServerCe), which does not exist on Mono: the members the
// program calls, handing the work to SQLite through Mono.Data.Sqlite. The program's SQL stays SQL Server Compact
// SQL; only what SQLite spells differently is translated (identity columns, GETDATE()), and dates are bound in
// one fixed sortable form so that SQL comparisons of dates keep working.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum VerifyOption { Enhanced = 1 }

    public enum RepairOption { RecoverAllPossibleRows = 1 }

    public sealed class SqlCeConnection : DbConnection
    {
        private string connectionString;
        private SqliteConnection inner;

        public SqlCeConnection() { }

        public SqlCeConnection(string connectionString) { this.connectionString = connectionString; }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public override string Database { get { return string.Empty; } }

        public override string DataSource { get { return FilePath(connectionString); } }

        public override string ServerVersion { get { return "4.0"; } }

        public override ConnectionState State
        {
            get { return inner == null ? ConnectionState.Closed : inner.State; }
        }

        internal SqliteConnection Inner { get { return inner; } }

        internal static string FilePath(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return builder["Data Source"].ToString();
        }

        internal static SqliteConnection OpenFile(string path)
        {
            SqliteConnection cn = new SqliteConnection("Data Source=" + path);
            cn.Open();
            return cn;
        }

        /// <summary>
        /// A missing file raises FileNotFoundException here, where SQL Server Compact raises
        /// SqlCeException, so handlers written for SqlCeException do not catch it.
        /// </summary>
        public override void Open()
        {
            // SQL Server Compact opens only a database that exists; SQLite would make an empty one.
            if (!File.Exists(DataSource))
                throw new FileNotFoundException("The database file cannot be found.", DataSource);
            if (inner == null)
                inner = OpenFile(DataSource);
            else if (inner.State != ConnectionState.Open)
                inner.Open();
        }

        public override void Close()
        {
            if (inner != null)
                inner.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && inner != null)
            {
                inner.Dispose();
                inner = null;
            }
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        /// <summary>
        /// The isolation level is ignored and an SQLite transaction is returned, while SQL Server
        /// Compact honours the requested level; a command's Transaction property is stored but
        /// never passed on to SQLite.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return inner.BeginTransaction();
        }

        protected override DbCommand CreateDbCommand() { return new SqlCeCommand { Connection = this }; }
    }

    public sealed class SqlCeParameter : DbParameter
    {
        public SqlCeParameter()
        {
            Direction = ParameterDirection.Input;
            SourceVersion = DataRowVersion.Current;
        }

        public SqlCeParameter(string parameterName, object value) : this()
        {
            ParameterName = parameterName;
            Value = value;
        }

        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> items = new List<SqlCeParameter>();

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            SqlCeParameter p = new SqlCeParameter(parameterName, value);
            items.Add(p);
            return p;
        }

        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return items; } }
        public override int Add(object value) { items.Add((SqlCeParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains((SqlCeParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf((SqlCeParameter)value); }
        public override int IndexOf(string parameterName) { return items.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { items.Insert(index, (SqlCeParameter)value); }
        public override void Remove(object value) { items.Remove((SqlCeParameter)value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (SqlCeParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (SqlCeParameter)value; }
    }

    public sealed class SqlCeCommand : DbCommand
    {
        private static readonly Regex identity = new Regex(@"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?(\s+PRIMARY\s+KEY)?", RegexOptions.IgnoreCase);
        private static readonly Regex getDate = new Regex(@"\bGETDATE\s*\(\s*\)", RegexOptions.IgnoreCase);
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeCommand() { CommandType = CommandType.Text; }

        public SqlCeCommand(string commandText, SqlCeConnection connection) : this()
        {
            CommandText = commandText;
            Connection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        /// <summary>
        /// CommandType is stored but ignored, so CommandText always runs as SQL, whereas SQL Server
        /// Compact's TableDirect treats it as a table name.
        /// </summary>
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SqlCeConnection Connection { get; set; }
        public new SqlCeParameterCollection Parameters { get { return parameters; } }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (SqlCeConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbTransaction DbTransaction { get; set; }

        internal static string Translate(string sql)
        {
            return getDate.Replace(identity.Replace(sql, "INTEGER PRIMARY KEY AUTOINCREMENT"),
                "strftime('%Y-%m-%d %H:%M:%f','now','localtime')");
        }

        private SqliteCommand Prepared()
        {
            if (Connection == null || Connection.Inner == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
            SqliteCommand cmd = Connection.Inner.CreateCommand();
            cmd.CommandText = Translate(CommandText);
            foreach (SqlCeParameter p in parameters)
            {
                // DateTime values reach SQLite as text in DateFormat, not as date values as in SQL
                // Server Compact.
                object value = p.Value is DateTime ? ((DateTime)p.Value).ToString(DateFormat) : p.Value;
                cmd.Parameters.Add(new SqliteParameter(p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName, value ?? DBNull.Value));
            }
            return cmd;
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Prepared()) return cmd.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            using (SqliteCommand cmd = Prepared()) return cmd.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Prepared().ExecuteReader(behavior);
        }

        public override void Cancel() { }
        /// <summary>
        /// Prepare does nothing, unlike SQL Server Compact, which compiles the command; each
        /// execution here builds a fresh SQLite command instead.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new SqlCeParameter(); }
    }

    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public new SqlCeCommand SelectCommand
        {
            get { return (SqlCeCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }

        public new SqlCeCommand InsertCommand
        {
            get { return (SqlCeCommand)base.InsertCommand; }
            set { base.InsertCommand = value; }
        }

        public new SqlCeCommand UpdateCommand
        {
            get { return (SqlCeCommand)base.UpdateCommand; }
            set { base.UpdateCommand = value; }
        }

        public new SqlCeCommand DeleteCommand
        {
            get { return (SqlCeCommand)base.DeleteCommand; }
            set { base.DeleteCommand = value; }
        }
    }

    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine(string connectionString) { LocalConnectionString = connectionString; }

        public string LocalConnectionString { get; set; }

        private string FilePath { get { return SqlCeConnection.FilePath(LocalConnectionString); } }

        public void CreateDatabase()
        {
            // An existing file raises IOException here, where SQL Server Compact raises
            // SqlCeException.
            if (File.Exists(FilePath))
                throw new IOException("The database file already exists: " + FilePath);
            using (SqliteConnection cn = SqlCeConnection.OpenFile(FilePath))
            using (SqliteCommand cmd = new SqliteCommand("PRAGMA user_version = 4", cn))
                cmd.ExecuteNonQuery();
        }

        private object Run(string sql)
        {
            if (!File.Exists(FilePath))
                throw new FileNotFoundException("The database file cannot be found.", FilePath);
            using (SqliteConnection cn = SqlCeConnection.OpenFile(FilePath))
            using (SqliteCommand cmd = new SqliteCommand(sql, cn))
                return cmd.ExecuteScalar();
        }

        /// <summary>
        /// The option is ignored, and SQLite's integrity_check runs in its place.
        /// </summary>
        public bool Verify(VerifyOption option) { return "ok".Equals(Run("PRAGMA integrity_check")); }

        // SQLite rebuilds a database file in place with VACUUM: that is its compact, shrink and repair.
        private void Rebuild() { Run("VACUUM"); }

        /// <summary>
        /// destConnectionString is ignored and the file is vacuumed in place, where SQL Server
        /// Compact writes the compacted database to the destination it names.
        /// </summary>
        public void Compact(string destConnectionString) { Rebuild(); }

        public void Shrink() { Rebuild(); }

        /// <summary>
        /// Both arguments are ignored and the file is vacuumed in place, where SQL Server Compact
        /// repairs into the database that connectionString names.
        /// </summary>
        public void Repair(string connectionString, RepairOption options) { Rebuild(); }

        public void Dispose() { }
    }
}
