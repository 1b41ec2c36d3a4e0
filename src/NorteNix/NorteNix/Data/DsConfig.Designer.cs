#pragma warning disable 1591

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

#pragma warning restore 1591
