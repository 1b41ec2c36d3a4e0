#pragma warning disable 1591

using System;
using System.Data;
using System.Data.SqlServerCe;

namespace NorteNix.Data {
    public partial class DsList : DataSet {
        private tbBlockTempDataTable tabletbBlockTemp;
        private tbDynamicBlockListDataTable tabletbDynamicBlockList;
        private tbGlobalBlackListDataTable tabletbGlobalBlackList;
        private tbLocalBlackListDataTable tabletbLocalBlackList;
        private tbLocalBlackListWsDataTable tabletbLocalBlackListWs;
        private tbWhiteListDataTable tabletbWhiteList;
        private tbExtractedWhiteListDataTable tabletbExtractedWhiteList;
        private tbExtractedLocalBlackListDataTable tabletbExtractedLocalBlackList;
        private tbBlockLogDataTable tabletbBlockLog;
        private tbEventHistoryDataTable tabletbEventHistory;
        private tbReportCountsDataTable tabletbReportCounts;
        public DsList() {
            this.DataSetName = "DsList";
            this.tabletbBlockTemp = new tbBlockTempDataTable();
            base.Tables.Add(this.tabletbBlockTemp);
            this.tabletbDynamicBlockList = new tbDynamicBlockListDataTable();
            base.Tables.Add(this.tabletbDynamicBlockList);
            this.tabletbGlobalBlackList = new tbGlobalBlackListDataTable();
            base.Tables.Add(this.tabletbGlobalBlackList);
            this.tabletbLocalBlackList = new tbLocalBlackListDataTable();
            base.Tables.Add(this.tabletbLocalBlackList);
            this.tabletbLocalBlackListWs = new tbLocalBlackListWsDataTable();
            base.Tables.Add(this.tabletbLocalBlackListWs);
            this.tabletbWhiteList = new tbWhiteListDataTable();
            base.Tables.Add(this.tabletbWhiteList);
            this.tabletbExtractedWhiteList = new tbExtractedWhiteListDataTable();
            base.Tables.Add(this.tabletbExtractedWhiteList);
            this.tabletbExtractedLocalBlackList = new tbExtractedLocalBlackListDataTable();
            base.Tables.Add(this.tabletbExtractedLocalBlackList);
            this.tabletbBlockLog = new tbBlockLogDataTable();
            base.Tables.Add(this.tabletbBlockLog);
            this.tabletbEventHistory = new tbEventHistoryDataTable();
            base.Tables.Add(this.tabletbEventHistory);
            this.tabletbReportCounts = new tbReportCountsDataTable();
            base.Tables.Add(this.tabletbReportCounts);
        }
        public tbBlockTempDataTable tbBlockTemp { get { return this.tabletbBlockTemp; } }
        public tbDynamicBlockListDataTable tbDynamicBlockList { get { return this.tabletbDynamicBlockList; } }
        public tbGlobalBlackListDataTable tbGlobalBlackList { get { return this.tabletbGlobalBlackList; } }
        public tbLocalBlackListDataTable tbLocalBlackList { get { return this.tabletbLocalBlackList; } }
        public tbLocalBlackListWsDataTable tbLocalBlackListWs { get { return this.tabletbLocalBlackListWs; } }
        public tbWhiteListDataTable tbWhiteList { get { return this.tabletbWhiteList; } }
        public tbExtractedWhiteListDataTable tbExtractedWhiteList { get { return this.tabletbExtractedWhiteList; } }
        public tbExtractedLocalBlackListDataTable tbExtractedLocalBlackList { get { return this.tabletbExtractedLocalBlackList; } }
        public tbBlockLogDataTable tbBlockLog { get { return this.tabletbBlockLog; } }
        public tbEventHistoryDataTable tbEventHistory { get { return this.tabletbEventHistory; } }
        public tbReportCountsDataTable tbReportCounts { get { return this.tabletbReportCounts; } }

