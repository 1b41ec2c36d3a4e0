-- The program's database (GData.sdf): schema, the one configuration row and the log watcher rules.
CREATE TABLE [tbProgramConfig] (
    [IsRequirePassword] bit NOT NULL,
    [UserPassword] nvarchar(255) NOT NULL,
    [IsMinimizeToTray] bit NOT NULL,
    [ThemeName] nvarchar(255) NOT NULL,
    [IsGlobalBlackListActive] bit NOT NULL,
    [LastGlobalBlackListUpdateDate] datetime NOT NULL,
    [IsDailyReport] bit NOT NULL,
    [IsWeeklyReport] bit NOT NULL,
    [ReportSendTime] datetime NOT NULL,
    [MailSmtpServer] nvarchar(255),
    [MailSmtpPort] int NOT NULL,
    [MailIsSSL] bit NOT NULL,
    [MailUserName] nvarchar(255),
    [MailPassword] nvarchar(255),
    [MailSenderName] nvarchar(255),
    [ReportRecieverMailAddress] nvarchar(255),
    [IsSendMailWhenServiceStopped] bit NOT NULL,
    [IsShowSuperTooltips] bit NOT NULL,
    [FailBlockCount] int NOT NULL,
    [ClearAllEventsDay] int NOT NULL,
    [ClearBlockLogMonths] int NOT NULL,
    [RecordId] int NOT NULL PRIMARY KEY,
    [BlockHours] int NOT NULL,
    [AutoBlackListCount] int NOT NULL,
    [AutoResetCounterHours] int NOT NULL,
    [IsSendMailWhenBlocked] bit NOT NULL,
    [LastDailyMailDate] datetime NOT NULL,
    [LastWeeklyMailDate] datetime NOT NULL,
    [WeeklyMailStartDay] tinyint NOT NULL,
    [SocketServerPort] int NOT NULL,
    [SecurityKey] nvarchar(255) NOT NULL,
    [SenderMailAddress] nvarchar(255),
    [IsURLScanProtectionOn] bit NOT NULL,
    [CustomerId] int,
    [ProductKey] nvarchar(255),
    [IsTrial] bit NOT NULL,
    [TrialStartDate] datetime NOT NULL,
    [TrialEndDate] datetime NOT NULL,
    [FtpLogScanPeriod] int NOT NULL,
    [UrlScanLogScanPeriod] int NOT NULL,
    [IsAutoStartFirewall] bit NOT NULL,
    [IsAddWhiteListedEventHistory] bit NOT NULL,
    [IsAuditOnlyMode] bit NOT NULL,
    [IsSendErrorReport] bit NOT NULL,
    [IsSendFails] bit NOT NULL,
    [IsOp1] bit NOT NULL,
    [IsOp2] bit NOT NULL,
    [IsOp3] bit NOT NULL,
    [IsOp4] bit NOT NULL,
    [IsOp5] bit NOT NULL,
    [DtOp1] datetime NOT NULL,
    [DtOp2] datetime NOT NULL,
    [DtOp3] datetime NOT NULL,
    [DtOp4] datetime NOT NULL,
    [DtOp5] datetime NOT NULL,
    [StrOp1] nvarchar(255) NOT NULL,
    [StrOp2] nvarchar(255) NOT NULL,
    [StrOp3] nvarchar(255) NOT NULL,
    [StrOp4] nvarchar(255) NOT NULL,
    [StrOp5] nvarchar(255) NOT NULL,
    [IntOp1] int NOT NULL,
    [IntOp2] int NOT NULL,
    [IntOp3] int NOT NULL,
    [IntOp4] int NOT NULL,
    [IntOp5] int NOT NULL,
    [LastSendFirewallBlockLogDate] datetime NOT NULL
);
INSERT INTO [tbProgramConfig] ([IsRequirePassword], [UserPassword], [IsMinimizeToTray], [ThemeName], [IsGlobalBlackListActive], [LastGlobalBlackListUpdateDate], [IsDailyReport], [IsWeeklyReport], [ReportSendTime], [MailSmtpServer], [MailSmtpPort], [MailIsSSL], [MailUserName], [MailPassword], [MailSenderName], [ReportRecieverMailAddress], [IsSendMailWhenServiceStopped], [IsShowSuperTooltips], [FailBlockCount], [ClearAllEventsDay], [ClearBlockLogMonths], [RecordId], [BlockHours], [AutoBlackListCount], [AutoResetCounterHours], [IsSendMailWhenBlocked], [LastDailyMailDate], [LastWeeklyMailDate], [WeeklyMailStartDay], [SocketServerPort], [SecurityKey], [SenderMailAddress], [IsURLScanProtectionOn], [CustomerId], [ProductKey], [IsTrial], [TrialStartDate], [TrialEndDate], [FtpLogScanPeriod], [UrlScanLogScanPeriod], [IsAutoStartFirewall], [IsAddWhiteListedEventHistory], [IsAuditOnlyMode], [IsSendErrorReport], [IsSendFails], [IsOp1], [IsOp2], [IsOp3], [IsOp4], [IsOp5], [DtOp1], [DtOp2], [DtOp3], [DtOp4], [DtOp5], [StrOp1], [StrOp2], [StrOp3], [StrOp4], [StrOp5], [IntOp1], [IntOp2], [IntOp3], [IntOp4], [IntOp5], [LastSendFirewallBlockLogDate])
VALUES (0, '', 1, 'Default', 1, '2000-01-01 00:00:00.000', 0, 0, '2000-01-01 09:00:00.000', NULL, 25, 0, NULL, NULL, NULL, NULL, 0, 1, 3, 30, 6, 1, 24, 3, 24, 0, '2000-01-01 00:00:00.000', '2000-01-01 00:00:00.000', 1, 17853, 'null', NULL, 1, NULL, NULL, 0, '2000-01-01 00:00:00.000', '2000-01-01 00:00:00.000', 60000, 60000, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, '2000-01-01 00:00:00.000', '2000-01-01 00:00:00.000', '2000-01-01 00:00:00.000', '2000-01-01 00:00:00.000', '2000-01-01 00:00:00.000', '', '', '', '', '', 0, 0, 0, 0, 0, '2000-01-01 00:00:00.000');
CREATE TABLE [tbLogWatcherRules] (
    [RuleId] int NOT NULL PRIMARY KEY,
    [RuleName] nvarchar(50) NOT NULL,
    [IsActive] bit NOT NULL
);
INSERT INTO [tbLogWatcherRules] ([RuleId], [RuleName], [IsActive]) VALUES (1, 'RDP', 1);
INSERT INTO [tbLogWatcherRules] ([RuleId], [RuleName], [IsActive]) VALUES (2, 'MSSQLSERVER', 1);
INSERT INTO [tbLogWatcherRules] ([RuleId], [RuleName], [IsActive]) VALUES (3, 'MSFTP', 1);
INSERT INTO [tbLogWatcherRules] ([RuleId], [RuleName], [IsActive]) VALUES (4, 'IIS', 1);
INSERT INTO [tbLogWatcherRules] ([RuleId], [RuleName], [IsActive]) VALUES (99, 'APPLICATION', 1);
CREATE TABLE [tbLog] (
    [RecordId] int IDENTITY(1,1) PRIMARY KEY,
    [ClassName] nvarchar(100),
    [MethodName] nvarchar(100),
    [Message] nvarchar(500),
    [LogType] tinyint,
    [LogDate] datetime
);
CREATE TABLE [tbBlockTemp] (
    [IPAddress] nvarchar(50) NOT NULL PRIMARY KEY
);
CREATE TABLE [tbDynamicBlockList] (
    [IPAddress] nvarchar(50) NOT NULL PRIMARY KEY,
    [BlockDate] datetime,
    [BlockRemoveDate] datetime NOT NULL
);
CREATE TABLE [tbGlobalBlackList] (
    [IPAddress] nvarchar(50) NOT NULL PRIMARY KEY,
    [Country] nvarchar(100),
    [CountryCode] nvarchar(10),
    [ChangeDate] datetime,
    [IsAllow] bit NOT NULL,
    [Hostname] nvarchar(255),
    [AccessToDownload] int
);
CREATE TABLE [tbLocalBlackList] (
    [RecordNo] int IDENTITY(1,1) PRIMARY KEY,
    [IPorRange] nvarchar(100) NOT NULL,
    [IsActive] bit NOT NULL,
    [AddDate] datetime,
    [IsSended] bit NOT NULL
);
CREATE TABLE [tbWhiteList] (
    [RecordNo] int IDENTITY(1,1) PRIMARY KEY,
    [IPorRange] nvarchar(100) NOT NULL
);
CREATE TABLE [tbBlockLog] (
    [RecordId] int IDENTITY(1,1) PRIMARY KEY,
    [IPAddress] nvarchar(50) NOT NULL,
    [BlockDate] datetime NOT NULL,
    [ServiceName] nvarchar(50),
    [GeoLocation] nvarchar(100),
    [IsSended] bit NOT NULL
);
CREATE TABLE [tbEventHistory] (
    [RecordId] int IDENTITY(1,1) PRIMARY KEY,
    [IPAddress] nvarchar(50) NOT NULL,
    [ServiceName] nvarchar(50),
    [ProviderName] nvarchar(255),
    [EventDate] datetime NOT NULL,
    [DnsName] nvarchar(255),
    [EventType] nvarchar(20),
    [Sayi] int,
    [GeoLocation] nvarchar(100)
);
CREATE TABLE [tbAllEvents] (
    [RecordId] int IDENTITY(1,1) PRIMARY KEY,
    [IPAddress] nvarchar(50) NOT NULL,
    [RuleId] int,
    [EventDate] datetime NOT NULL
);
CREATE INDEX [IX_tbAllEvents_IPAddress] ON [tbAllEvents] ([IPAddress]);
CREATE INDEX [IX_tbBlockLog_IPAddress] ON [tbBlockLog] ([IPAddress]);
