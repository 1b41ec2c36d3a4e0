#pragma warning disable 1591

using System;
using System.Data;
using System.Data.SqlServerCe;

namespace NorteNix.Data {
    public partial class DsFTP : DataSet {
        private tbFtpSitesDataTable tabletbFtpSites;
        public DsFTP() {
            this.DataSetName = "DsFTP";
            this.tabletbFtpSites = new tbFtpSitesDataTable();
            base.Tables.Add(this.tabletbFtpSites);
        }
        public tbFtpSitesDataTable tbFtpSites { get { return this.tabletbFtpSites; } }

        public partial class tbFtpSitesDataTable : TypedTableBase<tbFtpSitesRow> {
            internal DataColumn columnFtpSiteName;
            internal DataColumn columnSiteLogPath;
            internal DataColumn columnLastRead;
            internal DataColumn columnIsLocalTime;
            internal DataColumn columnLogPeriod;
            internal DataColumn columnFlushMethod;
            public tbFtpSitesDataTable() {
                this.TableName = "tbFtpSites";
                this.columnFtpSiteName = new DataColumn("FtpSiteName", typeof(string));
                base.Columns.Add(this.columnFtpSiteName);
                this.columnSiteLogPath = new DataColumn("SiteLogPath", typeof(string));
                base.Columns.Add(this.columnSiteLogPath);
                this.columnLastRead = new DataColumn("LastRead", typeof(DateTime));
                base.Columns.Add(this.columnLastRead);
                this.columnIsLocalTime = new DataColumn("IsLocalTime", typeof(bool));
                base.Columns.Add(this.columnIsLocalTime);
                this.columnLogPeriod = new DataColumn("LogPeriod", typeof(byte));
                base.Columns.Add(this.columnLogPeriod);
                this.columnFlushMethod = new DataColumn("FlushMethod", typeof(Microsoft.Web.Administration.ConfigurationMethodInstance));
                base.Columns.Add(this.columnFlushMethod);
            }
            public int Count { get { return this.Rows.Count; } }
            public tbFtpSitesRow this[int index] { get { return ((tbFtpSitesRow)(this.Rows[index])); } }
            public tbFtpSitesRow AddtbFtpSitesRow(string FtpSiteName, string SiteLogPath, DateTime LastRead, bool IsLocalTime, byte LogPeriod, Microsoft.Web.Administration.ConfigurationMethodInstance FlushMethod) {
                tbFtpSitesRow rowtbFtpSitesRow = ((tbFtpSitesRow)(this.NewRow()));
                rowtbFtpSitesRow.ItemArray = new object[] { FtpSiteName, SiteLogPath, LastRead, IsLocalTime, LogPeriod, FlushMethod };
                this.Rows.Add(rowtbFtpSitesRow);
                return rowtbFtpSitesRow;
            }
            public override DataTable Clone() {
                tbFtpSitesDataTable cln = ((tbFtpSitesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new tbFtpSitesDataTable(); }
            internal void InitVars() {
                this.columnFtpSiteName = base.Columns["FtpSiteName"];
                this.columnSiteLogPath = base.Columns["SiteLogPath"];
                this.columnLastRead = base.Columns["LastRead"];
                this.columnIsLocalTime = base.Columns["IsLocalTime"];
                this.columnLogPeriod = base.Columns["LogPeriod"];
                this.columnFlushMethod = base.Columns["FlushMethod"];
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbFtpSitesRow(builder); }
            protected override Type GetRowType() { return typeof(tbFtpSitesRow); }
        }

        public partial class tbFtpSitesRow : DataRow {
            private tbFtpSitesDataTable tabletbFtpSites;
            internal tbFtpSitesRow(DataRowBuilder rb) : base(rb) { this.tabletbFtpSites = ((tbFtpSitesDataTable)(this.Table)); }
            public string FtpSiteName {
                get {
                    try { return ((string)(this[this.tabletbFtpSites.columnFtpSiteName])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'FtpSiteName\' in table \'tbFtpSites\' is DBNull.", e); }
                }
                set { this[this.tabletbFtpSites.columnFtpSiteName] = value; }
            }
            public string SiteLogPath {
                get {
                    try { return ((string)(this[this.tabletbFtpSites.columnSiteLogPath])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'SiteLogPath\' in table \'tbFtpSites\' is DBNull.", e); }
                }
                set { this[this.tabletbFtpSites.columnSiteLogPath] = value; }
            }
            public DateTime LastRead {
                get {
                    try { return ((DateTime)(this[this.tabletbFtpSites.columnLastRead])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'LastRead\' in table \'tbFtpSites\' is DBNull.", e); }
                }
                set { this[this.tabletbFtpSites.columnLastRead] = value; }
            }
            public bool IsLocalTime {
                get {
                    try { return ((bool)(this[this.tabletbFtpSites.columnIsLocalTime])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsLocalTime\' in table \'tbFtpSites\' is DBNull.", e); }
                }
                set { this[this.tabletbFtpSites.columnIsLocalTime] = value; }
            }
            public byte LogPeriod {
                get {
                    try { return ((byte)(this[this.tabletbFtpSites.columnLogPeriod])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'LogPeriod\' in table \'tbFtpSites\' is DBNull.", e); }
                }
                set { this[this.tabletbFtpSites.columnLogPeriod] = value; }
            }
            public Microsoft.Web.Administration.ConfigurationMethodInstance FlushMethod {
                get {
                    return this.IsFlushMethodNull() ? null : ((Microsoft.Web.Administration.ConfigurationMethodInstance)(this[this.tabletbFtpSites.columnFlushMethod]));
                }
                set { this[this.tabletbFtpSites.columnFlushMethod] = value; }
            }
            public bool IsFlushMethodNull() { return this.IsNull(this.tabletbFtpSites.columnFlushMethod); }
        }
    }
}

#pragma warning restore 1591
