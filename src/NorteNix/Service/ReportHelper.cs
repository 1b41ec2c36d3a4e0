/*
 * Builds the HTML bodies of the product's notification reports by loading a template string from
 * the project resources and replacing its {$Name} placeholders. Each static method is independent
 * and needs no call order; most fill only product, machine and date tokens. The block report and
 * the daily or range report also build HTML table rows in a separate StringBuilder and substitute
 * them for one placeholder. The daily or range report first reads block logs, event history and
 * per-service counts from a SQL Server Compact database, then adds live service and firewall
 * status before rendering.
 */
namespace NorteNix.Service
{
    public class ReportHelper
    {
        /// <summary>
        /// Passed to LogManager.WriteLog as the source name when report data cannot be read.
        /// </summary>
        public static string ClassName = "ReportHelper";

        #region Public Methods

        /// <summary>
        /// Returns ip block report
        /// </summary>
        public static string GetBlockReport(string IPAddress, string ServiceName, string DnsName, string GeoLocation, System.DateTime BlockDate, System.DateTime UnBlockDate)
        {
            // StringBuilder.Replace swaps every occurrence of a token, so a template may repeat a
            // placeholder; a token the template lacks is silently left unmatched.
            System.Text.StringBuilder sbReport = new System.Text.StringBuilder(NorteNix.Properties.Resources.IPBlockedReport);

            sbReport.Replace("{$ProductNameShort}", NorteNix.Service.SettingsHelper.ProductNameShort);

            sbReport.Replace("{$MachineName}", System.Environment.MachineName);

            // The "G" pattern gives the culture's short date plus long time, so the header carries
            // the block's date while the detail row below shows only its time.
            sbReport.Replace("{$MachineDateTime}", BlockDate.ToString("G"));

            // Holds exactly one table row of five cells, in this order: address, block time,
            // unblock time, location, service, which must match the template's column headers.
            System.Text.StringBuilder sbBlockDetail = new System.Text.StringBuilder();

            sbBlockDetail.AppendLine("<tr>");
            sbBlockDetail.Append("<td class=\"ColumnDarkLeftDetail\">");
            sbBlockDetail.Append(IPAddress);
            sbBlockDetail.AppendLine("</td>");
            sbBlockDetail.Append("<td class=\"ColumnWhiteCenterDetail\">");
            sbBlockDetail.Append(BlockDate.ToString("T"));
            sbBlockDetail.AppendLine("</td>");
            sbBlockDetail.Append("<td class=\"ColumnDarkCenterDetail\">");
            // DateTime.MaxValue marks a block with no unblock time and is shown as "-"; any other
            // value shows only its time of day, because "T" drops the date.
            sbBlockDetail.Append(UnBlockDate.Equals(System.DateTime.MaxValue) ? "-" : UnBlockDate.ToString("T"));
            sbBlockDetail.AppendLine("</td>");
            sbBlockDetail.Append("<td class=\"ColumnWhiteCenterDetail\">");
            sbBlockDetail.Append(GeoLocation);
            sbBlockDetail.AppendLine("</td>");
            sbBlockDetail.Append("<td class=\"ColumnDarkCenterDetail\">");
            sbBlockDetail.Append(ServiceName);
            sbBlockDetail.AppendLine("</td>");
            sbBlockDetail.AppendLine("</tr>");

            // The whole row replaces a single placeholder, so the template needs the surrounding
            // table markup around {$IPBlockDetail}.
            sbReport.Replace("{$IPBlockDetail}", sbBlockDetail.ToString());

            return sbReport.ToString();
        }