        public partial class tbBlockTempDataTable : TypedTableBase<tbBlockTempRow> {
            internal DataColumn columnIPAddress;
            public tbBlockTempDataTable() {
                this.TableName = "tbBlockTemp";
                this.columnIPAddress = new DataColumn("IPAddress", typeof(string));
                base.Columns.Add(this.columnIPAddress);
                this.PrimaryKey = new DataColumn[] { this.columnIPAddress };
            }
            public int Count { get { return this.Rows.Count; } }
            public tbBlockTempRow this[int index] { get { return ((tbBlockTempRow)(this.Rows[index])); } }
            public tbBlockTempRow AddtbBlockTempRow(string IPAddress) {
                tbBlockTempRow rowtbBlockTempRow = ((tbBlockTempRow)(this.NewRow()));
                rowtbBlockTempRow.ItemArray = new object[] { IPAddress };
                this.Rows.Add(rowtbBlockTempRow);
                return rowtbBlockTempRow;
            }
            public tbBlockTempRow FindByIPAddress(string IPAddress) { return ((tbBlockTempRow)(this.Rows.Find(new object[] { IPAddress }))); }
            public override DataTable Clone() {
                tbBlockTempDataTable cln = ((tbBlockTempDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new tbBlockTempDataTable(); }
            internal void InitVars() {
                this.columnIPAddress = base.Columns["IPAddress"];
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbBlockTempRow(builder); }
            protected override Type GetRowType() { return typeof(tbBlockTempRow); }
        }

        public partial class tbBlockTempRow : DataRow {
            private tbBlockTempDataTable tabletbBlockTemp;
            internal tbBlockTempRow(DataRowBuilder rb) : base(rb) { this.tabletbBlockTemp = ((tbBlockTempDataTable)(this.Table)); }
            public string IPAddress {
                get {
                    return ((string)(this[this.tabletbBlockTemp.columnIPAddress]));
                }
                set { this[this.tabletbBlockTemp.columnIPAddress] = value; }
            }
        }

        public partial class tbDynamicBlockListDataTable : TypedTableBase<tbDynamicBlockListRow> {
            internal DataColumn columnIPAddress;
            internal DataColumn columnBlockDate;
            internal DataColumn columnBlockRemoveDate;
            public tbDynamicBlockListDataTable() {
                this.TableName = "tbDynamicBlockList";
                this.columnIPAddress = new DataColumn("IPAddress", typeof(string));
                base.Columns.Add(this.columnIPAddress);
                this.columnBlockDate = new DataColumn("BlockDate", typeof(DateTime));
                base.Columns.Add(this.columnBlockDate);
                this.columnBlockRemoveDate = new DataColumn("BlockRemoveDate", typeof(DateTime));
                base.Columns.Add(this.columnBlockRemoveDate);
                this.PrimaryKey = new DataColumn[] { this.columnIPAddress };
            }
            public int Count { get { return this.Rows.Count; } }
            public tbDynamicBlockListRow this[int index] { get { return ((tbDynamicBlockListRow)(this.Rows[index])); } }
            public override DataTable Clone() {
                tbDynamicBlockListDataTable cln = ((tbDynamicBlockListDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new tbDynamicBlockListDataTable(); }
            internal void InitVars() {
                this.columnIPAddress = base.Columns["IPAddress"];
                this.columnBlockDate = base.Columns["BlockDate"];
                this.columnBlockRemoveDate = base.Columns["BlockRemoveDate"];
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbDynamicBlockListRow(builder); }
            protected override Type GetRowType() { return typeof(tbDynamicBlockListRow); }
        }

        public partial class tbDynamicBlockListRow : DataRow {
            private tbDynamicBlockListDataTable tabletbDynamicBlockList;
            internal tbDynamicBlockListRow(DataRowBuilder rb) : base(rb) { this.tabletbDynamicBlockList = ((tbDynamicBlockListDataTable)(this.Table)); }
            public string IPAddress {
                get {
                    return ((string)(this[this.tabletbDynamicBlockList.columnIPAddress]));
                }
                set { this[this.tabletbDynamicBlockList.columnIPAddress] = value; }
            }
            public DateTime BlockRemoveDate {
                get {
                    try { return ((DateTime)(this[this.tabletbDynamicBlockList.columnBlockRemoveDate])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'BlockRemoveDate\' in table \'tbDynamicBlockList\' is DBNull.", e); }
                }
                set { this[this.tabletbDynamicBlockList.columnBlockRemoveDate] = value; }
            }
        }

        public partial class tbGlobalBlackListDataTable : TypedTableBase<tbGlobalBlackListRow> {
            internal DataColumn columnIPAddress;
            internal DataColumn columnCountry;
            internal DataColumn columnCountryCode;
            internal DataColumn columnChangeDate;
            internal DataColumn columnIsAllow;
            internal DataColumn columnHostname;
            internal DataColumn columnAccessToDownload;
            public tbGlobalBlackListDataTable() {
                this.TableName = "tbGlobalBlackList";
                this.columnIPAddress = new DataColumn("IPAddress", typeof(string));
                base.Columns.Add(this.columnIPAddress);
                this.columnCountry = new DataColumn("Country", typeof(string));
                base.Columns.Add(this.columnCountry);
                this.columnCountryCode = new DataColumn("CountryCode", typeof(string));
                base.Columns.Add(this.columnCountryCode);
                this.columnChangeDate = new DataColumn("ChangeDate", typeof(DateTime));
                base.Columns.Add(this.columnChangeDate);
                this.columnIsAllow = new DataColumn("IsAllow", typeof(bool));
                base.Columns.Add(this.columnIsAllow);
                this.columnHostname = new DataColumn("Hostname", typeof(string));
                base.Columns.Add(this.columnHostname);
                this.columnAccessToDownload = new DataColumn("AccessToDownload", typeof(int));
                base.Columns.Add(this.columnAccessToDownload);
                this.PrimaryKey = new DataColumn[] { this.columnIPAddress };
            }
            public int Count { get { return this.Rows.Count; } }
            public tbGlobalBlackListRow this[int index] { get { return ((tbGlobalBlackListRow)(this.Rows[index])); } }
            public tbGlobalBlackListRow AddtbGlobalBlackListRow(string IPAddress, string Country, string CountryCode, DateTime ChangeDate, bool IsAllow, string Hostname, int AccessToDownload) {
                tbGlobalBlackListRow rowtbGlobalBlackListRow = ((tbGlobalBlackListRow)(this.NewRow()));
                rowtbGlobalBlackListRow.ItemArray = new object[] { IPAddress, Country, CountryCode, ChangeDate, IsAllow, Hostname, AccessToDownload };
                this.Rows.Add(rowtbGlobalBlackListRow);
                return rowtbGlobalBlackListRow;
            }
            public tbGlobalBlackListRow FindByIPAddress(string IPAddress) { return ((tbGlobalBlackListRow)(this.Rows.Find(new object[] { IPAddress }))); }
            public override DataTable Clone() {
                tbGlobalBlackListDataTable cln = ((tbGlobalBlackListDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new tbGlobalBlackListDataTable(); }
            internal void InitVars() {
                this.columnIPAddress = base.Columns["IPAddress"];
                this.columnCountry = base.Columns["Country"];
                this.columnCountryCode = base.Columns["CountryCode"];
                this.columnChangeDate = base.Columns["ChangeDate"];
                this.columnIsAllow = base.Columns["IsAllow"];
                this.columnHostname = base.Columns["Hostname"];
                this.columnAccessToDownload = base.Columns["AccessToDownload"];
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbGlobalBlackListRow(builder); }
            protected override Type GetRowType() { return typeof(tbGlobalBlackListRow); }
        }

        public partial class tbGlobalBlackListRow : DataRow {
            private tbGlobalBlackListDataTable tabletbGlobalBlackList;
            internal tbGlobalBlackListRow(DataRowBuilder rb) : base(rb) { this.tabletbGlobalBlackList = ((tbGlobalBlackListDataTable)(this.Table)); }
            public string IPAddress {
                get {
                    return ((string)(this[this.tabletbGlobalBlackList.columnIPAddress]));
                }
                set { this[this.tabletbGlobalBlackList.columnIPAddress] = value; }
            }
            public bool IsAllow {
                get {
                    try { return ((bool)(this[this.tabletbGlobalBlackList.columnIsAllow])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsAllow\' in table \'tbGlobalBlackList\' is DBNull.", e); }
                }
                set { this[this.tabletbGlobalBlackList.columnIsAllow] = value; }
            }
        }

        public partial class tbLocalBlackListDataTable : TypedTableBase<tbLocalBlackListRow> {
            internal DataColumn columnRecordNo;
            internal DataColumn columnIPorRange;
            internal DataColumn columnIsActive;
            internal DataColumn columnAddDate;
            public tbLocalBlackListDataTable() {
                this.TableName = "tbLocalBlackList";
                this.columnRecordNo = new DataColumn("RecordNo", typeof(int));
                base.Columns.Add(this.columnRecordNo);
                this.columnIPorRange = new DataColumn("IPorRange", typeof(string));
                base.Columns.Add(this.columnIPorRange);
                this.columnIsActive = new DataColumn("IsActive", typeof(bool));
                base.Columns.Add(this.columnIsActive);
                this.columnAddDate = new DataColumn("AddDate", typeof(DateTime));
                base.Columns.Add(this.columnAddDate);
                this.PrimaryKey = new DataColumn[] { this.columnRecordNo };
            }
            public int Count { get { return this.Rows.Count; } }
            public tbLocalBlackListRow this[int index] { get { return ((tbLocalBlackListRow)(this.Rows[index])); } }
            public override DataTable Clone() {
                tbLocalBlackListDataTable cln = ((tbLocalBlackListDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new tbLocalBlackListDataTable(); }
            internal void InitVars() {
                this.columnRecordNo = base.Columns["RecordNo"];
                this.columnIPorRange = base.Columns["IPorRange"];
                this.columnIsActive = base.Columns["IsActive"];
                this.columnAddDate = base.Columns["AddDate"];
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbLocalBlackListRow(builder); }
            protected override Type GetRowType() { return typeof(tbLocalBlackListRow); }
        }

        public partial class tbLocalBlackListRow : DataRow {
            private tbLocalBlackListDataTable tabletbLocalBlackList;
            internal tbLocalBlackListRow(DataRowBuilder rb) : base(rb) { this.tabletbLocalBlackList = ((tbLocalBlackListDataTable)(this.Table)); }
            public int RecordNo {
                get {
                    return ((int)(this[this.tabletbLocalBlackList.columnRecordNo]));
                }
                set { this[this.tabletbLocalBlackList.columnRecordNo] = value; }
            }
            public string IPorRange {
                get {
                    try { return ((string)(this[this.tabletbLocalBlackList.columnIPorRange])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IPorRange\' in table \'tbLocalBlackList\' is DBNull.", e); }
                }
                set { this[this.tabletbLocalBlackList.columnIPorRange] = value; }
            }
            public bool IsActive {
                get {
                    try { return ((bool)(this[this.tabletbLocalBlackList.columnIsActive])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsActive\' in table \'tbLocalBlackList\' is DBNull.", e); }
                }
                set { this[this.tabletbLocalBlackList.columnIsActive] = value; }
            }
        }

        public partial class tbLocalBlackListWsDataTable : TypedTableBase<tbLocalBlackListWsRow> {
            internal DataColumn columnRecordNo;
            internal DataColumn columnIPorRange;
            internal DataColumn columnAddDate;
            public tbLocalBlackListWsDataTable() {
                this.TableName = "tbLocalBlackListWs";
                this.columnRecordNo = new DataColumn("RecordNo", typeof(int));
                base.Columns.Add(this.columnRecordNo);
                this.columnIPorRange = new DataColumn("IPorRange", typeof(string));
                base.Columns.Add(this.columnIPorRange);
                this.columnAddDate = new DataColumn("AddDate", typeof(DateTime));
                base.Columns.Add(this.columnAddDate);
                this.PrimaryKey = new DataColumn[] { this.columnRecordNo };
            }
            public int Count { get { return this.Rows.Count; } }
            public tbLocalBlackListWsRow this[int index] { get { return ((tbLocalBlackListWsRow)(this.Rows[index])); } }
            public override DataTable Clone() {
                tbLocalBlackListWsDataTable cln = ((tbLocalBlackListWsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new tbLocalBlackListWsDataTable(); }
            internal void InitVars() {
                this.columnRecordNo = base.Columns["RecordNo"];
                this.columnIPorRange = base.Columns["IPorRange"];
                this.columnAddDate = base.Columns["AddDate"];
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbLocalBlackListWsRow(builder); }
            protected override Type GetRowType() { return typeof(tbLocalBlackListWsRow); }
        }

        public partial class tbLocalBlackListWsRow : DataRow {
            private tbLocalBlackListWsDataTable tabletbLocalBlackListWs;
            internal tbLocalBlackListWsRow(DataRowBuilder rb) : base(rb) { this.tabletbLocalBlackListWs = ((tbLocalBlackListWsDataTable)(this.Table)); }
            public int RecordNo {
                get {
                    return ((int)(this[this.tabletbLocalBlackListWs.columnRecordNo]));
                }
                set { this[this.tabletbLocalBlackListWs.columnRecordNo] = value; }
            }
        }

        public partial class tbWhiteListDataTable : TypedTableBase<tbWhiteListRow> {
            internal DataColumn columnRecordNo;
            internal DataColumn columnIPorRange;
            public tbWhiteListDataTable() {
                this.TableName = "tbWhiteList";
                this.columnRecordNo = new DataColumn("RecordNo", typeof(int));
                base.Columns.Add(this.columnRecordNo);
                this.columnIPorRange = new DataColumn("IPorRange", typeof(string));
                base.Columns.Add(this.columnIPorRange);
                this.PrimaryKey = new DataColumn[] { this.columnRecordNo };
            }
            public int Count { get { return this.Rows.Count; } }
            public tbWhiteListRow this[int index] { get { return ((tbWhiteListRow)(this.Rows[index])); } }
            public override DataTable Clone() {
                tbWhiteListDataTable cln = ((tbWhiteListDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new tbWhiteListDataTable(); }
            internal void InitVars() {
                this.columnRecordNo = base.Columns["RecordNo"];
                this.columnIPorRange = base.Columns["IPorRange"];
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbWhiteListRow(builder); }
            protected override Type GetRowType() { return typeof(tbWhiteListRow); }
        }

        public partial class tbWhiteListRow : DataRow {
            private tbWhiteListDataTable tabletbWhiteList;
            internal tbWhiteListRow(DataRowBuilder rb) : base(rb) { this.tabletbWhiteList = ((tbWhiteListDataTable)(this.Table)); }
            public int RecordNo {
                get {
                    return ((int)(this[this.tabletbWhiteList.columnRecordNo]));
                }
                set { this[this.tabletbWhiteList.columnRecordNo] = value; }
            }
            public string IPorRange {
                get {
                    try { return ((string)(this[this.tabletbWhiteList.columnIPorRange])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IPorRange\' in table \'tbWhiteList\' is DBNull.", e); }
                }
                set { this[this.tabletbWhiteList.columnIPorRange] = value; }
            }
        }

        public partial class tbExtractedWhiteListDataTable : TypedTableBase<tbExtractedWhiteListRow> {
            internal DataColumn columnIPAddress;
            internal DataColumn columnRecordNo;
            public tbExtractedWhiteListDataTable() {
                this.TableName = "tbExtractedWhiteList";
                this.columnIPAddress = new DataColumn("IPAddress", typeof(string));
                base.Columns.Add(this.columnIPAddress);
                this.columnRecordNo = new DataColumn("RecordNo", typeof(int));
                base.Columns.Add(this.columnRecordNo);
                this.PrimaryKey = new DataColumn[] { this.columnIPAddress };
            }
            public int Count { get { return this.Rows.Count; } }
            public tbExtractedWhiteListRow this[int index] { get { return ((tbExtractedWhiteListRow)(this.Rows[index])); } }
            public tbExtractedWhiteListRow AddtbExtractedWhiteListRow(string IPAddress, int RecordNo) {
                tbExtractedWhiteListRow rowtbExtractedWhiteListRow = ((tbExtractedWhiteListRow)(this.NewRow()));
                rowtbExtractedWhiteListRow.ItemArray = new object[] { IPAddress, RecordNo };
                this.Rows.Add(rowtbExtractedWhiteListRow);
                return rowtbExtractedWhiteListRow;
            }
            public tbExtractedWhiteListRow FindByIPAddress(string IPAddress) { return ((tbExtractedWhiteListRow)(this.Rows.Find(new object[] { IPAddress }))); }
            public override DataTable Clone() {
                tbExtractedWhiteListDataTable cln = ((tbExtractedWhiteListDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new tbExtractedWhiteListDataTable(); }
            internal void InitVars() {
                this.columnIPAddress = base.Columns["IPAddress"];
                this.columnRecordNo = base.Columns["RecordNo"];
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbExtractedWhiteListRow(builder); }
            protected override Type GetRowType() { return typeof(tbExtractedWhiteListRow); }
        }

        public partial class tbExtractedWhiteListRow : DataRow {
            private tbExtractedWhiteListDataTable tabletbExtractedWhiteList;
            internal tbExtractedWhiteListRow(DataRowBuilder rb) : base(rb) { this.tabletbExtractedWhiteList = ((tbExtractedWhiteListDataTable)(this.Table)); }
            public string IPAddress {
                get {
                    return ((string)(this[this.tabletbExtractedWhiteList.columnIPAddress]));
                }
                set { this[this.tabletbExtractedWhiteList.columnIPAddress] = value; }
            }
        }

        public partial class tbExtractedLocalBlackListDataTable : TypedTableBase<tbExtractedLocalBlackListRow> {
            internal DataColumn columnIPAddress;
            internal DataColumn columnRecordNo;
            public tbExtractedLocalBlackListDataTable() {
                this.TableName = "tbExtractedLocalBlackList";
                this.columnIPAddress = new DataColumn("IPAddress", typeof(string));
                base.Columns.Add(this.columnIPAddress);
                this.columnRecordNo = new DataColumn("RecordNo", typeof(int));
                base.Columns.Add(this.columnRecordNo);
                this.PrimaryKey = new DataColumn[] { this.columnIPAddress };
            }
            public int Count { get { return this.Rows.Count; } }
            public tbExtractedLocalBlackListRow this[int index] { get { return ((tbExtractedLocalBlackListRow)(this.Rows[index])); } }
            public tbExtractedLocalBlackListRow AddtbExtractedLocalBlackListRow(string IPAddress, int RecordNo) {
                tbExtractedLocalBlackListRow rowtbExtractedLocalBlackListRow = ((tbExtractedLocalBlackListRow)(this.NewRow()));
                rowtbExtractedLocalBlackListRow.ItemArray = new object[] { IPAddress, RecordNo };
                this.Rows.Add(rowtbExtractedLocalBlackListRow);
                return rowtbExtractedLocalBlackListRow;
            }
            public tbExtractedLocalBlackListRow FindByIPAddress(string IPAddress) { return ((tbExtractedLocalBlackListRow)(this.Rows.Find(new object[] { IPAddress }))); }
            public override DataTable Clone() {
                tbExtractedLocalBlackListDataTable cln = ((tbExtractedLocalBlackListDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new tbExtractedLocalBlackListDataTable(); }
            internal void InitVars() {
                this.columnIPAddress = base.Columns["IPAddress"];
                this.columnRecordNo = base.Columns["RecordNo"];
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbExtractedLocalBlackListRow(builder); }
            protected override Type GetRowType() { return typeof(tbExtractedLocalBlackListRow); }
        }

        public partial class tbExtractedLocalBlackListRow : DataRow {
            private tbExtractedLocalBlackListDataTable tabletbExtractedLocalBlackList;
            internal tbExtractedLocalBlackListRow(DataRowBuilder rb) : base(rb) { this.tabletbExtractedLocalBlackList = ((tbExtractedLocalBlackListDataTable)(this.Table)); }
            public string IPAddress {
                get {
                    return ((string)(this[this.tabletbExtractedLocalBlackList.columnIPAddress]));
                }
                set { this[this.tabletbExtractedLocalBlackList.columnIPAddress] = value; }
            }
        }

        public partial class tbBlockLogDataTable : TypedTableBase<tbBlockLogRow> {
            internal DataColumn columnRecordId;
            internal DataColumn columnIPAddress;
            internal DataColumn columnBlockDate;
            internal DataColumn columnServiceName;
            internal DataColumn columnGeoLocation;
            public tbBlockLogDataTable() {
                this.TableName = "tbBlockLog";
                this.columnRecordId = new DataColumn("RecordId", typeof(int));
                base.Columns.Add(this.columnRecordId);
                this.columnIPAddress = new DataColumn("IPAddress", typeof(string));
                base.Columns.Add(this.columnIPAddress);
                this.columnBlockDate = new DataColumn("BlockDate", typeof(DateTime));
                base.Columns.Add(this.columnBlockDate);
                this.columnServiceName = new DataColumn("ServiceName", typeof(string));
                base.Columns.Add(this.columnServiceName);
                this.columnGeoLocation = new DataColumn("GeoLocation", typeof(string));
                base.Columns.Add(this.columnGeoLocation);
                this.PrimaryKey = new DataColumn[] { this.columnRecordId };
            }
            public int Count { get { return this.Rows.Count; } }
            public tbBlockLogRow this[int index] { get { return ((tbBlockLogRow)(this.Rows[index])); } }
            public override DataTable Clone() {
                tbBlockLogDataTable cln = ((tbBlockLogDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new tbBlockLogDataTable(); }
            internal void InitVars() {
                this.columnRecordId = base.Columns["RecordId"];
                this.columnIPAddress = base.Columns["IPAddress"];
                this.columnBlockDate = base.Columns["BlockDate"];
                this.columnServiceName = base.Columns["ServiceName"];
                this.columnGeoLocation = base.Columns["GeoLocation"];
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbBlockLogRow(builder); }
            protected override Type GetRowType() { return typeof(tbBlockLogRow); }
        }

        public partial class tbBlockLogRow : DataRow {
            private tbBlockLogDataTable tabletbBlockLog;
            internal tbBlockLogRow(DataRowBuilder rb) : base(rb) { this.tabletbBlockLog = ((tbBlockLogDataTable)(this.Table)); }
            public int RecordId {
                get {
                    return ((int)(this[this.tabletbBlockLog.columnRecordId]));
                }
                set { this[this.tabletbBlockLog.columnRecordId] = value; }
            }
            public string IPAddress {
                get {
                    try { return ((string)(this[this.tabletbBlockLog.columnIPAddress])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IPAddress\' in table \'tbBlockLog\' is DBNull.", e); }
                }
                set { this[this.tabletbBlockLog.columnIPAddress] = value; }
            }
            public DateTime BlockDate {
                get {
                    try { return ((DateTime)(this[this.tabletbBlockLog.columnBlockDate])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'BlockDate\' in table \'tbBlockLog\' is DBNull.", e); }
                }
                set { this[this.tabletbBlockLog.columnBlockDate] = value; }
            }
            public string ServiceName {
                get {
                    try { return ((string)(this[this.tabletbBlockLog.columnServiceName])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'ServiceName\' in table \'tbBlockLog\' is DBNull.", e); }
                }
                set { this[this.tabletbBlockLog.columnServiceName] = value; }
            }
            public string GeoLocation {
                get {
                    return this.IsGeoLocationNull() ? string.Empty : ((string)(this[this.tabletbBlockLog.columnGeoLocation]));
                }
                set { this[this.tabletbBlockLog.columnGeoLocation] = value; }
            }
            public bool IsGeoLocationNull() { return this.IsNull(this.tabletbBlockLog.columnGeoLocation); }
        }

        public partial class tbEventHistoryDataTable : TypedTableBase<tbEventHistoryRow> {
            internal DataColumn columnRecordId;
            internal DataColumn columnIPAddress;
            internal DataColumn columnServiceName;
            internal DataColumn columnProviderName;
            internal DataColumn columnEventDate;
            internal DataColumn columnDnsName;
            internal DataColumn columnEventType;
            internal DataColumn columnSayi;
            internal DataColumn columnGeoLocation;
            public tbEventHistoryDataTable() {
                this.TableName = "tbEventHistory";
                this.columnRecordId = new DataColumn("RecordId", typeof(int));
                base.Columns.Add(this.columnRecordId);
                this.columnIPAddress = new DataColumn("IPAddress", typeof(string));
                base.Columns.Add(this.columnIPAddress);
                this.columnServiceName = new DataColumn("ServiceName", typeof(string));
                base.Columns.Add(this.columnServiceName);
                this.columnProviderName = new DataColumn("ProviderName", typeof(string));
                base.Columns.Add(this.columnProviderName);
                this.columnEventDate = new DataColumn("EventDate", typeof(DateTime));
                base.Columns.Add(this.columnEventDate);
                this.columnDnsName = new DataColumn("DnsName", typeof(string));
                base.Columns.Add(this.columnDnsName);
                this.columnEventType = new DataColumn("EventType", typeof(string));
                base.Columns.Add(this.columnEventType);
                this.columnSayi = new DataColumn("Sayi", typeof(int));
                base.Columns.Add(this.columnSayi);
                this.columnGeoLocation = new DataColumn("GeoLocation", typeof(string));
                base.Columns.Add(this.columnGeoLocation);
                this.PrimaryKey = new DataColumn[] { this.columnRecordId };
            }
            public int Count { get { return this.Rows.Count; } }
            public tbEventHistoryRow this[int index] { get { return ((tbEventHistoryRow)(this.Rows[index])); } }
            public override DataTable Clone() {
                tbEventHistoryDataTable cln = ((tbEventHistoryDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new tbEventHistoryDataTable(); }
            internal void InitVars() {
                this.columnRecordId = base.Columns["RecordId"];
                this.columnIPAddress = base.Columns["IPAddress"];
                this.columnServiceName = base.Columns["ServiceName"];
                this.columnProviderName = base.Columns["ProviderName"];
                this.columnEventDate = base.Columns["EventDate"];
                this.columnDnsName = base.Columns["DnsName"];
                this.columnEventType = base.Columns["EventType"];
                this.columnSayi = base.Columns["Sayi"];
                this.columnGeoLocation = base.Columns["GeoLocation"];
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbEventHistoryRow(builder); }
            protected override Type GetRowType() { return typeof(tbEventHistoryRow); }
        }

        public partial class tbEventHistoryRow : DataRow {
            private tbEventHistoryDataTable tabletbEventHistory;
            internal tbEventHistoryRow(DataRowBuilder rb) : base(rb) { this.tabletbEventHistory = ((tbEventHistoryDataTable)(this.Table)); }
            public string IPAddress {
                get {
                    try { return ((string)(this[this.tabletbEventHistory.columnIPAddress])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IPAddress\' in table \'tbEventHistory\' is DBNull.", e); }
                }
                set { this[this.tabletbEventHistory.columnIPAddress] = value; }
            }
            public string ServiceName {
                get {
                    try { return ((string)(this[this.tabletbEventHistory.columnServiceName])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'ServiceName\' in table \'tbEventHistory\' is DBNull.", e); }
                }
                set { this[this.tabletbEventHistory.columnServiceName] = value; }
            }
            public DateTime EventDate {
                get {
                    try { return ((DateTime)(this[this.tabletbEventHistory.columnEventDate])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'EventDate\' in table \'tbEventHistory\' is DBNull.", e); }
                }
                set { this[this.tabletbEventHistory.columnEventDate] = value; }
            }
            public string GeoLocation {
                get {
                    return this.IsGeoLocationNull() ? string.Empty : ((string)(this[this.tabletbEventHistory.columnGeoLocation]));
                }
                set { this[this.tabletbEventHistory.columnGeoLocation] = value; }
            }
            public bool IsGeoLocationNull() { return this.IsNull(this.tabletbEventHistory.columnGeoLocation); }
        }

        public partial class tbReportCountsDataTable : TypedTableBase<tbReportCountsRow> {
            internal DataColumn columnServiceName;
            internal DataColumn columnSayi;
            public tbReportCountsDataTable() {
                this.TableName = "tbReportCounts";
                this.columnServiceName = new DataColumn("ServiceName", typeof(string));
                base.Columns.Add(this.columnServiceName);
                this.columnSayi = new DataColumn("Sayi", typeof(int));
                base.Columns.Add(this.columnSayi);
                this.PrimaryKey = new DataColumn[] { this.columnServiceName };
            }
            public int Count { get { return this.Rows.Count; } }
            public tbReportCountsRow this[int index] { get { return ((tbReportCountsRow)(this.Rows[index])); } }
            public tbReportCountsRow FindByServiceName(string ServiceName) { return ((tbReportCountsRow)(this.Rows.Find(new object[] { ServiceName }))); }
            public override DataTable Clone() {
                tbReportCountsDataTable cln = ((tbReportCountsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new tbReportCountsDataTable(); }
            internal void InitVars() {
                this.columnServiceName = base.Columns["ServiceName"];
                this.columnSayi = base.Columns["Sayi"];
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbReportCountsRow(builder); }
            protected override Type GetRowType() { return typeof(tbReportCountsRow); }
        }

        public partial class tbReportCountsRow : DataRow {
            private tbReportCountsDataTable tabletbReportCounts;
            internal tbReportCountsRow(DataRowBuilder rb) : base(rb) { this.tabletbReportCounts = ((tbReportCountsDataTable)(this.Table)); }
            public string ServiceName {
                get {
                    return ((string)(this[this.tabletbReportCounts.columnServiceName]));
                }
                set { this[this.tabletbReportCounts.columnServiceName] = value; }
            }
            public int Sayi {
                get {
                    try { return ((int)(this[this.tabletbReportCounts.columnSayi])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'Sayi\' in table \'tbReportCounts\' is DBNull.", e); }
                }
                set { this[this.tabletbReportCounts.columnSayi] = value; }
            }
        }
    }
}

namespace NorteNix.Data.DsListTableAdapters {
    public partial class tbBlockTempTableAdapter : System.ComponentModel.Component {
        private SqlCeDataAdapter _adapter;
        private SqlCeConnection _connection;
        private SqlCeCommand[] _commandCollection;
        public tbBlockTempTableAdapter() { this.ClearBeforeFill = true; }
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
                this.Adapter.InsertCommand.Connection = value;
                this.Adapter.DeleteCommand.Connection = value;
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
            this._adapter.DeleteCommand = new SqlCeCommand("DELETE FROM tbBlockTemp WHERE IPAddress = @Original_IPAddress", this.Connection);
            this._adapter.DeleteCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@Original_IPAddress", SourceColumn = "IPAddress", SourceVersion = DataRowVersion.Original });
            this._adapter.InsertCommand = new SqlCeCommand("INSERT INTO tbBlockTemp (IPAddress) VALUES (@IPAddress)", this.Connection);
            this._adapter.InsertCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress", SourceColumn = "IPAddress" });
        }
        private void InitConnection() { this._connection = new SqlCeConnection(NorteNix.Service.DbHelper.DbConnectionString); }
        private void InitCommandCollection() {
            this._commandCollection = new SqlCeCommand[1];
            this._commandCollection[0] = new SqlCeCommand("SELECT IPAddress FROM tbBlockTemp", this.Connection);
        }
        public virtual int Fill(DsList.tbBlockTempDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            return this.Adapter.Fill(dataTable);
        }
        public virtual int Update(DsList.tbBlockTempDataTable dataTable) { return this.Adapter.Update(dataTable); }
    }

    public partial class tbDynamicBlockListTableAdapter : System.ComponentModel.Component {
        private SqlCeDataAdapter _adapter;
        private SqlCeConnection _connection;
        private SqlCeCommand[] _commandCollection;
        public tbDynamicBlockListTableAdapter() { this.ClearBeforeFill = true; }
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
            this._commandCollection[0] = new SqlCeCommand("SELECT IPAddress, BlockDate, BlockRemoveDate FROM tbDynamicBlockList", this.Connection);
        }
        public virtual int Fill(DsList.tbDynamicBlockListDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            return this.Adapter.Fill(dataTable);
        }
    }

    public partial class tbGlobalBlackListTableAdapter : System.ComponentModel.Component {
        private SqlCeDataAdapter _adapter;
        private SqlCeConnection _connection;
        private SqlCeCommand[] _commandCollection;
        public tbGlobalBlackListTableAdapter() { this.ClearBeforeFill = true; }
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
                this.Adapter.InsertCommand.Connection = value;
                this.Adapter.DeleteCommand.Connection = value;
                this.Adapter.UpdateCommand.Connection = value;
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
            this._adapter.DeleteCommand = new SqlCeCommand("DELETE FROM tbGlobalBlackList WHERE IPAddress = @Original_IPAddress", this.Connection);
            this._adapter.DeleteCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@Original_IPAddress", SourceColumn = "IPAddress", SourceVersion = DataRowVersion.Original });
            this._adapter.InsertCommand = new SqlCeCommand("INSERT INTO tbGlobalBlackList (IPAddress, Country, CountryCode, ChangeDate, IsAllow, Hostname, AccessToDownload) VALUES (@IPAddress, @Country, @CountryCode, @ChangeDate, @IsAllow, @Hostname, @AccessToDownload)", this.Connection);
            this._adapter.InsertCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress", SourceColumn = "IPAddress" });
            this._adapter.InsertCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@Country", SourceColumn = "Country" });
            this._adapter.InsertCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@CountryCode", SourceColumn = "CountryCode" });
            this._adapter.InsertCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@ChangeDate", SourceColumn = "ChangeDate" });
            this._adapter.InsertCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@IsAllow", SourceColumn = "IsAllow" });
            this._adapter.InsertCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@Hostname", SourceColumn = "Hostname" });
            this._adapter.InsertCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@AccessToDownload", SourceColumn = "AccessToDownload" });
            this._adapter.UpdateCommand = new SqlCeCommand("UPDATE tbGlobalBlackList SET IPAddress = @IPAddress, Country = @Country, CountryCode = @CountryCode, ChangeDate = @ChangeDate, IsAllow = @IsAllow, Hostname = @Hostname, AccessToDownload = @AccessToDownload WHERE IPAddress = @Original_IPAddress", this.Connection);
            this._adapter.UpdateCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress", SourceColumn = "IPAddress" });
            this._adapter.UpdateCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@Country", SourceColumn = "Country" });
            this._adapter.UpdateCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@CountryCode", SourceColumn = "CountryCode" });
            this._adapter.UpdateCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@ChangeDate", SourceColumn = "ChangeDate" });
            this._adapter.UpdateCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@IsAllow", SourceColumn = "IsAllow" });
            this._adapter.UpdateCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@Hostname", SourceColumn = "Hostname" });
            this._adapter.UpdateCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@AccessToDownload", SourceColumn = "AccessToDownload" });
            this._adapter.UpdateCommand.Parameters.Add(new SqlCeParameter() { ParameterName = "@Original_IPAddress", SourceColumn = "IPAddress", SourceVersion = DataRowVersion.Original });
        }
        private void InitConnection() { this._connection = new SqlCeConnection(NorteNix.Service.DbHelper.DbConnectionString); }
        private void InitCommandCollection() {
            this._commandCollection = new SqlCeCommand[1];
            this._commandCollection[0] = new SqlCeCommand("SELECT IPAddress, Country, CountryCode, ChangeDate, IsAllow, Hostname, AccessToDownload FROM tbGlobalBlackList", this.Connection);
        }
        public virtual int Fill(DsList.tbGlobalBlackListDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            return this.Adapter.Fill(dataTable);
        }
        public virtual int Update(DsList.tbGlobalBlackListDataTable dataTable) { return this.Adapter.Update(dataTable); }
    }

    public partial class tbLocalBlackListTableAdapter : System.ComponentModel.Component {
        private SqlCeDataAdapter _adapter;
        private SqlCeConnection _connection;
        private SqlCeCommand[] _commandCollection;
        public tbLocalBlackListTableAdapter() { this.ClearBeforeFill = true; }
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
            this._commandCollection[0] = new SqlCeCommand("SELECT RecordNo, IPorRange, IsActive, AddDate FROM tbLocalBlackList WHERE IsActive = 1", this.Connection);
        }
        public virtual int FillActiveBlackList(DsList.tbLocalBlackListDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            return this.Adapter.Fill(dataTable);
        }
    }

    public partial class tbLocalBlackListWsTableAdapter : System.ComponentModel.Component {
        private SqlCeDataAdapter _adapter;
        private SqlCeConnection _connection;
        private SqlCeCommand[] _commandCollection;
        public tbLocalBlackListWsTableAdapter() { this.ClearBeforeFill = true; }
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
            this._commandCollection[0] = new SqlCeCommand("SELECT RecordNo, IPorRange, AddDate FROM tbLocalBlackList WHERE IsActive = 1 AND IsSended = 0", this.Connection);
        }
        public virtual int FillUnSended(DsList.tbLocalBlackListWsDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            return this.Adapter.Fill(dataTable);
        }
    }

    public partial class tbWhiteListTableAdapter : System.ComponentModel.Component {
        private SqlCeDataAdapter _adapter;
        private SqlCeConnection _connection;
        private SqlCeCommand[] _commandCollection;
        public tbWhiteListTableAdapter() { this.ClearBeforeFill = true; }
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
            this._commandCollection[0] = new SqlCeCommand("SELECT RecordNo, IPorRange FROM tbWhiteList", this.Connection);
        }
        public virtual int Fill(DsList.tbWhiteListDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            return this.Adapter.Fill(dataTable);
        }
    }

    public partial class tbBlockLogTableAdapter : System.ComponentModel.Component {
        private SqlCeDataAdapter _adapter;
        private SqlCeConnection _connection;
        private SqlCeCommand[] _commandCollection;
        public tbBlockLogTableAdapter() { this.ClearBeforeFill = true; }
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
            this._commandCollection = new SqlCeCommand[2];
            this._commandCollection[0] = new SqlCeCommand("SELECT RecordId, IPAddress, BlockDate, ServiceName, GeoLocation FROM tbBlockLog WHERE IsSended = 0", this.Connection);
            this._commandCollection[1] = new SqlCeCommand("SELECT RecordId, IPAddress, BlockDate, ServiceName, GeoLocation FROM tbBlockLog WHERE BlockDate >= @StartDate AND BlockDate <= @EndDate ORDER BY BlockDate", this.Connection);
            this._commandCollection[1].Parameters.Add(new SqlCeParameter() { ParameterName = "@StartDate" });
            this._commandCollection[1].Parameters.Add(new SqlCeParameter() { ParameterName = "@EndDate" });
        }
        public virtual int FillUnSended(DsList.tbBlockLogDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            return this.Adapter.Fill(dataTable);
        }
        public virtual int FillByDate(DsList.tbBlockLogDataTable dataTable, DateTime StartDate, DateTime EndDate) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            this.Adapter.SelectCommand.Parameters[0].Value = ((DateTime)(StartDate));
            this.Adapter.SelectCommand.Parameters[1].Value = ((DateTime)(EndDate));
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            return this.Adapter.Fill(dataTable);
        }
    }

    public partial class tbEventHistoryTableAdapter : System.ComponentModel.Component {
        private SqlCeDataAdapter _adapter;
        private SqlCeConnection _connection;
        private SqlCeCommand[] _commandCollection;
        public tbEventHistoryTableAdapter() { this.ClearBeforeFill = true; }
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
            this._commandCollection[0] = new SqlCeCommand("SELECT RecordId, IPAddress, ServiceName, ProviderName, EventDate, DnsName, EventType, Sayi, GeoLocation FROM tbEventHistory WHERE EventDate >= @StartDate AND EventDate <= @EndDate ORDER BY EventDate", this.Connection);
            this._commandCollection[0].Parameters.Add(new SqlCeParameter() { ParameterName = "@StartDate" });
            this._commandCollection[0].Parameters.Add(new SqlCeParameter() { ParameterName = "@EndDate" });
        }
        public virtual int FillByDate(DsList.tbEventHistoryDataTable dataTable, DateTime StartDate, DateTime EndDate) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            this.Adapter.SelectCommand.Parameters[0].Value = ((DateTime)(StartDate));
            this.Adapter.SelectCommand.Parameters[1].Value = ((DateTime)(EndDate));
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            return this.Adapter.Fill(dataTable);
        }
    }

    public partial class tbReportCountsTableAdapter : System.ComponentModel.Component {
        private SqlCeDataAdapter _adapter;
        private SqlCeConnection _connection;
        private SqlCeCommand[] _commandCollection;
        public tbReportCountsTableAdapter() { this.ClearBeforeFill = true; }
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
            this._commandCollection = new SqlCeCommand[2];
            this._commandCollection[0] = new SqlCeCommand("SELECT ServiceName, COUNT(*) AS Sayi FROM tbBlockLog WHERE BlockDate >= @StartDate AND BlockDate <= @EndDate GROUP BY ServiceName", this.Connection);
            this._commandCollection[0].Parameters.Add(new SqlCeParameter() { ParameterName = "@StartDate" });
            this._commandCollection[0].Parameters.Add(new SqlCeParameter() { ParameterName = "@EndDate" });
            this._commandCollection[1] = new SqlCeCommand("SELECT ServiceName, SUM(Sayi) AS Sayi FROM tbEventHistory WHERE EventDate >= @StartDate AND EventDate <= @EndDate GROUP BY ServiceName", this.Connection);
            this._commandCollection[1].Parameters.Add(new SqlCeParameter() { ParameterName = "@StartDate" });
            this._commandCollection[1].Parameters.Add(new SqlCeParameter() { ParameterName = "@EndDate" });
        }
        public virtual int FillBlockCountsByService(DsList.tbReportCountsDataTable dataTable, DateTime StartDate, DateTime EndDate) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            this.Adapter.SelectCommand.Parameters[0].Value = ((DateTime)(StartDate));
            this.Adapter.SelectCommand.Parameters[1].Value = ((DateTime)(EndDate));
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            return this.Adapter.Fill(dataTable);
        }
        public virtual int FillFailCountsByService(DsList.tbReportCountsDataTable dataTable, DateTime StartDate, DateTime EndDate) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            this.Adapter.SelectCommand.Parameters[0].Value = ((DateTime)(StartDate));
            this.Adapter.SelectCommand.Parameters[1].Value = ((DateTime)(EndDate));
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
            this._commandCollection = new IDbCommand[30];
            this._commandCollection[0] = new SqlCeCommand("INSERT INTO tbBlockTemp (IPAddress) VALUES (@IPAddress)", connection);
            ((SqlCeCommand)(this._commandCollection[0])).Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress" });
            this._commandCollection[1] = new SqlCeCommand("SELECT COUNT(*) FROM tbBlockTemp WHERE IPAddress = @IPAddress", connection);
            ((SqlCeCommand)(this._commandCollection[1])).Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress" });
            this._commandCollection[2] = new SqlCeCommand("DELETE FROM tbBlockTemp", connection);
            this._commandCollection[3] = new SqlCeCommand("DELETE FROM tbBlockTemp WHERE IPAddress IN (SELECT IPAddress FROM tbDynamicBlockList WHERE BlockRemoveDate <= GETDATE()) AND IPAddress NOT IN (SELECT IPorRange FROM tbLocalBlackList WHERE IsActive = 1)", connection);
            this._commandCollection[4] = new SqlCeCommand("INSERT INTO tbAllEvents (IPAddress, RuleId, EventDate) VALUES (@IPAddress, @RuleId, @EventDate)", connection);
            ((SqlCeCommand)(this._commandCollection[4])).Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress" });
            ((SqlCeCommand)(this._commandCollection[4])).Parameters.Add(new SqlCeParameter() { ParameterName = "@RuleId" });
            ((SqlCeCommand)(this._commandCollection[4])).Parameters.Add(new SqlCeParameter() { ParameterName = "@EventDate" });
            this._commandCollection[5] = new SqlCeCommand("SELECT COUNT(*) FROM tbAllEvents WHERE IPAddress = @IPAddress", connection);
            ((SqlCeCommand)(this._commandCollection[5])).Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress" });
            this._commandCollection[6] = new SqlCeCommand("DELETE FROM tbAllEvents WHERE IPAddress = @IPAddress", connection);
            ((SqlCeCommand)(this._commandCollection[6])).Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress" });
            this._commandCollection[7] = new SqlCeCommand("DELETE FROM tbAllEvents WHERE EventDate < @Date", connection);
            ((SqlCeCommand)(this._commandCollection[7])).Parameters.Add(new SqlCeParameter() { ParameterName = "@Date" });
            this._commandCollection[8] = new SqlCeCommand("DELETE FROM tbAllEvents", connection);
            this._commandCollection[9] = new SqlCeCommand("INSERT INTO tbEventHistory (IPAddress, ServiceName, ProviderName, EventDate, DnsName, EventType, Sayi) VALUES (@IPAddress, @ServiceName, @ProviderName, @EventDate, @DnsName, @EventType, @Sayi)", connection);
            ((SqlCeCommand)(this._commandCollection[9])).Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress" });
            ((SqlCeCommand)(this._commandCollection[9])).Parameters.Add(new SqlCeParameter() { ParameterName = "@ServiceName" });
            ((SqlCeCommand)(this._commandCollection[9])).Parameters.Add(new SqlCeParameter() { ParameterName = "@ProviderName" });
            ((SqlCeCommand)(this._commandCollection[9])).Parameters.Add(new SqlCeParameter() { ParameterName = "@EventDate" });
            ((SqlCeCommand)(this._commandCollection[9])).Parameters.Add(new SqlCeParameter() { ParameterName = "@DnsName" });
            ((SqlCeCommand)(this._commandCollection[9])).Parameters.Add(new SqlCeParameter() { ParameterName = "@EventType" });
            ((SqlCeCommand)(this._commandCollection[9])).Parameters.Add(new SqlCeParameter() { ParameterName = "@Sayi" });
            this._commandCollection[10] = new SqlCeCommand("DELETE FROM tbEventHistory WHERE EventDate < @Date", connection);
            ((SqlCeCommand)(this._commandCollection[10])).Parameters.Add(new SqlCeParameter() { ParameterName = "@Date" });
            this._commandCollection[11] = new SqlCeCommand("DELETE FROM tbEventHistory WHERE RecordId <= (SELECT MAX(RecordId) FROM tbEventHistory) - 100000", connection);
            this._commandCollection[12] = new SqlCeCommand("INSERT INTO tbBlockLog (IPAddress, BlockDate, ServiceName, IsSended) VALUES (@IPAddress, @BlockDate, @ServiceName, 0)", connection);
            ((SqlCeCommand)(this._commandCollection[12])).Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress" });
            ((SqlCeCommand)(this._commandCollection[12])).Parameters.Add(new SqlCeParameter() { ParameterName = "@BlockDate" });
            ((SqlCeCommand)(this._commandCollection[12])).Parameters.Add(new SqlCeParameter() { ParameterName = "@ServiceName" });
            this._commandCollection[13] = new SqlCeCommand("SELECT COUNT(*) FROM tbBlockLog WHERE IPAddress = @IPAddress", connection);
            ((SqlCeCommand)(this._commandCollection[13])).Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress" });
            this._commandCollection[14] = new SqlCeCommand("DELETE FROM tbBlockLog WHERE BlockDate < @Date", connection);
            ((SqlCeCommand)(this._commandCollection[14])).Parameters.Add(new SqlCeParameter() { ParameterName = "@Date" });
            this._commandCollection[15] = new SqlCeCommand("DELETE FROM tbBlockLog WHERE RecordId <= (SELECT MAX(RecordId) FROM tbBlockLog) - 100000", connection);
            this._commandCollection[16] = new SqlCeCommand("DELETE FROM tbBlockLog", connection);
            this._commandCollection[17] = new SqlCeCommand("UPDATE tbBlockLog SET IsSended = 1 WHERE RecordId = @RecordId", connection);
            ((SqlCeCommand)(this._commandCollection[17])).Parameters.Add(new SqlCeParameter() { ParameterName = "@RecordId" });
            this._commandCollection[18] = new SqlCeCommand("SELECT COUNT(*) FROM tbBlockLog WHERE BlockDate > @Date", connection);
            ((SqlCeCommand)(this._commandCollection[18])).Parameters.Add(new SqlCeParameter() { ParameterName = "@Date" });
            this._commandCollection[19] = new SqlCeCommand("SELECT MAX(BlockDate) FROM tbBlockLog", connection);
            this._commandCollection[20] = new SqlCeCommand("SELECT COUNT(*) FROM tbBlockTemp", connection);
            this._commandCollection[21] = new SqlCeCommand("SELECT COUNT(*) FROM tbDynamicBlockList WHERE IPAddress = @IPAddress", connection);
            ((SqlCeCommand)(this._commandCollection[21])).Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress" });
            this._commandCollection[22] = new SqlCeCommand("INSERT INTO tbDynamicBlockList (IPAddress, BlockDate, BlockRemoveDate) VALUES (@IPAddress, GETDATE(), @BlockRemoveDate)", connection);
            ((SqlCeCommand)(this._commandCollection[22])).Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress" });
            ((SqlCeCommand)(this._commandCollection[22])).Parameters.Add(new SqlCeParameter() { ParameterName = "@BlockRemoveDate" });
            this._commandCollection[23] = new SqlCeCommand("UPDATE tbDynamicBlockList SET BlockDate = GETDATE(), BlockRemoveDate = @BlockRemoveDate WHERE IPAddress = @IPAddress", connection);
            ((SqlCeCommand)(this._commandCollection[23])).Parameters.Add(new SqlCeParameter() { ParameterName = "@BlockRemoveDate" });
            ((SqlCeCommand)(this._commandCollection[23])).Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress" });
            this._commandCollection[24] = new SqlCeCommand("DELETE FROM tbDynamicBlockList WHERE IPAddress = @IPAddress", connection);
            ((SqlCeCommand)(this._commandCollection[24])).Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress" });
            this._commandCollection[25] = new SqlCeCommand("DELETE FROM tbDynamicBlockList WHERE BlockRemoveDate <= GETDATE()", connection);
            this._commandCollection[26] = new SqlCeCommand("SELECT COUNT(*) FROM tbLocalBlackList WHERE IPorRange = @IPAddress", connection);
            ((SqlCeCommand)(this._commandCollection[26])).Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress" });
            this._commandCollection[27] = new SqlCeCommand("INSERT INTO tbLocalBlackList (IPorRange, IsActive, AddDate, IsSended) VALUES (@IPAddress, 1, @AddDate, 0)", connection);
            ((SqlCeCommand)(this._commandCollection[27])).Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress" });
            ((SqlCeCommand)(this._commandCollection[27])).Parameters.Add(new SqlCeParameter() { ParameterName = "@AddDate" });
            this._commandCollection[28] = new SqlCeCommand("UPDATE tbLocalBlackList SET IsActive = 1, AddDate = @AddDate WHERE IPorRange = @IPAddress", connection);
            ((SqlCeCommand)(this._commandCollection[28])).Parameters.Add(new SqlCeParameter() { ParameterName = "@AddDate" });
            ((SqlCeCommand)(this._commandCollection[28])).Parameters.Add(new SqlCeParameter() { ParameterName = "@IPAddress" });
            this._commandCollection[29] = new SqlCeCommand("UPDATE tbLocalBlackList SET IsSended = 1 WHERE RecordNo = @RecordNo", connection);
            ((SqlCeCommand)(this._commandCollection[29])).Parameters.Add(new SqlCeParameter() { ParameterName = "@RecordNo" });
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
        public virtual int AddIPToBlockTemp(string IPAddress) { return ((int)(this.Execute(0, false, IPAddress))); }
        public virtual int? IsIPInBlockTemp(string IPAddress) {
            object returnValue = this.Execute(1, true, IPAddress);
            if (((returnValue == null) || (returnValue is DBNull))) {
                return null;
            }
            return Convert.ToInt32(returnValue);
        }
        public virtual int ClearBlockTemp() { return ((int)(this.Execute(2, false))); }
        public virtual int RemoveExpiredIPFromBlockTemp() { return ((int)(this.Execute(3, false))); }
        public virtual int AddIPToAllEvents(string IPAddress, int RuleId, DateTime EventDate) { return ((int)(this.Execute(4, false, IPAddress, RuleId, EventDate))); }
        public virtual int? GetIPFailCountInAllEvents(string IPAddress) {
            object returnValue = this.Execute(5, true, IPAddress);
            if (((returnValue == null) || (returnValue is DBNull))) {
                return null;
            }
            return Convert.ToInt32(returnValue);
        }
        public virtual int DeleteIPFromAllEvents(string IPAddress) { return ((int)(this.Execute(6, false, IPAddress))); }
        public virtual int ResetEventCounters(DateTime Date) { return ((int)(this.Execute(7, false, Date))); }
        public virtual int ClearAllEventUnDeleteds() { return ((int)(this.Execute(8, false))); }
        public virtual int AddEventToHistory(string IPAddress, string ServiceName, string ProviderName, DateTime EventDate, string DnsName, string EventType, int Sayi) { return ((int)(this.Execute(9, false, IPAddress, ServiceName, ProviderName, EventDate, DnsName, EventType, Sayi))); }
        public virtual int ClearEventHistory(DateTime Date) { return ((int)(this.Execute(10, false, Date))); }
        public virtual int ClearEventHistoryMax() { return ((int)(this.Execute(11, false))); }
        public virtual int AddIPToBlockLog(string IPAddress, DateTime BlockDate, string ServiceName) { return ((int)(this.Execute(12, false, IPAddress, BlockDate, ServiceName))); }
        public virtual int? GetIPBlockCount(string IPAddress) {
            object returnValue = this.Execute(13, true, IPAddress);
            if (((returnValue == null) || (returnValue is DBNull))) {
                return null;
            }
            return Convert.ToInt32(returnValue);
        }
        public virtual int ClearBlockLog(DateTime Date) { return ((int)(this.Execute(14, false, Date))); }
        public virtual int ClearBlockLogMax() { return ((int)(this.Execute(15, false))); }
        public virtual int ClearBlockLogAll() { return ((int)(this.Execute(16, false))); }
        public virtual int SetBlockLogSended(int RecordId) { return ((int)(this.Execute(17, false, RecordId))); }
        public virtual int? GetNewFirewallBlockCount(DateTime Date) {
            object returnValue = this.Execute(18, true, Date);
            if (((returnValue == null) || (returnValue is DBNull))) {
                return null;
            }
            return Convert.ToInt32(returnValue);
        }
        public virtual DateTime? GetLastFirewallBlockDate() {
            object returnValue = this.Execute(19, true);
            if (((returnValue == null) || (returnValue is DBNull))) {
                return null;
            }
            return Convert.ToDateTime(returnValue, System.Globalization.CultureInfo.InvariantCulture);
        }
        public virtual int? GetFirewallBlockCount() {
            object returnValue = this.Execute(20, true);
            if (((returnValue == null) || (returnValue is DBNull))) {
                return null;
            }
            return Convert.ToInt32(returnValue);
        }
        public virtual int? IsIPInDynamicBlockList(string IPAddress) {
            object returnValue = this.Execute(21, true, IPAddress);
            if (((returnValue == null) || (returnValue is DBNull))) {
                return null;
            }
            return Convert.ToInt32(returnValue);
        }
        public virtual int AddIPToDynamicBlockList(string IPAddress, DateTime BlockRemoveDate) { return ((int)(this.Execute(22, false, IPAddress, BlockRemoveDate))); }
        public virtual int UpdateIPBlockRemoveDateInDynamicBlockList(DateTime BlockRemoveDate, string IPAddress) { return ((int)(this.Execute(23, false, BlockRemoveDate, IPAddress))); }
        public virtual int DeleteIPFromDynamicBlockList(string IPAddress) { return ((int)(this.Execute(24, false, IPAddress))); }
        public virtual int ClearExpiredBlocks() { return ((int)(this.Execute(25, false))); }
        public virtual int? IsIPInLocalBlackList(string IPAddress) {
            object returnValue = this.Execute(26, true, IPAddress);
            if (((returnValue == null) || (returnValue is DBNull))) {
                return null;
            }
            return Convert.ToInt32(returnValue);
        }
        public virtual int AddIPToLocalBlackList(string IPAddress, DateTime AddDate) { return ((int)(this.Execute(27, false, IPAddress, AddDate))); }
        public virtual int UpdateIPInLocalBlackList(DateTime AddDate, string IPAddress) { return ((int)(this.Execute(28, false, AddDate, IPAddress))); }
        public virtual int SetLocalBlackListItemSended(int RecordNo) { return ((int)(this.Execute(29, false, RecordNo))); }
    }
}

#pragma warning restore 1591
