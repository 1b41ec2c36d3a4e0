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
                this.k8aYgKGHn = base.Columns["IsRequirePassword"];
                this.BeJtoKMa7 = base.Columns["UserPassword"];
                this.Cuook7Peo = base.Columns["IsMinimizeToTray"];
                this.kDpqvHjit = base.Columns["ThemeName"];
                this.vO3CSFHEg = base.Columns["IsGlobalBlackListActive"];
                this.W2GbwFpuX = base.Columns["LastGlobalBlackListUpdateDate"];
                this.ovkOnKVke = base.Columns["IsDailyReport"];
                this.KJ5cItQQA = base.Columns["IsWeeklyReport"];
                this.BN5MxpO16 = base.Columns["ReportSendTime"];
                this.qCL4fnnmx = base.Columns["MailSmtpServer"];
                this.sNCgP0p1F = base.Columns["MailSmtpPort"];
                this.Bq0rZuWK1 = base.Columns["MailIsSSL"];
                this.Qbw7ZZLB6 = base.Columns["MailUserName"];
                this.meZv8Yt3D = base.Columns["MailPassword"];
                this.za4WZJSKI = base.Columns["MailSenderName"];
                this.K75XZ88XZ = base.Columns["ReportRecieverMailAddress"];
                this.AoQJsGAs6 = base.Columns["IsSendMailWhenServiceStopped"];
                this.QMVNJOVU8 = base.Columns["IsShowSuperTooltips"];
                this.kH6HeNXGG = base.Columns["FailBlockCount"];
                this.htVLxkVKg = base.Columns["ClearAllEventsDay"];
                this.GxRkcUx8b = base.Columns["ClearBlockLogMonths"];
                this.WfK6UDwqk = base.Columns["RecordId"];
                this.JpNRTDGnx = base.Columns["BlockHours"];
                this.nTxAVOXam = base.Columns["AutoBlackListCount"];
                this.VrLmkfhWE = base.Columns["AutoResetCounterHours"];
                this.eKw5R3RRF = base.Columns["IsSendMailWhenBlocked"];
                this.wIW0aQAvb = base.Columns["LastDailyMailDate"];
                this.kKulLCMSs = base.Columns["LastWeeklyMailDate"];
                this.rx2302bIW = base.Columns["WeeklyMailStartDay"];
                this.LMhpjkjXL = base.Columns["SocketServerPort"];
                this.fXE1Qi8vw = base.Columns["SecurityKey"];
                this.xYZjChRQC = base.Columns["SenderMailAddress"];
                this.O9k9hJT8Z = base.Columns["IsURLScanProtectionOn"];
                this.HhwPb7WEY = base.Columns["CustomerId"];
                this.M5NGUZAuE = base.Columns["ProductKey"];
                this.EqmUIr12v = base.Columns["IsTrial"];
                this.RvFxq0WhO = base.Columns["TrialStartDate"];
                this.iW3TbyKV5 = base.Columns["TrialEndDate"];
                this.JVdnAedwG = base.Columns["FtpLogScanPeriod"];
                this.Rv4ISwLFP = base.Columns["UrlScanLogScanPeriod"];
                this.n5JeZtHyJ = base.Columns["IsAutoStartFirewall"];
                this.TgOFG1QSZ = base.Columns["IsAddWhiteListedEventHistory"];
                this.JsqSD09OQ = base.Columns["IsAuditOnlyMode"];
                this.padB7k2VR = base.Columns["IsSendErrorReport"];
                this.kaowXquBY = base.Columns["IsSendFails"];
                this.fvLD2E1pc = base.Columns["IsOp1"];
                this.NRrKSM14w = base.Columns["IsOp2"];
                this.zeBaUa6YA = base.Columns["IsOp3"];
                this.vAO8xO7H5 = base.Columns["IsOp4"];
                this.gOXzlT4W2 = base.Columns["IsOp5"];
                this.NHQdhS6LPM = base.Columns["DtOp1"];
                this.Fyrdd6YGyJ = base.Columns["DtOp2"];
                this.SxTdyP9UsM = base.Columns["DtOp3"];
                this.xicdZQr6ug = base.Columns["DtOp4"];
                this.MUYdu98FFD = base.Columns["DtOp5"];
                this.wOydER3vcN = base.Columns["StrOp1"];
                this.GsCd2qqVB5 = base.Columns["StrOp2"];
                this.xVtdfer0qW = base.Columns["StrOp3"];
                this.IxEdiEc8Ja = base.Columns["StrOp4"];
                this.tmgdsgCmD8 = base.Columns["StrOp5"];
                this.eiYdVfgEfC = base.Columns["IntOp1"];
                this.ySYdQUx1Xf = base.Columns["IntOp2"];
                this.iwNdY3IwR0 = base.Columns["IntOp3"];
                this.NsUdtfRWb9 = base.Columns["IntOp4"];
                this.RZhdoiJNW3 = base.Columns["IntOp5"];
                this.jjudqwVSF6 = base.Columns["LastSendFirewallBlockLogDate"];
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
            internal DataColumn k8aYgKGHn;
            internal DataColumn BeJtoKMa7;
            internal DataColumn Cuook7Peo;
            internal DataColumn kDpqvHjit;
            internal DataColumn vO3CSFHEg;
            internal DataColumn W2GbwFpuX;
            internal DataColumn ovkOnKVke;
            internal DataColumn KJ5cItQQA;
            internal DataColumn BN5MxpO16;
            internal DataColumn qCL4fnnmx;
            internal DataColumn sNCgP0p1F;
            internal DataColumn Bq0rZuWK1;
            internal DataColumn Qbw7ZZLB6;
            internal DataColumn meZv8Yt3D;
            internal DataColumn za4WZJSKI;
            internal DataColumn K75XZ88XZ;
            internal DataColumn AoQJsGAs6;
            internal DataColumn QMVNJOVU8;
            internal DataColumn kH6HeNXGG;
            internal DataColumn htVLxkVKg;
            internal DataColumn GxRkcUx8b;
            internal DataColumn WfK6UDwqk;
            internal DataColumn JpNRTDGnx;
            internal DataColumn nTxAVOXam;
            internal DataColumn VrLmkfhWE;
            internal DataColumn eKw5R3RRF;
            internal DataColumn wIW0aQAvb;
            internal DataColumn kKulLCMSs;
            internal DataColumn rx2302bIW;
            internal DataColumn LMhpjkjXL;
            internal DataColumn fXE1Qi8vw;
            internal DataColumn xYZjChRQC;
            internal DataColumn O9k9hJT8Z;
            internal DataColumn HhwPb7WEY;
            internal DataColumn M5NGUZAuE;
            internal DataColumn EqmUIr12v;
            internal DataColumn RvFxq0WhO;
            internal DataColumn iW3TbyKV5;
            internal DataColumn JVdnAedwG;
            internal DataColumn Rv4ISwLFP;
            internal DataColumn n5JeZtHyJ;
            internal DataColumn TgOFG1QSZ;
            internal DataColumn JsqSD09OQ;
            internal DataColumn padB7k2VR;
            internal DataColumn kaowXquBY;
            internal DataColumn fvLD2E1pc;
            internal DataColumn NRrKSM14w;
            internal DataColumn zeBaUa6YA;
            internal DataColumn vAO8xO7H5;
            internal DataColumn gOXzlT4W2;
            internal DataColumn NHQdhS6LPM;
            internal DataColumn Fyrdd6YGyJ;
            internal DataColumn SxTdyP9UsM;
            internal DataColumn xicdZQr6ug;
            internal DataColumn MUYdu98FFD;
            internal DataColumn wOydER3vcN;
            internal DataColumn GsCd2qqVB5;
            internal DataColumn xVtdfer0qW;
            internal DataColumn IxEdiEc8Ja;
            internal DataColumn tmgdsgCmD8;
            internal DataColumn eiYdVfgEfC;
            internal DataColumn ySYdQUx1Xf;
            internal DataColumn iwNdY3IwR0;
            internal DataColumn NsUdtfRWb9;
            internal DataColumn RZhdoiJNW3;
            internal DataColumn jjudqwVSF6;
            public tbProgramConfigDataTable() {
                this.TableName = "tbProgramConfig";
                this.k8aYgKGHn = new DataColumn("IsRequirePassword", typeof(bool));
                base.Columns.Add(this.k8aYgKGHn);
                this.BeJtoKMa7 = new DataColumn("UserPassword", typeof(string));
                base.Columns.Add(this.BeJtoKMa7);
                this.Cuook7Peo = new DataColumn("IsMinimizeToTray", typeof(bool));
                base.Columns.Add(this.Cuook7Peo);
                this.kDpqvHjit = new DataColumn("ThemeName", typeof(string));
                base.Columns.Add(this.kDpqvHjit);
                this.vO3CSFHEg = new DataColumn("IsGlobalBlackListActive", typeof(bool));
                base.Columns.Add(this.vO3CSFHEg);
                this.W2GbwFpuX = new DataColumn("LastGlobalBlackListUpdateDate", typeof(DateTime));
                base.Columns.Add(this.W2GbwFpuX);
                this.ovkOnKVke = new DataColumn("IsDailyReport", typeof(bool));
                base.Columns.Add(this.ovkOnKVke);
                this.KJ5cItQQA = new DataColumn("IsWeeklyReport", typeof(bool));
                base.Columns.Add(this.KJ5cItQQA);
                this.BN5MxpO16 = new DataColumn("ReportSendTime", typeof(DateTime));
                base.Columns.Add(this.BN5MxpO16);
                this.qCL4fnnmx = new DataColumn("MailSmtpServer", typeof(string));
                base.Columns.Add(this.qCL4fnnmx);
                this.sNCgP0p1F = new DataColumn("MailSmtpPort", typeof(int));
                base.Columns.Add(this.sNCgP0p1F);
                this.Bq0rZuWK1 = new DataColumn("MailIsSSL", typeof(bool));
                base.Columns.Add(this.Bq0rZuWK1);
                this.Qbw7ZZLB6 = new DataColumn("MailUserName", typeof(string));
                base.Columns.Add(this.Qbw7ZZLB6);
                this.meZv8Yt3D = new DataColumn("MailPassword", typeof(string));
                base.Columns.Add(this.meZv8Yt3D);
                this.za4WZJSKI = new DataColumn("MailSenderName", typeof(string));
                base.Columns.Add(this.za4WZJSKI);
                this.K75XZ88XZ = new DataColumn("ReportRecieverMailAddress", typeof(string));
                base.Columns.Add(this.K75XZ88XZ);
                this.AoQJsGAs6 = new DataColumn("IsSendMailWhenServiceStopped", typeof(bool));
                base.Columns.Add(this.AoQJsGAs6);
                this.QMVNJOVU8 = new DataColumn("IsShowSuperTooltips", typeof(bool));
                base.Columns.Add(this.QMVNJOVU8);
                this.kH6HeNXGG = new DataColumn("FailBlockCount", typeof(int));
                base.Columns.Add(this.kH6HeNXGG);
                this.htVLxkVKg = new DataColumn("ClearAllEventsDay", typeof(int));
                base.Columns.Add(this.htVLxkVKg);
                this.GxRkcUx8b = new DataColumn("ClearBlockLogMonths", typeof(int));
                base.Columns.Add(this.GxRkcUx8b);
                this.WfK6UDwqk = new DataColumn("RecordId", typeof(int));
                base.Columns.Add(this.WfK6UDwqk);
                this.JpNRTDGnx = new DataColumn("BlockHours", typeof(int));
                base.Columns.Add(this.JpNRTDGnx);
                this.nTxAVOXam = new DataColumn("AutoBlackListCount", typeof(int));
                base.Columns.Add(this.nTxAVOXam);
                this.VrLmkfhWE = new DataColumn("AutoResetCounterHours", typeof(int));
                base.Columns.Add(this.VrLmkfhWE);
                this.eKw5R3RRF = new DataColumn("IsSendMailWhenBlocked", typeof(bool));
                base.Columns.Add(this.eKw5R3RRF);
                this.wIW0aQAvb = new DataColumn("LastDailyMailDate", typeof(DateTime));
                base.Columns.Add(this.wIW0aQAvb);
                this.kKulLCMSs = new DataColumn("LastWeeklyMailDate", typeof(DateTime));
                base.Columns.Add(this.kKulLCMSs);
                this.rx2302bIW = new DataColumn("WeeklyMailStartDay", typeof(byte));
                base.Columns.Add(this.rx2302bIW);
                this.LMhpjkjXL = new DataColumn("SocketServerPort", typeof(int));
                base.Columns.Add(this.LMhpjkjXL);
                this.fXE1Qi8vw = new DataColumn("SecurityKey", typeof(string));
                base.Columns.Add(this.fXE1Qi8vw);
                this.xYZjChRQC = new DataColumn("SenderMailAddress", typeof(string));
                base.Columns.Add(this.xYZjChRQC);
                this.O9k9hJT8Z = new DataColumn("IsURLScanProtectionOn", typeof(bool));
                base.Columns.Add(this.O9k9hJT8Z);
                this.HhwPb7WEY = new DataColumn("CustomerId", typeof(int));
                base.Columns.Add(this.HhwPb7WEY);
                this.M5NGUZAuE = new DataColumn("ProductKey", typeof(string));
                base.Columns.Add(this.M5NGUZAuE);
                this.EqmUIr12v = new DataColumn("IsTrial", typeof(bool));
                base.Columns.Add(this.EqmUIr12v);
                this.RvFxq0WhO = new DataColumn("TrialStartDate", typeof(DateTime));
                base.Columns.Add(this.RvFxq0WhO);
                this.iW3TbyKV5 = new DataColumn("TrialEndDate", typeof(DateTime));
                base.Columns.Add(this.iW3TbyKV5);
                this.JVdnAedwG = new DataColumn("FtpLogScanPeriod", typeof(int));
                base.Columns.Add(this.JVdnAedwG);
                this.Rv4ISwLFP = new DataColumn("UrlScanLogScanPeriod", typeof(int));
                base.Columns.Add(this.Rv4ISwLFP);
                this.n5JeZtHyJ = new DataColumn("IsAutoStartFirewall", typeof(bool));
                base.Columns.Add(this.n5JeZtHyJ);
                this.TgOFG1QSZ = new DataColumn("IsAddWhiteListedEventHistory", typeof(bool));
                base.Columns.Add(this.TgOFG1QSZ);
                this.JsqSD09OQ = new DataColumn("IsAuditOnlyMode", typeof(bool));
                base.Columns.Add(this.JsqSD09OQ);
                this.padB7k2VR = new DataColumn("IsSendErrorReport", typeof(bool));
                base.Columns.Add(this.padB7k2VR);
                this.kaowXquBY = new DataColumn("IsSendFails", typeof(bool));
                base.Columns.Add(this.kaowXquBY);
                this.fvLD2E1pc = new DataColumn("IsOp1", typeof(bool));
                base.Columns.Add(this.fvLD2E1pc);
                this.NRrKSM14w = new DataColumn("IsOp2", typeof(bool));
                base.Columns.Add(this.NRrKSM14w);
                this.zeBaUa6YA = new DataColumn("IsOp3", typeof(bool));
                base.Columns.Add(this.zeBaUa6YA);
                this.vAO8xO7H5 = new DataColumn("IsOp4", typeof(bool));
                base.Columns.Add(this.vAO8xO7H5);
                this.gOXzlT4W2 = new DataColumn("IsOp5", typeof(bool));
                base.Columns.Add(this.gOXzlT4W2);
                this.NHQdhS6LPM = new DataColumn("DtOp1", typeof(DateTime));
                base.Columns.Add(this.NHQdhS6LPM);
                this.Fyrdd6YGyJ = new DataColumn("DtOp2", typeof(DateTime));
                base.Columns.Add(this.Fyrdd6YGyJ);
                this.SxTdyP9UsM = new DataColumn("DtOp3", typeof(DateTime));
                base.Columns.Add(this.SxTdyP9UsM);
                this.xicdZQr6ug = new DataColumn("DtOp4", typeof(DateTime));
                base.Columns.Add(this.xicdZQr6ug);
                this.MUYdu98FFD = new DataColumn("DtOp5", typeof(DateTime));
                base.Columns.Add(this.MUYdu98FFD);
                this.wOydER3vcN = new DataColumn("StrOp1", typeof(string));
                base.Columns.Add(this.wOydER3vcN);
                this.GsCd2qqVB5 = new DataColumn("StrOp2", typeof(string));
                base.Columns.Add(this.GsCd2qqVB5);
                this.xVtdfer0qW = new DataColumn("StrOp3", typeof(string));
                base.Columns.Add(this.xVtdfer0qW);
                this.IxEdiEc8Ja = new DataColumn("StrOp4", typeof(string));
                base.Columns.Add(this.IxEdiEc8Ja);
                this.tmgdsgCmD8 = new DataColumn("StrOp5", typeof(string));
                base.Columns.Add(this.tmgdsgCmD8);
                this.eiYdVfgEfC = new DataColumn("IntOp1", typeof(int));
                base.Columns.Add(this.eiYdVfgEfC);
                this.ySYdQUx1Xf = new DataColumn("IntOp2", typeof(int));
                base.Columns.Add(this.ySYdQUx1Xf);
                this.iwNdY3IwR0 = new DataColumn("IntOp3", typeof(int));
                base.Columns.Add(this.iwNdY3IwR0);
                this.NsUdtfRWb9 = new DataColumn("IntOp4", typeof(int));
                base.Columns.Add(this.NsUdtfRWb9);
                this.RZhdoiJNW3 = new DataColumn("IntOp5", typeof(int));
                base.Columns.Add(this.RZhdoiJNW3);
                this.jjudqwVSF6 = new DataColumn("LastSendFirewallBlockLogDate", typeof(DateTime));
                base.Columns.Add(this.jjudqwVSF6);
                this.PrimaryKey = new DataColumn[] { this.WfK6UDwqk };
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
                    try { return ((bool)(this[this.tabletbProgramConfig.vO3CSFHEg])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsGlobalBlackListActive\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.vO3CSFHEg] = value; }
            }
            public bool IsDailyReport {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.ovkOnKVke])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsDailyReport\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.ovkOnKVke] = value; }
            }
            public bool IsWeeklyReport {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.KJ5cItQQA])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsWeeklyReport\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.KJ5cItQQA] = value; }
            }
            public DateTime ReportSendTime {
                get {
                    try { return ((DateTime)(this[this.tabletbProgramConfig.BN5MxpO16])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'ReportSendTime\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.BN5MxpO16] = value; }
            }
            public string MailSmtpServer {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.qCL4fnnmx])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'MailSmtpServer\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.qCL4fnnmx] = value; }
            }
            public int MailSmtpPort {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.sNCgP0p1F])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'MailSmtpPort\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.sNCgP0p1F] = value; }
            }
            public bool MailIsSSL {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.Bq0rZuWK1])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'MailIsSSL\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.Bq0rZuWK1] = value; }
            }
            public string MailUserName {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.Qbw7ZZLB6])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'MailUserName\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.Qbw7ZZLB6] = value; }
            }
            public string MailPassword {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.meZv8Yt3D])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'MailPassword\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.meZv8Yt3D] = value; }
            }
            public string MailSenderName {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.za4WZJSKI])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'MailSenderName\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.za4WZJSKI] = value; }
            }
            public string ReportRecieverMailAddress {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.K75XZ88XZ])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'ReportRecieverMailAddress\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.K75XZ88XZ] = value; }
            }
            public bool IsSendMailWhenServiceStopped {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.AoQJsGAs6])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsSendMailWhenServiceStopped\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.AoQJsGAs6] = value; }
            }
            public int FailBlockCount {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.kH6HeNXGG])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'FailBlockCount\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.kH6HeNXGG] = value; }
            }
            public int ClearAllEventsDay {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.htVLxkVKg])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'ClearAllEventsDay\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.htVLxkVKg] = value; }
            }
            public int ClearBlockLogMonths {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.GxRkcUx8b])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'ClearBlockLogMonths\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.GxRkcUx8b] = value; }
            }
            public int RecordId {
                get {
                    return ((int)(this[this.tabletbProgramConfig.WfK6UDwqk]));
                }
                set { this[this.tabletbProgramConfig.WfK6UDwqk] = value; }
            }
            public int BlockHours {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.JpNRTDGnx])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'BlockHours\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.JpNRTDGnx] = value; }
            }
            public int AutoBlackListCount {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.nTxAVOXam])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'AutoBlackListCount\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.nTxAVOXam] = value; }
            }
            public int AutoResetCounterHours {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.VrLmkfhWE])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'AutoResetCounterHours\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.VrLmkfhWE] = value; }
            }
            public bool IsSendMailWhenBlocked {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.eKw5R3RRF])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsSendMailWhenBlocked\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.eKw5R3RRF] = value; }
            }
            public DateTime LastDailyMailDate {
                get {
                    try { return ((DateTime)(this[this.tabletbProgramConfig.wIW0aQAvb])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'LastDailyMailDate\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.wIW0aQAvb] = value; }
            }
            public DateTime LastWeeklyMailDate {
                get {
                    try { return ((DateTime)(this[this.tabletbProgramConfig.kKulLCMSs])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'LastWeeklyMailDate\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.kKulLCMSs] = value; }
            }
            public byte WeeklyMailStartDay {
                get {
                    try { return ((byte)(this[this.tabletbProgramConfig.rx2302bIW])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'WeeklyMailStartDay\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.rx2302bIW] = value; }
            }
            public int SocketServerPort {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.LMhpjkjXL])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'SocketServerPort\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.LMhpjkjXL] = value; }
            }
            public string SecurityKey {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.fXE1Qi8vw])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'SecurityKey\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.fXE1Qi8vw] = value; }
            }
            public string SenderMailAddress {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.xYZjChRQC])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'SenderMailAddress\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.xYZjChRQC] = value; }
            }
            public bool IsURLScanProtectionOn {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.O9k9hJT8Z])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsURLScanProtectionOn\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.O9k9hJT8Z] = value; }
            }
            public int CustomerId {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.HhwPb7WEY])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'CustomerId\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.HhwPb7WEY] = value; }
            }
            public string ProductKey {
                get {
                    try { return ((string)(this[this.tabletbProgramConfig.M5NGUZAuE])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'ProductKey\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.M5NGUZAuE] = value; }
            }
            public bool IsTrial {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.EqmUIr12v])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsTrial\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.EqmUIr12v] = value; }
            }
            public DateTime TrialEndDate {
                get {
                    try { return ((DateTime)(this[this.tabletbProgramConfig.iW3TbyKV5])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'TrialEndDate\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.iW3TbyKV5] = value; }
            }
            public int FtpLogScanPeriod {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.JVdnAedwG])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'FtpLogScanPeriod\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.JVdnAedwG] = value; }
            }
            public int UrlScanLogScanPeriod {
                get {
                    try { return ((int)(this[this.tabletbProgramConfig.Rv4ISwLFP])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'UrlScanLogScanPeriod\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.Rv4ISwLFP] = value; }
            }
            public bool IsAddWhiteListedEventHistory {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.TgOFG1QSZ])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsAddWhiteListedEventHistory\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.TgOFG1QSZ] = value; }
            }
            public bool IsSendErrorReport {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.padB7k2VR])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsSendErrorReport\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.padB7k2VR] = value; }
            }
            public bool IsSendFails {
                get {
                    try { return ((bool)(this[this.tabletbProgramConfig.kaowXquBY])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'IsSendFails\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.kaowXquBY] = value; }
            }
            public DateTime LastSendFirewallBlockLogDate {
                get {
                    try { return ((DateTime)(this[this.tabletbProgramConfig.jjudqwVSF6])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column \'LastSendFirewallBlockLogDate\' in table \'tbProgramConfig\' is DBNull.", e); }
                }
                set { this[this.tabletbProgramConfig.jjudqwVSF6] = value; }
            }
            public bool IsCustomerIdNull() { return this.IsNull(this.tabletbProgramConfig.HhwPb7WEY); }
            public bool IsMailPasswordNull() { return this.IsNull(this.tabletbProgramConfig.meZv8Yt3D); }
            public bool IsMailSenderNameNull() { return this.IsNull(this.tabletbProgramConfig.za4WZJSKI); }
            public bool IsMailSmtpServerNull() { return this.IsNull(this.tabletbProgramConfig.qCL4fnnmx); }
            public bool IsMailUserNameNull() { return this.IsNull(this.tabletbProgramConfig.Qbw7ZZLB6); }
            public bool IsProductKeyNull() { return this.IsNull(this.tabletbProgramConfig.M5NGUZAuE); }
            public bool IsReportRecieverMailAddressNull() { return this.IsNull(this.tabletbProgramConfig.K75XZ88XZ); }
            public bool IsSenderMailAddressNull() { return this.IsNull(this.tabletbProgramConfig.xYZjChRQC); }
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