        /// <summary>
        /// Returns daily report 
        /// (null when its data cannot be read)
        /// </summary>
        public static string GetReport(bool IsDaily, System.DateTime rangeStartDate, System.DateTime rangeEndDate)
        {
            System.Text.StringBuilder sbReport = new System.Text.StringBuilder(NorteNix.Properties.Resources.DailyReport);

            // Two adapters fill the detail tables, one runs a scalar query, and one fills two
            // separate count tables for blocks and failures by service.
            NorteNix.Data.DsListTableAdapters.tbBlockLogTableAdapter taBlockLog = new NorteNix.Data.DsListTableAdapters.tbBlockLogTableAdapter();
            NorteNix.Data.DsListTableAdapters.tbEventHistoryTableAdapter taEventHistory = new NorteNix.Data.DsListTableAdapters.tbEventHistoryTableAdapter();

            NorteNix.Data.DsList.tbBlockLogDataTable dtBlockLog = new NorteNix.Data.DsList.tbBlockLogDataTable();
            NorteNix.Data.DsList.tbEventHistoryDataTable dtEventHistory = new NorteNix.Data.DsList.tbEventHistoryDataTable();
            // Declared outside the try so the finally block can hand the connection back whether
            // or not the reads succeed.
            System.Data.SqlServerCe.SqlCeConnection cn = null;

            NorteNix.Data.DsListTableAdapters.QueriesTableAdapter taQueries = new NorteNix.Data.DsListTableAdapters.QueriesTableAdapter();
            NorteNix.Data.DsListTableAdapters.tbReportCountsTableAdapter taReportCounts = new NorteNix.Data.DsListTableAdapters.tbReportCountsTableAdapter();
            NorteNix.Data.DsList.tbReportCountsDataTable dtBlockCount = new NorteNix.Data.DsList.tbReportCountsDataTable();
            NorteNix.Data.DsList.tbReportCountsDataTable dtFailCount = new NorteNix.Data.DsList.tbReportCountsDataTable();
            int IPFirewallBlockCount = 0;
            try
            {
                cn = NorteNix.Service.DbHelper.GetOpenedConnection();

                taQueries.SetConnection(cn);

                // GetValueOrDefault turns a null scalar result into 0, so the count shown is never
                // empty.
                IPFirewallBlockCount = taQueries.GetFirewallBlockCount().GetValueOrDefault(0);

                taBlockLog.Connection = cn;
                taEventHistory.Connection = cn;
                // Both detail tables use the same start and end values, so the lists and the
                // per-service counts cover one range.
                taBlockLog.FillByDate(dtBlockLog, rangeStartDate, rangeEndDate);
                taEventHistory.FillByDate(dtEventHistory, rangeStartDate, rangeEndDate);

                taReportCounts.FillBlockCountsByService(dtBlockCount, rangeStartDate, rangeEndDate);
                taReportCounts.FillFailCountsByService(dtFailCount, rangeStartDate, rangeEndDate);
            }
            catch (System.Exception ex)
            {
                NorteNix.Service.LogManager.WriteLog(ClassName, "Error Getting Report", ex.Message, System.Diagnostics.EventLogEntryType.Error);
                // Any failure while opening or filling logs only the exception message and returns
                // null, so callers must check for null before sending; the finally block still
                // runs first.
                return null;
            }
            finally
            {
                // Runs on success and on the early return alike, giving back the connection and
                // disposing all four adapters before the report is rendered from the filled
                // tables.
                NorteNix.Service.DbHelper.GiveConnection(cn);
                taBlockLog.Dispose();
                taEventHistory.Dispose();
                taQueries.Dispose();
                taReportCounts.Dispose();
            }

            sbReport.Replace("{$ProductNameShort}", NorteNix.Service.SettingsHelper.ProductNameShort);
            sbReport.Replace("{$MachineName}", System.Environment.MachineName);

            // A daily report shows only the end date under {$ReportRangeStart}; otherwise it shows
            // "start - end", and {$TheDate} words the surrounding text to match.
            if (IsDaily)
            {
                sbReport.Replace("{$ReportRangeStart}", rangeEndDate.ToString("d"));
                sbReport.Replace("{$TheDate}", "date");
            }
            else
            {
                sbReport.Replace("{$ReportRangeStart}", rangeStartDate.ToString("d") + " - " + rangeEndDate.ToString("d"));
                sbReport.Replace("{$TheDate}", "date range");
            }

            /*----------------- Services -----------------*/

            System.Text.StringBuilder sbService = new System.Text.StringBuilder();
            // Shared markup for the boolean columns: green bold Yes or dark red bold No.
            string yesClass = "<font color=\"#008000\"><b>Yes</b></font>";
            string noClass = "<font color=\"#800000\"><b>No</b></font>";

            // Service rows come from ServiceHelper; the firewall has no row there, so one is built
            // below from its live status.
            NorteNix.Data.DsConfig.tbServiceInfoDataTable dtService = NorteNix.Service.ServiceHelper.GetAllServiceInfo();

            EnmDashItemStatus firewallResult = NorteNix.Service.FireWallHelper.GetFirewallStatus();

            // The row is created from dtService so it has the table's schema; it counts as
            // installed and enabled, and as running only when the status is Working.
            // FinalStatusCode stores the enum value cast to byte.
            NorteNix.Data.DsConfig.tbServiceInfoRow row = dtService.NewtbServiceInfoRow();
            row.FinalStatusCode = (byte)firewallResult;
            row.IsAddOnInstalled = true;
            row.IsAddOnRequired = false;
            row.IsInstalled = true;
            row.IsProtectionActiveByUser = true;
            row.IsRunning = firewallResult == EnmDashItemStatus.Working;
            row.RequiredAddOns = string.Empty;
            row.ServiceName = "IP Firewall";
            // Inserting at index 0 puts the firewall first in the service summary.
            dtService.Rows.InsertAt(row, 0);

            for (int i = 0; i < dtService.Count; i++)
            {
                // Under a Personal license the rows whose names equal lnkRest or lnkPro are left
                // out of the summary entirely.
                if ((dtService[i].ServiceName == NorteNix.Base.BasePageNames.lnkRest || dtService[i].ServiceName == NorteNix.Base.BasePageNames.lnkPro) && NorteNix.Service.LicMan.ActiveLicenseType == NorteNix.Types.EnmLicenseTypes.Personal)
                    continue;

                sbService.AppendLine("<tr class=\"RowServiceTable\">");
                sbService.Append("<td class=\"ColumnDark\">");
                sbService.Append(dtService[i].ServiceName);
                sbService.AppendLine("</td>");
                sbService.Append("<td class=\"ColumnWhite\">");
                sbService.Append(dtService[i].IsInstalled ? yesClass : noClass);
                sbService.AppendLine("</td>");
                sbService.Append("<td class=\"ColumnDark\">");
                sbService.Append(dtService[i].IsRunning ? yesClass : noClass);
                sbService.AppendLine("</td>");
                sbService.Append("<td class=\"ColumnWhite\">");
                sbService.Append(dtService[i].IsProtectionActiveByUser ? yesClass : noClass);
                sbService.AppendLine("</td>");
                // Ip Block count 
                if (dtService[i].ServiceName == NorteNix.Base.BasePageNames.lnkBlockLog)
                {
                    sbService.Append("<td class=\"ColumnDark\">");
                    sbService.Append(IPFirewallBlockCount.ToString());
                    sbService.AppendLine("</td>");
                }
                else
                {
                    sbService.Append("<td class=\"ColumnDark\">");
                    // A service with no entry in the block-count table shows "0"; otherwise its
                    // Sayi value is shown. The lookup runs twice when the service is found.
                    sbService.Append(dtBlockCount.FindByServiceName(dtService[i].ServiceName) == null ? "0" : dtBlockCount.FindByServiceName(dtService[i].ServiceName).Sayi.ToString());
                    sbService.AppendLine("</td>");

                    sbService.Append("<td class=\"ColumnWhite\">");
                    // Same lookup against the fail-count table, giving the sixth cell.
                    sbService.Append(dtFailCount.FindByServiceName(dtService[i].ServiceName) == null ? "0" : dtFailCount.FindByServiceName(dtService[i].ServiceName).Sayi.ToString());
                    sbService.AppendLine("</td>");
                }

                sbService.AppendLine("</tr>");
            }

            sbReport.Replace("{$ServiceSummary}", sbService.ToString());

            /*----------------- IpBlocks -----------------*/

            if (dtBlockLog.Count > 0)
            {
                System.Text.StringBuilder sbIPBlocks = new System.Text.StringBuilder();

                // One row per block log entry in table order: address, time only, location,
                // service; there is no unblock column here, unlike GetBlockReport.
                for (int i = 0; i < dtBlockLog.Count; i++)
                {
                    sbIPBlocks.AppendLine("<tr>");
                    sbIPBlocks.Append("<td class=\"ColumnDarkLeftDetail\">");
                    sbIPBlocks.Append(dtBlockLog[i].IPAddress.ToString());
                    sbIPBlocks.AppendLine("</td>");
                    sbIPBlocks.Append("<td class=\"ColumnWhiteCenterDetail\">");
                    sbIPBlocks.Append(dtBlockLog[i].BlockDate.ToString("T"));
                    sbIPBlocks.AppendLine("</td>");
                    sbIPBlocks.Append("<td class=\"ColumnDarkCenterDetail\">");
                    sbIPBlocks.Append(dtBlockLog[i].GeoLocation);
                    sbIPBlocks.AppendLine("</td>");
                    sbIPBlocks.Append("<td class=\"ColumnWhiteCenterDetail\">");
                    sbIPBlocks.Append(dtBlockLog[i].ServiceName);
                    sbIPBlocks.AppendLine("</td>");
                    sbIPBlocks.AppendLine("</tr>");
                }

                sbReport.Replace("{$IPBlocksSummary}", sbIPBlocks.ToString());
            }
            else
            {
                sbReport.Replace("{$IPBlocksSummary}", "<tr><td style=\"text-align: center\" colspan=\"4\">The firewall had not any blocked connection.</td></tr>");
            }

            /*----------------- Event history -----------------*/

            if (dtEventHistory.Count > 0)
            {
                System.Text.StringBuilder sbFailedLogin = new System.Text.StringBuilder();

                for (int i = 0; i < dtEventHistory.Count; i++)
                {
                    sbFailedLogin.AppendLine("<tr>");
                    sbFailedLogin.Append("<td class=\"ColumnDarkLeftDetail\">");
                    sbFailedLogin.Append(dtEventHistory[i].IPAddress.ToString());
                    sbFailedLogin.AppendLine("</td>");
                    sbFailedLogin.Append("<td class=\"ColumnWhiteCenterDetail\">");
                    sbFailedLogin.Append(dtEventHistory[i].EventDate.ToString("T"));
                    sbFailedLogin.AppendLine("</td>");
                    sbFailedLogin.Append("<td class=\"ColumnDarkCenterDetail\">");
                    sbFailedLogin.Append(dtEventHistory[i].GeoLocation);
                    sbFailedLogin.AppendLine("</td>");
                    sbFailedLogin.Append("<td class=\"ColumnWhiteCenterDetail\">");
                    sbFailedLogin.Append(dtEventHistory[i].ServiceName);
                    sbFailedLogin.AppendLine("</td>");
                    sbFailedLogin.AppendLine("</tr>");
                }
                sbReport.Replace("{$EventsHistorySummary}", sbFailedLogin.ToString());
            }
            else
            {
                // Empty history gets a single centred row spanning the same four columns.
                sbReport.Replace("{$EventsHistorySummary}", "<tr><td style=\"text-align: center\" colspan=\"4\">The firewall had not any logged event.</td></tr>");
            }


            // Disposed only after all rows have been read into the HTML, since the loops above
            // index these tables directly.
            dtService.Dispose();
            dtBlockLog.Dispose();
            dtEventHistory.Dispose();
            dtBlockCount.Dispose();
            dtFailCount.Dispose();

            dtService = null;
            dtBlockLog = null;
            dtEventHistory = null;
            dtBlockCount = null;
            dtFailCount = null;

            return sbReport.ToString();
        }

