#pragma warning disable 1591

using System;
using System.Data;
using System.Data.SqlServerCe;

namespace NorteNix.Data {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DsConfig : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tbProgramConfigDataTable : global::System.Data.TypedTableBase<tbProgramConfigRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public tbProgramConfigRow AddtbProgramConfigRow(bool IsRequirePassword, string UserPassword, bool IsMinimizeToTray, string ThemeName, bool IsGlobalBlackListActive, System.DateTime LastGlobalBlackListUpdateDate, bool IsDailyReport, bool IsWeeklyReport, System.DateTime ReportSendTime, string MailSmtpServer, int MailSmtpPort, bool MailIsSSL, string MailUserName, string MailPassword, string MailSenderName, string ReportRecieverMailAddress, bool IsSendMailWhenServiceStopped, bool IsShowSuperTooltips, int FailBlockCount, int ClearAllEventsDay, int ClearBlockLogMonths, int RecordId, int BlockHours, int AutoBlackListCount, int AutoResetCounterHours, bool IsSendMailWhenBlocked, System.DateTime LastDailyMailDate, System.DateTime LastWeeklyMailDate, byte WeeklyMailStartDay, int SocketServerPort, string SecurityKey, string SenderMailAddress, bool IsURLScanProtectionOn, int CustomerId, string ProductKey, bool IsTrial, System.DateTime TrialStartDate, System.DateTime TrialEndDate, int FtpLogScanPeriod, int UrlScanLogScanPeriod, bool IsAutoStartFirewall, bool IsAddWhiteListedEventHistory, bool IsAuditOnlyMode, bool IsSendErrorReport, bool IsSendFails, bool IsOp1, bool IsOp2, bool IsOp3, bool IsOp4, bool IsOp5, System.DateTime DtOp1, System.DateTime DtOp2, System.DateTime DtOp3, System.DateTime DtOp4, System.DateTime DtOp5, string StrOp1, string StrOp2, string StrOp3, string StrOp4, string StrOp5, int IntOp1, int IntOp2, int IntOp3, int IntOp4, int IntOp5, System.DateTime LastSendFirewallBlockLogDate) {
                tbProgramConfigRow rowtbProgramConfigRow = ((tbProgramConfigRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        IsRequirePassword,
                        UserPassword,
                        IsMinimizeToTray,
                        ThemeName,
                        IsGlobalBlackListActive,
                        LastGlobalBlackListUpdateDate,
                        IsDailyReport,
                        IsWeeklyReport,
                        ReportSendTime,
                        MailSmtpServer,
                        MailSmtpPort,
                        MailIsSSL,
                        MailUserName,
                        MailPassword,
                        MailSenderName,
                        ReportRecieverMailAddress,
                        IsSendMailWhenServiceStopped,
                        IsShowSuperTooltips,
                        FailBlockCount,
                        ClearAllEventsDay,
                        ClearBlockLogMonths,
                        RecordId,
                        BlockHours,
                        AutoBlackListCount,
                        AutoResetCounterHours,
                        IsSendMailWhenBlocked,
                        LastDailyMailDate,
                        LastWeeklyMailDate,
                        WeeklyMailStartDay,
                        SocketServerPort,
                        SecurityKey,
                        SenderMailAddress,
                        IsURLScanProtectionOn,
                        CustomerId,
                        ProductKey,
                        IsTrial,
                        TrialStartDate,
                        TrialEndDate,
                        FtpLogScanPeriod,
                        UrlScanLogScanPeriod,
                        IsAutoStartFirewall,
                        IsAddWhiteListedEventHistory,
                        IsAuditOnlyMode,
                        IsSendErrorReport,
                        IsSendFails,
                        IsOp1,
                        IsOp2,
                        IsOp3,
                        IsOp4,
                        IsOp5,
                        DtOp1,
                        DtOp2,
                        DtOp3,
                        DtOp4,
                        DtOp5,
                        StrOp1,
                        StrOp2,
                        StrOp3,
                        StrOp4,
                        StrOp5,
                        IntOp1,
                        IntOp2,
                        IntOp3,
                        IntOp4,
                        IntOp5,
                        LastSendFirewallBlockLogDate};
                rowtbProgramConfigRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtbProgramConfigRow);
                return rowtbProgramConfigRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public tbProgramConfigRow FindByRecordId(int RecordId) {
                return ((tbProgramConfigRow)(this.Rows.Find(new object[] {
                            RecordId})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                tbProgramConfigDataTable cln = ((tbProgramConfigDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tbProgramConfigDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnIsRequirePassword = base.Columns["IsRequirePassword"];
                this.columnUserPassword = base.Columns["UserPassword"];
                this.columnIsMinimizeToTray = base.Columns["IsMinimizeToTray"];
                this.columnThemeName = base.Columns["ThemeName"];
                this.columnIsGlobalBlackListActive = base.Columns["IsGlobalBlackListActive"];
                this.columnLastGlobalBlackListUpdateDate = base.Columns["LastGlobalBlackListUpdateDate"];
                this.columnIsDailyReport = base.Columns["IsDailyReport"];
                this.columnIsWeeklyReport = base.Columns["IsWeeklyReport"];
                this.columnReportSendTime = base.Columns["ReportSendTime"];
                this.columnMailSmtpServer = base.Columns["MailSmtpServer"];
                this.columnMailSmtpPort = base.Columns["MailSmtpPort"];
                this.columnMailIsSSL = base.Columns["MailIsSSL"];
                this.columnMailUserName = base.Columns["MailUserName"];
                this.columnMailPassword = base.Columns["MailPassword"];
                this.columnMailSenderName = base.Columns["MailSenderName"];
                this.columnReportRecieverMailAddress = base.Columns["ReportRecieverMailAddress"];
                this.columnIsSendMailWhenServiceStopped = base.Columns["IsSendMailWhenServiceStopped"];
                this.columnIsShowSuperTooltips = base.Columns["IsShowSuperTooltips"];
                this.columnFailBlockCount = base.Columns["FailBlockCount"];
                this.columnClearAllEventsDay = base.Columns["ClearAllEventsDay"];
                this.columnClearBlockLogMonths = base.Columns["ClearBlockLogMonths"];
                this.columnRecordId = base.Columns["RecordId"];
                this.columnBlockHours = base.Columns["BlockHours"];
                this.columnAutoBlackListCount = base.Columns["AutoBlackListCount"];
                this.columnAutoResetCounterHours = base.Columns["AutoResetCounterHours"];
                this.columnIsSendMailWhenBlocked = base.Columns["IsSendMailWhenBlocked"];
                this.columnLastDailyMailDate = base.Columns["LastDailyMailDate"];
                this.columnLastWeeklyMailDate = base.Columns["LastWeeklyMailDate"];
                this.columnWeeklyMailStartDay = base.Columns["WeeklyMailStartDay"];
                this.columnSocketServerPort = base.Columns["SocketServerPort"];
                this.columnSecurityKey = base.Columns["SecurityKey"];
                this.columnSenderMailAddress = base.Columns["SenderMailAddress"];
                this.columnIsURLScanProtectionOn = base.Columns["IsURLScanProtectionOn"];
                this.columnCustomerId = base.Columns["CustomerId"];
                this.columnProductKey = base.Columns["ProductKey"];
                this.columnIsTrial = base.Columns["IsTrial"];
                this.columnTrialStartDate = base.Columns["TrialStartDate"];
                this.columnTrialEndDate = base.Columns["TrialEndDate"];
                this.columnFtpLogScanPeriod = base.Columns["FtpLogScanPeriod"];
                this.columnUrlScanLogScanPeriod = base.Columns["UrlScanLogScanPeriod"];
                this.columnIsAutoStartFirewall = base.Columns["IsAutoStartFirewall"];
                this.columnIsAddWhiteListedEventHistory = base.Columns["IsAddWhiteListedEventHistory"];
                this.columnIsAuditOnlyMode = base.Columns["IsAuditOnlyMode"];
                this.columnIsSendErrorReport = base.Columns["IsSendErrorReport"];
                this.columnIsSendFails = base.Columns["IsSendFails"];
                this.columnIsOp1 = base.Columns["IsOp1"];
                this.columnIsOp2 = base.Columns["IsOp2"];
                this.columnIsOp3 = base.Columns["IsOp3"];
                this.columnIsOp4 = base.Columns["IsOp4"];
                this.columnIsOp5 = base.Columns["IsOp5"];
                this.columnDtOp1 = base.Columns["DtOp1"];
                this.columnDtOp2 = base.Columns["DtOp2"];
                this.columnDtOp3 = base.Columns["DtOp3"];
                this.columnDtOp4 = base.Columns["DtOp4"];
                this.columnDtOp5 = base.Columns["DtOp5"];
                this.columnStrOp1 = base.Columns["StrOp1"];
                this.columnStrOp2 = base.Columns["StrOp2"];
                this.columnStrOp3 = base.Columns["StrOp3"];
                this.columnStrOp4 = base.Columns["StrOp4"];
                this.columnStrOp5 = base.Columns["StrOp5"];
                this.columnIntOp1 = base.Columns["IntOp1"];
                this.columnIntOp2 = base.Columns["IntOp2"];
                this.columnIntOp3 = base.Columns["IntOp3"];
                this.columnIntOp4 = base.Columns["IntOp4"];
                this.columnIntOp5 = base.Columns["IntOp5"];
                this.columnLastSendFirewallBlockLogDate = base.Columns["LastSendFirewallBlockLogDate"];
            }
        }
    }
}

namespace NorteNix.Data {
    public partial class DsConfig : DataSet {
        private tbProgramConfigDataTable tabletbProgramConfig;
        private tbServiceInfoDataTable tabletbServiceInfo;
        public DsConfig() {
            this.DataSetName = "DsConfig";
            this.tabletbProgramConfig = new tbProgramConfigDataTable();
            base.Tables.Add(this.tabletbProgramConfig);
            this.tabletbServiceInfo = new tbServiceInfoDataTable();
            base.Tables.Add(this.tabletbServiceInfo);
        }
        public tbProgramConfigDataTable tbProgramConfig { get { return this.tabletbProgramConfig; } }
        public tbServiceInfoDataTable tbServiceInfo { get { return this.tabletbServiceInfo; } }

        public partial class tbProgramConfigDataTable : TypedTableBase<tbProgramConfigRow> {
            internal DataColumn columnIsRequirePassword;
            internal DataColumn columnUserPassword;
            internal DataColumn columnIsMinimizeToTray;
            internal DataColumn columnThemeName;
            internal DataColumn columnIsGlobalBlackListActive;
            internal DataColumn columnLastGlobalBlackListUpdateDate;
            internal DataColumn columnIsDailyReport;
            internal DataColumn columnIsWeeklyReport;
            internal DataColumn columnReportSendTime;
            internal DataColumn columnMailSmtpServer;
            internal DataColumn columnMailSmtpPort;
            internal DataColumn columnMailIsSSL;
            internal DataColumn columnMailUserName;
            internal DataColumn columnMailPassword;
            internal DataColumn columnMailSenderName;
            internal DataColumn columnReportRecieverMailAddress;
            internal DataColumn columnIsSendMailWhenServiceStopped;
            internal DataColumn columnIsShowSuperTooltips;
            internal DataColumn columnFailBlockCount;
            internal DataColumn columnClearAllEventsDay;
            internal DataColumn columnClearBlockLogMonths;
            internal DataColumn columnRecordId;
            internal DataColumn columnBlockHours;
            internal DataColumn columnAutoBlackListCount;
            internal DataColumn columnAutoResetCounterHours;
            internal DataColumn columnIsSendMailWhenBlocked;
            internal DataColumn columnLastDailyMailDate;
            internal DataColumn columnLastWeeklyMailDate;
            internal DataColumn columnWeeklyMailStartDay;
            internal DataColumn columnSocketServerPort;
            internal DataColumn columnSecurityKey;
            internal DataColumn columnSenderMailAddress;
            internal DataColumn columnIsURLScanProtectionOn;
            internal DataColumn columnCustomerId;
            internal DataColumn columnProductKey;
            internal DataColumn columnIsTrial;
            internal DataColumn columnTrialStartDate;
            internal DataColumn columnTrialEndDate;
            internal DataColumn columnFtpLogScanPeriod;
            internal DataColumn columnUrlScanLogScanPeriod;
            internal DataColumn columnIsAutoStartFirewall;
            internal DataColumn columnIsAddWhiteListedEventHistory;
            internal DataColumn columnIsAuditOnlyMode;
            internal DataColumn columnIsSendErrorReport;
            internal DataColumn columnIsSendFails;
            internal DataColumn columnIsOp1;
            internal DataColumn columnIsOp2;
            internal DataColumn columnIsOp3;
            internal DataColumn columnIsOp4;
            internal DataColumn columnIsOp5;
            internal DataColumn columnDtOp1;
            internal DataColumn columnDtOp2;
            internal DataColumn columnDtOp3;
            internal DataColumn columnDtOp4;
            internal DataColumn columnDtOp5;
            internal DataColumn columnStrOp1;
            internal DataColumn columnStrOp2;
            internal DataColumn columnStrOp3;
            internal DataColumn columnStrOp4;
            internal DataColumn columnStrOp5;
            internal DataColumn columnIntOp1;
            internal DataColumn columnIntOp2;
            internal DataColumn columnIntOp3;
            internal DataColumn columnIntOp4;
            internal DataColumn columnIntOp5;
            internal DataColumn columnLastSendFirewallBlockLogDate;
            public tbProgramConfigDataTable() {
                this.TableName = "tbProgramConfig";
                this.columnIsRequirePassword = new DataColumn("IsRequirePassword", typeof(bool));
                base.Columns.Add(this.columnIsRequirePassword);
                this.columnUserPassword = new DataColumn("UserPassword", typeof(string));
                base.Columns.Add(this.columnUserPassword);
                this.columnIsMinimizeToTray = new DataColumn("IsMinimizeToTray", typeof(bool));
                base.Columns.Add(this.columnIsMinimizeToTray);
                this.columnThemeName = new DataColumn("ThemeName", typeof(string));
                base.Columns.Add(this.columnThemeName);
                this.columnIsGlobalBlackListActive = new DataColumn("IsGlobalBlackListActive", typeof(bool));
                base.Columns.Add(this.columnIsGlobalBlackListActive);
                this.columnLastGlobalBlackListUpdateDate = new DataColumn("LastGlobalBlackListUpdateDate", typeof(DateTime));
                base.Columns.Add(this.columnLastGlobalBlackListUpdateDate);
                this.columnIsDailyReport = new DataColumn("IsDailyReport", typeof(bool));
                base.Columns.Add(this.columnIsDailyReport);
                this.columnIsWeeklyReport = new DataColumn("IsWeeklyReport", typeof(bool));
                base.Columns.Add(this.columnIsWeeklyReport);
                this.columnReportSendTime = new DataColumn("ReportSendTime", typeof(DateTime));
                base.Columns.Add(this.columnReportSendTime);
                this.columnMailSmtpServer = new DataColumn("MailSmtpServer", typeof(string));
                base.Columns.Add(this.columnMailSmtpServer);
                this.columnMailSmtpPort = new DataColumn("MailSmtpPort", typeof(int));
                base.Columns.Add(this.columnMailSmtpPort);
                this.columnMailIsSSL = new DataColumn("MailIsSSL", typeof(bool));
                base.Columns.Add(this.columnMailIsSSL);
                this.columnMailUserName = new DataColumn("MailUserName", typeof(string));
                base.Columns.Add(this.columnMailUserName);
                this.columnMailPassword = new DataColumn("MailPassword", typeof(string));
                base.Columns.Add(this.columnMailPassword);
                this.columnMailSenderName = new DataColumn("MailSenderName", typeof(string));
                base.Columns.Add(this.columnMailSenderName);
                this.columnReportRecieverMailAddress = new DataColumn("ReportRecieverMailAddress", typeof(string));
                base.Columns.Add(this.columnReportRecieverMailAddress);
                this.columnIsSendMailWhenServiceStopped = new DataColumn("IsSendMailWhenServiceStopped", typeof(bool));
                base.Columns.Add(this.columnIsSendMailWhenServiceStopped);
                this.columnIsShowSuperTooltips = new DataColumn("IsShowSuperTooltips", typeof(bool));
                base.Columns.Add(this.columnIsShowSuperTooltips);
                this.columnFailBlockCount = new DataColumn("FailBlockCount", typeof(int));
                base.Columns.Add(this.columnFailBlockCount);
                this.columnClearAllEventsDay = new DataColumn("ClearAllEventsDay", typeof(int));
                base.Columns.Add(this.columnClearAllEventsDay);
                this.columnClearBlockLogMonths = new DataColumn("ClearBlockLogMonths", typeof(int));
                base.Columns.Add(this.columnClearBlockLogMonths);
                this.columnRecordId = new DataColumn("RecordId", typeof(int));
                base.Columns.Add(this.columnRecordId);
                this.columnBlockHours = new DataColumn("BlockHours", typeof(int));
                base.Columns.Add(this.columnBlockHours);
                this.columnAutoBlackListCount = new DataColumn("AutoBlackListCount", typeof(int));
                base.Columns.Add(this.columnAutoBlackListCount);
                this.columnAutoResetCounterHours = new DataColumn("AutoResetCounterHours", typeof(int));
                base.Columns.Add(this.columnAutoResetCounterHours);
                this.columnIsSendMailWhenBlocked = new DataColumn("IsSendMailWhenBlocked", typeof(bool));
                base.Columns.Add(this.columnIsSendMailWhenBlocked);
                this.columnLastDailyMailDate = new DataColumn("LastDailyMailDate", typeof(DateTime));
                base.Columns.Add(this.columnLastDailyMailDate);
                this.columnLastWeeklyMailDate = new DataColumn("LastWeeklyMailDate", typeof(DateTime));
                base.Columns.Add(this.columnLastWeeklyMailDate);
                this.columnWeeklyMailStartDay = new DataColumn("WeeklyMailStartDay", typeof(byte));
                base.Columns.Add(this.columnWeeklyMailStartDay);
                this.columnSocketServerPort = new DataColumn("SocketServerPort", typeof(int));
                base.Columns.Add(this.columnSocketServerPort);
                this.columnSecurityKey = new DataColumn("SecurityKey", typeof(string));
                base.Columns.Add(this.columnSecurityKey);
                this.columnSenderMailAddress = new DataColumn("SenderMailAddress", typeof(string));
                base.Columns.Add(this.columnSenderMailAddress);
                this.columnIsURLScanProtectionOn = new DataColumn("IsURLScanProtectionOn", typeof(bool));
                base.Columns.Add(this.columnIsURLScanProtectionOn);
                this.columnCustomerId = new DataColumn("CustomerId", typeof(int));
                base.Columns.Add(this.columnCustomerId);
                this.columnProductKey = new DataColumn("ProductKey", typeof(string));
                base.Columns.Add(this.columnProductKey);
                this.columnIsTrial = new DataColumn("IsTrial", typeof(bool));
                base.Columns.Add(this.columnIsTrial);
                this.columnTrialStartDate = new DataColumn("TrialStartDate", typeof(DateTime));
                base.Columns.Add(this.columnTrialStartDate);
                this.columnTrialEndDate = new DataColumn("TrialEndDate", typeof(DateTime));
                base.Columns.Add(this.columnTrialEndDate);
                this.columnFtpLogScanPeriod = new DataColumn("FtpLogScanPeriod", typeof(int));
                base.Columns.Add(this.columnFtpLogScanPeriod);
                this.columnUrlScanLogScanPeriod = new DataColumn("UrlScanLogScanPeriod", typeof(int));
                base.Columns.Add(this.columnUrlScanLogScanPeriod);
                this.columnIsAutoStartFirewall = new DataColumn("IsAutoStartFirewall", typeof(bool));
                base.Columns.Add(this.columnIsAutoStartFirewall);
                this.columnIsAddWhiteListedEventHistory = new DataColumn("IsAddWhiteListedEventHistory", typeof(bool));
                base.Columns.Add(this.columnIsAddWhiteListedEventHistory);
                this.columnIsAuditOnlyMode = new DataColumn("IsAuditOnlyMode", typeof(bool));
                base.Columns.Add(this.columnIsAuditOnlyMode);
                this.columnIsSendErrorReport = new DataColumn("IsSendErrorReport", typeof(bool));
                base.Columns.Add(this.columnIsSendErrorReport);
                this.columnIsSendFails = new DataColumn("IsSendFails", typeof(bool));
                base.Columns.Add(this.columnIsSendFails);
                this.columnIsOp1 = new DataColumn("IsOp1", typeof(bool));
                base.Columns.Add(this.columnIsOp1);
                this.columnIsOp2 = new DataColumn("IsOp2", typeof(bool));
                base.Columns.Add(this.columnIsOp2);
                this.columnIsOp3 = new DataColumn("IsOp3", typeof(bool));
                base.Columns.Add(this.columnIsOp3);
                this.columnIsOp4 = new DataColumn("IsOp4", typeof(bool));
                base.Columns.Add(this.columnIsOp4);
                this.columnIsOp5 = new DataColumn("IsOp5", typeof(bool));
                base.Columns.Add(this.columnIsOp5);
                this.columnDtOp1 = new DataColumn("DtOp1", typeof(DateTime));
                base.Columns.Add(this.columnDtOp1);
                this.columnDtOp2 = new DataColumn("DtOp2", typeof(DateTime));
                base.Columns.Add(this.columnDtOp2);
                this.columnDtOp3 = new DataColumn("DtOp3", typeof(DateTime));
                base.Columns.Add(this.columnDtOp3);
                this.columnDtOp4 = new DataColumn("DtOp4", typeof(DateTime));
                base.Columns.Add(this.columnDtOp4);
                this.columnDtOp5 = new DataColumn("DtOp5", typeof(DateTime));
                base.Columns.Add(this.columnDtOp5);
                this.columnStrOp1 = new DataColumn("StrOp1", typeof(string));
                base.Columns.Add(this.columnStrOp1);
                this.columnStrOp2 = new DataColumn("StrOp2", typeof(string));
                base.Columns.Add(this.columnStrOp2);
                this.columnStrOp3 = new DataColumn("StrOp3", typeof(string));
                base.Columns.Add(this.columnStrOp3);
                this.columnStrOp4 = new DataColumn("StrOp4", typeof(string));
                base.Columns.Add(this.columnStrOp4);
                this.columnStrOp5 = new DataColumn("StrOp5", typeof(string));
                base.Columns.Add(this.columnStrOp5);
                this.columnIntOp1 = new DataColumn("IntOp1", typeof(int));
                base.Columns.Add(this.columnIntOp1);
                this.columnIntOp2 = new DataColumn("IntOp2", typeof(int));
                base.Columns.Add(this.columnIntOp2);
                this.columnIntOp3 = new DataColumn("IntOp3", typeof(int));
                base.Columns.Add(this.columnIntOp3);
                this.columnIntOp4 = new DataColumn("IntOp4", typeof(int));
                base.Columns.Add(this.columnIntOp4);
                this.columnIntOp5 = new DataColumn("IntOp5", typeof(int));
                base.Columns.Add(this.columnIntOp5);
                this.columnLastSendFirewallBlockLogDate = new DataColumn("LastSendFirewallBlockLogDate", typeof(DateTime));
                base.Columns.Add(this.columnLastSendFirewallBlockLogDate);
                this.PrimaryKey = new DataColumn[] { this.columnRecordId };
            }
            public int Count { get { return this.Rows.Count; } }
            public tbProgramConfigRow this[int index] { get { return ((tbProgramConfigRow)(this.Rows[index])); } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbProgramConfigRow(builder); }
            protected override Type GetRowType() { return typeof(tbProgramConfigRow); }
        }

        public partial class tbProgramConfigRow : DataRow {
            private tbProgramConfigDataTable tabletbProgramConfig;
            internal tbProgramConfigRow(DataRowBuilder rb) : base(rb) { this.tabletbProgramConfig = ((tbProgramConfigDataTable)(this.Table)); }
            public bool IsGlobalBlackListActive {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.columnIsGlobalBlackListActive])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsGlobalBlackListActive\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnIsGlobalBlackListActive] = value; }
            }
            public bool IsDailyReport {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.columnIsDailyReport])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsDailyReport\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnIsDailyReport] = value; }
            }
            public bool IsWeeklyReport {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.columnIsWeeklyReport])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsWeeklyReport\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnIsWeeklyReport] = value; }
            }
            public DateTime ReportSendTime {
                get {
                    try { return ((DateTime)(this[this.tabletbProgramConfig.columnReportSendTime])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'ReportSendTime\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnReportSendTime] = value; }
            }
            public string MailSmtpServer {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.columnMailSmtpServer])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'MailSmtpServer\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnMailSmtpServer] = value; }
            }
            public int MailSmtpPort {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.columnMailSmtpPort])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'MailSmtpPort\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnMailSmtpPort] = value; }
            }
            public bool MailIsSSL {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.columnMailIsSSL])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'MailIsSSL\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnMailIsSSL] = value; }
            }
            public string MailUserName {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.columnMailUserName])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'MailUserName\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnMailUserName] = value; }
            }
            public string MailPassword {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.columnMailPassword])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'MailPassword\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnMailPassword] = value; }
            }
            public string MailSenderName {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.columnMailSenderName])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'MailSenderName\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnMailSenderName] = value; }
            }
            public string ReportRecieverMailAddress {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.columnReportRecieverMailAddress])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'ReportRecieverMailAddress\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnReportRecieverMailAddress] = value; }
            }
            public bool IsSendMailWhenServiceStopped {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.columnIsSendMailWhenServiceStopped])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsSendMailWhenServiceStopped\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnIsSendMailWhenServiceStopped] = value; }
            }
            public int FailBlockCount {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.columnFailBlockCount])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'FailBlockCount\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnFailBlockCount] = value; }
            }
            public int ClearAllEventsDay {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.columnClearAllEventsDay])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'ClearAllEventsDay\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnClearAllEventsDay] = value; }
            }
            public int ClearBlockLogMonths {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.columnClearBlockLogMonths])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'ClearBlockLogMonths\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnClearBlockLogMonths] = value; }
            }
            public int RecordId {
                get {
                    return ((int)(this[this.tabletbProgramConfig.columnRecordId]));
                }
                set { this[this.tabletbProgramConfig.columnRecordId] = value; }
            }
            public int BlockHours {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.columnBlockHours])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'BlockHours\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnBlockHours] = value; }
            }
            public int AutoBlackListCount {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.columnAutoBlackListCount])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'AutoBlackListCount\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnAutoBlackListCount] = value; }
            }
            public int AutoResetCounterHours {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.columnAutoResetCounterHours])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'AutoResetCounterHours\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnAutoResetCounterHours] = value; }
            }
            public bool IsSendMailWhenBlocked {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.columnIsSendMailWhenBlocked])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsSendMailWhenBlocked\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnIsSendMailWhenBlocked] = value; }
            }
            public DateTime LastDailyMailDate {
                get {
                    try { return ((DateTime)(this[this.tabletbProgramConfig.columnLastDailyMailDate])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'LastDailyMailDate\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnLastDailyMailDate] = value; }
            }
            public DateTime LastWeeklyMailDate {
                get {
                    try { return ((DateTime)(this[this.tabletbProgramConfig.columnLastWeeklyMailDate])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'LastWeeklyMailDate\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnLastWeeklyMailDate] = value; }
            }
            public byte WeeklyMailStartDay {
                get {
                    try { return ((byte)(this[this.tabletbProgramConfig.columnWeeklyMailStartDay])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'WeeklyMailStartDay\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnWeeklyMailStartDay] = value; }
            }
            public int SocketServerPort {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.columnSocketServerPort])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'SocketServerPort\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnSocketServerPort] = value; }
            }
            public string SecurityKey {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.columnSecurityKey])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'SecurityKey\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnSecurityKey] = value; }
            }
            public string SenderMailAddress {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.columnSenderMailAddress])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'SenderMailAddress\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnSenderMailAddress] = value; }
            }
            public bool IsURLScanProtectionOn {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.columnIsURLScanProtectionOn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsURLScanProtectionOn\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnIsURLScanProtectionOn] = value; }
            }
            public int CustomerId {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.columnCustomerId])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'CustomerId\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnCustomerId] = value; }
            }
            public string ProductKey {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.columnProductKey])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'ProductKey\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnProductKey] = value; }
            }
            public bool IsTrial {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.columnIsTrial])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsTrial\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnIsTrial] = value; }
            }
            public DateTime TrialEndDate {
                get {
                    try { return ((DateTime)(this[this.tabletbProgramConfig.columnTrialEndDate])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'TrialEndDate\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnTrialEndDate] = value; }
            }
            public int FtpLogScanPeriod {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.columnFtpLogScanPeriod])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'FtpLogScanPeriod\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnFtpLogScanPeriod] = value; }
            }
            public int UrlScanLogScanPeriod {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.columnUrlScanLogScanPeriod])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'UrlScanLogScanPeriod\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnUrlScanLogScanPeriod] = value; }
            }
            public bool IsAddWhiteListedEventHistory {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.columnIsAddWhiteListedEventHistory])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsAddWhiteListedEventHistory\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnIsAddWhiteListedEventHistory] = value; }
            }
            public bool IsSendErrorReport {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.columnIsSendErrorReport])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsSendErrorReport\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnIsSendErrorReport] = value; }
            }
            public bool IsSendFails {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.columnIsSendFails])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsSendFails\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnIsSendFails] = value; }
            }
            public DateTime LastSendFirewallBlockLogDate {
                get {
                    try { return ((DateTime)(this[this.tabletbProgramConfig.columnLastSendFirewallBlockLogDate])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'LastSendFirewallBlockLogDate\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.columnLastSendFirewallBlockLogDate] = value; }
            }
            public bool IsCustomerIdNull() { return this.IsNull(this.tabletbProgramConfig.columnCustomerId); }
            public bool IsMailPasswordNull() { return this.IsNull(this.tabletbProgramConfig.columnMailPassword); }
            public bool IsMailSenderNameNull() { return this.IsNull(this.tabletbProgramConfig.columnMailSenderName); }
            public bool IsMailSmtpServerNull() { return this.IsNull(this.tabletbProgramConfig.columnMailSmtpServer); }
            public bool IsMailUserNameNull() { return this.IsNull(this.tabletbProgramConfig.columnMailUserName); }
            public bool IsProductKeyNull() { return this.IsNull(this.tabletbProgramConfig.columnProductKey); }
            public bool IsReportRecieverMailAddressNull() { return this.IsNull(this.tabletbProgramConfig.columnReportRecieverMailAddress); }
            public bool IsSenderMailAddressNull() { return this.IsNull(this.tabletbProgramConfig.columnSenderMailAddress); }
        }

        public partial class tbServiceInfoDataTable : TypedTableBase<tbServiceInfoRow> {
            internal DataColumn columnServiceName;
            internal DataColumn columnIsInstalled;
            internal DataColumn columnIsRunning;
            internal DataColumn columnIsAddOnRequired;
            internal DataColumn columnIsAddOnInstalled;
            internal DataColumn columnRequiredAddOns;
            internal DataColumn columnFinalStatusCode;
            internal DataColumn columnIsProtectionActiveByUser;
            public tbServiceInfoDataTable() {
                this.TableName = "tbServiceInfo";
                this.columnServiceName = new DataColumn("ServiceName", typeof(string));
                base.Columns.Add(this.columnServiceName);
                this.columnIsInstalled = new DataColumn("IsInstalled", typeof(bool));
                base.Columns.Add(this.columnIsInstalled);
                this.columnIsRunning = new DataColumn("IsRunning", typeof(bool));
                base.Columns.Add(this.columnIsRunning);
                this.columnIsAddOnRequired = new DataColumn("IsAddOnRequired", typeof(bool));
                base.Columns.Add(this.columnIsAddOnRequired);
                this.columnIsAddOnInstalled = new DataColumn("IsAddOnInstalled", typeof(bool));
                base.Columns.Add(this.columnIsAddOnInstalled);
                this.columnRequiredAddOns = new DataColumn("RequiredAddOns", typeof(string));
                base.Columns.Add(this.columnRequiredAddOns);
                this.columnFinalStatusCode = new DataColumn("FinalStatusCode", typeof(byte));
                base.Columns.Add(this.columnFinalStatusCode);
                this.columnIsProtectionActiveByUser = new DataColumn("IsProtectionActiveByUser", typeof(bool));
                base.Columns.Add(this.columnIsProtectionActiveByUser);
                this.PrimaryKey = new DataColumn[] { this.columnServiceName };
            }
            public int Count { get { return this.Rows.Count; } }
            public tbServiceInfoRow this[int index] { get { return ((tbServiceInfoRow)(this.Rows[index])); } }
            public tbServiceInfoRow NewtbServiceInfoRow() { return ((tbServiceInfoRow)(this.NewRow())); }
            public tbServiceInfoRow AddtbServiceInfoRow(string ServiceName, bool IsInstalled, bool IsRunning, bool IsAddOnRequired, bool IsAddOnInstalled, string RequiredAddOns, byte FinalStatusCode, bool IsProtectionActiveByUser) {
                tbServiceInfoRow rowtbServiceInfoRow = ((tbServiceInfoRow)(this.NewRow()));
                rowtbServiceInfoRow.ItemArray = new object[] { ServiceName, IsInstalled, IsRunning, IsAddOnRequired, IsAddOnInstalled, RequiredAddOns, FinalStatusCode, IsProtectionActiveByUser };
                this.Rows.Add(rowtbServiceInfoRow);
                return rowtbServiceInfoRow;
            }
            public override DataTable Clone() {
                tbServiceInfoDataTable cln = ((tbServiceInfoDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new tbServiceInfoDataTable(); }
            internal void InitVars() {
                this.columnServiceName = base.Columns["ServiceName"];
                this.columnIsInstalled = base.Columns["IsInstalled"];
                this.columnIsRunning = base.Columns["IsRunning"];
                this.columnIsAddOnRequired = base.Columns["IsAddOnRequired"];
                this.columnIsAddOnInstalled = base.Columns["IsAddOnInstalled"];
                this.columnRequiredAddOns = base.Columns["RequiredAddOns"];
                this.columnFinalStatusCode = base.Columns["FinalStatusCode"];
                this.columnIsProtectionActiveByUser = base.Columns["IsProtectionActiveByUser"];
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbServiceInfoRow(builder); }
            protected override Type GetRowType() { return typeof(tbServiceInfoRow); }
        }

        public partial class tbServiceInfoRow : DataRow {
            private tbServiceInfoDataTable tabletbServiceInfo;
            internal tbServiceInfoRow(DataRowBuilder rb) : base(rb) { this.tabletbServiceInfo = ((tbServiceInfoDataTable)(this.Table)); }
            public string ServiceName {
                get {
                    return ((string)(this[this.tabletbServiceInfo.columnServiceName]));
                }
                set { this[this.tabletbServiceInfo.columnServiceName] = value; }
            }
            public bool IsInstalled {
                get {
                    try { return ((bool)(this[this.tabletbServiceInfo.columnIsInstalled])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsInstalled\' in table \'tbServiceInfo\' is DBNull.", e); }
                }
                set { this[this.tabletbServiceInfo.columnIsInstalled] = value; }
            }
            public bool IsRunning {
                get {
                    try { return ((bool)(this[this.tabletbServiceInfo.columnIsRunning])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsRunning\' in table \'tbServiceInfo\' is DBNull.", e); }
                }
                set { this[this.tabletbServiceInfo.columnIsRunning] = value; }
            }
            public bool IsAddOnRequired {
                get {
                    try { return ((bool)(this[this.tabletbServiceInfo.columnIsAddOnRequired])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsAddOnRequired\' in table \'tbServiceInfo\' is DBNull.", e); }
                }
                set { this[this.tabletbServiceInfo.columnIsAddOnRequired] = value; }
            }
            public bool IsAddOnInstalled {
                get {
                    try { return ((bool)(this[this.tabletbServiceInfo.columnIsAddOnInstalled])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsAddOnInstalled\' in table \'tbServiceInfo\' is DBNull.", e); }
                }
                set { this[this.tabletbServiceInfo.columnIsAddOnInstalled] = value; }
            }
            public string RequiredAddOns {
                get {
                    try { return ((string)(this[this.tabletbServiceInfo.columnRequiredAddOns])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'RequiredAddOns\' in table \'tbServiceInfo\' is DBNull.", e); }
                }
                set { this[this.tabletbServiceInfo.columnRequiredAddOns] = value; }
            }
            public byte FinalStatusCode {
                get {
                    try { return ((byte)(this[this.tabletbServiceInfo.columnFinalStatusCode])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'FinalStatusCode\' in table \'tbServiceInfo\' is DBNull.", e); }
                }
                set { this[this.tabletbServiceInfo.columnFinalStatusCode] = value; }
            }
            public bool IsProtectionActiveByUser {
                get {
                    try { return ((bool)(this[this.tabletbServiceInfo.columnIsProtectionActiveByUser])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsProtectionActiveByUser\' in table \'tbServiceInfo\' is DBNull.", e); }
                }
                set { this[this.tabletbServiceInfo.columnIsProtectionActiveByUser] = value; }
            }
        }
    }
}

namespace NorteNix.Data.DsConfigTableAdapters {
    public partial class tbProgramConfigTableAdapter : System.ComponentModel.Component {
        private SqlCeDataAdapter _adapter;
        private SqlCeConnection _connection;
        private SqlCeCommand[] _commandCollection;
        public tbProgramConfigTableAdapter() { this.ClearBeforeFill = true; }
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
            this._commandCollection[0] = new SqlCeCommand("SELECT * FROM tbProgramConfig", this.Connection);
        }
        public virtual int Fill(DsConfig.tbProgramConfigDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            return this.Adapter.Fill(dataTable);
        }
    }
}

#pragma warning restore 1591
