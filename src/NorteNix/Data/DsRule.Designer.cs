#pragma warning disable 1591

using System;
using System.Data;
using System.Data.SqlServerCe;

namespace NorteNix.Data {
    public partial class DsRule : DataSet {
        private tbLogWatcherRulesDataTable tabletbLogWatcherRules;
        public DsRule() {
            this.DataSetName = "DsRule";
            this.tabletbLogWatcherRules = new tbLogWatcherRulesDataTable();
            base.Tables.Add(this.tabletbLogWatcherRules);
        }
        public tbLogWatcherRulesDataTable tbLogWatcherRules { get { return this.tabletbLogWatcherRules; } }

        public partial class tbLogWatcherRulesDataTable : TypedTableBase<tbLogWatcherRulesRow> {
            internal DataColumn columnRuleId;
            internal DataColumn columnRuleName;
            internal DataColumn columnIsActive;
            public tbLogWatcherRulesDataTable() {
                this.TableName = "tbLogWatcherRules";
                this.columnRuleId = new DataColumn("RuleId", typeof(int));
                base.Columns.Add(this.columnRuleId);
                this.columnRuleName = new DataColumn("RuleName", typeof(string));
                base.Columns.Add(this.columnRuleName);
                this.columnIsActive = new DataColumn("IsActive", typeof(bool));
                base.Columns.Add(this.columnIsActive);
                this.PrimaryKey = new DataColumn[] { this.columnRuleId };
            }
            public int Count { get { return this.Rows.Count; } }
            public tbLogWatcherRulesRow this[int index] { get { return ((tbLogWatcherRulesRow)(this.Rows[index])); } }
            public tbLogWatcherRulesRow FindByRuleId(int RuleId) { return ((tbLogWatcherRulesRow)(this.Rows.Find(new object[] { RuleId }))); }
            public override DataTable Clone() {
                tbLogWatcherRulesDataTable cln = ((tbLogWatcherRulesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new tbLogWatcherRulesDataTable(); }
            internal void InitVars() {
                this.columnRuleId = base.Columns["RuleId"];
                this.columnRuleName = base.Columns["RuleName"];
                this.columnIsActive = base.Columns["IsActive"];
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbLogWatcherRulesRow(builder); }
            protected override Type GetRowType() { return typeof(tbLogWatcherRulesRow); }
        }

        public partial class tbLogWatcherRulesRow : DataRow {
            private tbLogWatcherRulesDataTable tabletbLogWatcherRules;
            internal tbLogWatcherRulesRow(DataRowBuilder rb) : base(rb) { this.tabletbLogWatcherRules = ((tbLogWatcherRulesDataTable)(this.Table)); }
            public int RuleId {
                get {
                    return ((int)(this[this.tabletbLogWatcherRules.columnRuleId]));
                }
                set { this[this.tabletbLogWatcherRules.columnRuleId] = value; }
            }
            public bool IsActive {
                get {
                    try { return ((bool)(this[this.tabletbLogWatcherRules.columnIsActive])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsActive\' in table \'tbLogWatcherRules\' is DBNull.", e); }
                }
                set { this[this.tabletbLogWatcherRules.columnIsActive] = value; }
            }
        }
    }
}

namespace NorteNix.Data.DsRuleTableAdapters {
    public partial class tbLogWatcherRulesTableAdapter : System.ComponentModel.Component {
        private SqlCeDataAdapter _adapter;
        private SqlCeConnection _connection;
        private SqlCeCommand[] _commandCollection;
        public tbLogWatcherRulesTableAdapter() { this.ClearBeforeFill = true; }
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
            this._commandCollection[0] = new SqlCeCommand("SELECT RuleId, RuleName, IsActive FROM tbLogWatcherRules", this.Connection);
        }
        public virtual int Fill(DsRule.tbLogWatcherRulesDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            return this.Adapter.Fill(dataTable);
        }
    }
}

#pragma warning restore 1591
