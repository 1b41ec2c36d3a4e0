#pragma warning disable 1591

using System;
using System.Data;
using System.Data.SqlServerCe;

namespace NorteNix.Data {
    public partial class DsLog : DataSet {
        private tbLogDataTable tabletbLog;
        public DsLog() {
            this.DataSetName = "DsLog";
            this.tabletbLog = new tbLogDataTable();
            base.Tables.Add(this.tabletbLog);
        }
        public tbLogDataTable tbLog { get { return this.tabletbLog; } }

        public partial class tbLogDataTable : TypedTableBase<tbLogRow> {
            internal DataColumn columnRecordId;
            internal DataColumn columnClassName;
            internal DataColumn columnMethodName;
            internal DataColumn columnMessage;
            internal DataColumn columnLogType;
            internal DataColumn columnLogDate;
            public tbLogDataTable() {
                this.TableName = "tbLog";
                this.columnRecordId = new DataColumn("RecordId", typeof(int));
                base.Columns.Add(this.columnRecordId);
                this.columnClassName = new DataColumn("ClassName", typeof(string));
                base.Columns.Add(this.columnClassName);
                this.columnMethodName = new DataColumn("MethodName", typeof(string));
                base.Columns.Add(this.columnMethodName);
                this.columnMessage = new DataColumn("Message", typeof(string));
                base.Columns.Add(this.columnMessage);
                this.columnLogType = new DataColumn("LogType", typeof(byte));
                base.Columns.Add(this.columnLogType);
                this.columnLogDate = new DataColumn("LogDate", typeof(DateTime));
                base.Columns.Add(this.columnLogDate);
                this.PrimaryKey = new DataColumn[] { this.columnRecordId };
            }
            public int Count { get { return this.Rows.Count; } }
            public tbLogRow this[int index] { get { return ((tbLogRow)(this.Rows[index])); } }
            public override DataTable Clone() {
                tbLogDataTable cln = ((tbLogDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new tbLogDataTable(); }
            internal void InitVars() {
                this.columnRecordId = base.Columns["RecordId"];
                this.columnClassName = base.Columns["ClassName"];
                this.columnMethodName = base.Columns["MethodName"];
                this.columnMessage = base.Columns["Message"];
                this.columnLogType = base.Columns["LogType"];
                this.columnLogDate = base.Columns["LogDate"];
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbLogRow(builder); }
            protected override Type GetRowType() { return typeof(tbLogRow); }
        }

        public partial class tbLogRow : DataRow {
            private tbLogDataTable tabletbLog;
            internal tbLogRow(DataRowBuilder rb) : base(rb) { this.tabletbLog = ((tbLogDataTable)(this.Table)); }
        }
    }
}

namespace NorteNix.Data.DsLogTableAdapters {
    public partial class tbLogTableAdapter : System.ComponentModel.Component {
        private SqlCeDataAdapter _adapter;
        private SqlCeConnection _connection;
        private SqlCeCommand[] _commandCollection;
        public tbLogTableAdapter() { this.ClearBeforeFill = true; }
        public bool ClearBeforeFill { get; set; }
        protected internal SqlCeDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        internal SqlCeConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                this._connection = value;
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Connection = value;
                }
            }
        }
        protected SqlCeCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        private void InitAdapter() {
            this._adapter = new SqlCeDataAdapter();
        }
        private void InitConnection() { this._connection = new SqlCeConnection(NorteNix.Service.DbHelper.DbConnectionString); }
        private void InitCommandCollection() {
            this._commandCollection = new SqlCeCommand[1];
            this._commandCollection[0] = new SqlCeCommand("SELECT RecordId, ClassName, MethodName, Message, LogType, LogDate FROM tbLog", this.Connection);
        }
        public virtual int Fill(DsLog.tbLogDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            return this.Adapter.Fill(dataTable);
        }
    }

    public partial class QueriesTableAdapter : System.ComponentModel.Component {
        private IDbCommand[] _commandCollection;
        protected IDbCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        private void InitCommandCollection() {
            SqlCeConnection connection = new SqlCeConnection(NorteNix.Service.DbHelper.DbConnectionString);
            this._commandCollection = new IDbCommand[3];
            this._commandCollection[0] = new SqlCeCommand("SELECT COUNT(*) FROM tbLog WHERE Message = @Message", connection);
            ((SqlCeCommand)(this._commandCollection[0])).Parameters.Add(new SqlCeParameter() { ParameterName = "@Message" });
            this._commandCollection[1] = new SqlCeCommand("INSERT INTO tbLog (ClassName, MethodName, Message, LogType, LogDate) VALUES (@ClassName, @MethodName, @Message, @LogType, GETDATE())", connection);
            ((SqlCeCommand)(this._commandCollection[1])).Parameters.Add(new SqlCeParameter() { ParameterName = "@ClassName" });
            ((SqlCeCommand)(this._commandCollection[1])).Parameters.Add(new SqlCeParameter() { ParameterName = "@MethodName" });
            ((SqlCeCommand)(this._commandCollection[1])).Parameters.Add(new SqlCeParameter() { ParameterName = "@Message" });
            ((SqlCeCommand)(this._commandCollection[1])).Parameters.Add(new SqlCeParameter() { ParameterName = "@LogType" });
            this._commandCollection[2] = new SqlCeCommand("DELETE FROM tbLog WHERE RecordId <= @RecordId", connection);
            ((SqlCeCommand)(this._commandCollection[2])).Parameters.Add(new SqlCeParameter() { ParameterName = "@RecordId" });
        }
        public void SetConnection(SqlCeConnection connection) {
            for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                ((SqlCeCommand)(this.CommandCollection[i])).Connection = connection;
            }
        }
        private object Execute(int index, bool scalar, params object[] values) {
            SqlCeCommand command = ((SqlCeCommand)(this.CommandCollection[index]));
            for (int i = 0; (i < values.Length); i = (i + 1)) {
                command.Parameters[i].Value = values[i] ?? DBNull.Value;
            }
            ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & ConnectionState.Open) != ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                return scalar ? command.ExecuteScalar() : command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
        public virtual int? IsLogMessageExist(string Message) {
            object returnValue = this.Execute(0, true, Message);
            if (((returnValue == null) || (returnValue is DBNull))) {
                return null;
            }
            return Convert.ToInt32(returnValue);
        }
        public virtual int AddNewLog(string ClassName, string MethodName, string Message, byte LogType) { return ((int)(this.Execute(1, false, ClassName, MethodName, Message, LogType))); }
        public virtual int ClearErrorLogsUpTo(int RecordId) { return ((int)(this.Execute(2, false, RecordId))); }
    }
}

#pragma warning restore 1591