        /// <summary>
        /// Returns service stoped report
        /// </summary>
        public static string GetServiceStoppedReport()
        {
            // No date is passed in, so the report stamps the current local time in "G" form when
            // it is built.
            System.Text.StringBuilder sbReport = new System.Text.StringBuilder(NorteNix.Properties.Resources.ServiceStoppedReport);
            sbReport.Replace("{$ProductNameShort}", NorteNix.Service.SettingsHelper.ProductNameShort);
            sbReport.Replace("{$MachineName}", System.Environment.MachineName);
            sbReport.Replace("{$MachineDateTime}", System.DateTime.Now.ToString("G"));
            return sbReport.ToString();
        }

        /// <summary>
        /// Trial Version soon end notification mail
        /// </summary>
        public static string GetTrialWillBeExpireReport(System.DateTime TrialEndDate)
        {
            // TrialWillBeExpiredReport also takes the full product name and the customer id from
            // the stored configuration.
            System.Text.StringBuilder sbReport = new System.Text.StringBuilder(NorteNix.Properties.Resources.TrialWillBeExpiredReport);
            sbReport.Replace("{$ProductNameShort}", NorteNix.Service.SettingsHelper.ProductNameShort);
            sbReport.Replace("{$ProductNameFull}", NorteNix.Service.SettingsHelper.ProductNameFull);
            sbReport.Replace("{$MachineName}", System.Environment.MachineName);
            sbReport.Replace("{$CustomerID}", NorteNix.Service.SettingsHelper.Config.CustomerId.ToString());
            // The "r" pattern writes an RFC 1123 string ending in GMT without converting the
            // value, so the time shown is TrialEndDate exactly as the caller passed it.
            sbReport.Replace("{$TrialEndTime}", TrialEndDate.ToString("r"));
            return sbReport.ToString();
        }

        /// <summary>
        /// Trials the expired report.
        /// </summary>
        public static string GetTrialExpiredReport()
        {
            // Same tokens as GetTrialWillBeExpireReport, but the end date is read from the stored
            // configuration instead of a parameter.
            System.Text.StringBuilder sbReport = new System.Text.StringBuilder(NorteNix.Properties.Resources.TrialExpireReport);
            sbReport.Replace("{$ProductNameShort}", NorteNix.Service.SettingsHelper.ProductNameShort);
            sbReport.Replace("{$ProductNameFull}", NorteNix.Service.SettingsHelper.ProductNameFull);
            sbReport.Replace("{$MachineName}", System.Environment.MachineName);
            sbReport.Replace("{$CustomerID}", NorteNix.Service.SettingsHelper.Config.CustomerId.ToString());
            sbReport.Replace("{$TrialEndTime}", NorteNix.Service.SettingsHelper.Config.TrialEndDate.ToString("r"));
            return sbReport.ToString();
        }

        /// <summary>
        /// Test Email
        /// </summary>
        internal static string TestEmail()
        {
            // Fills only the product and machine names, so a test mail's body needs no database or
            // service data.
            System.Text.StringBuilder sbReport = new System.Text.StringBuilder(NorteNix.Properties.Resources.TestMail);
            sbReport.Replace("{$ProductNameShort}", NorteNix.Service.SettingsHelper.ProductNameShort);
            sbReport.Replace("{$MachineName}", System.Environment.MachineName);
            return sbReport.ToString();
        }

        #endregion

    }
}
