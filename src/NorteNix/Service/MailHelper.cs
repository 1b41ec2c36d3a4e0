/*
 * Builds and sends notification mail over SMTP using the settings in SettingsHelper.Config.
 * Callers fill a MailSendData and call SendMail, which checks that the settings are present,
 * optionally fills in ISP and country tags, builds an HTML message and hands it to ReallySendIt.
 * SendMailThSafe does the same on a thread pool thread and discards the error.
 * CheckAndSendDaliyWeeklyMail uses the clock and the stored last-send dates to decide whether a
 * daily or weekly report is due. The other public methods build blocked-address, trial,
 * service-stopped and test messages from ReportHelper content.
 */
using System;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Net;
using System.Timers;
using System.Threading;
using System.Diagnostics;

namespace NorteNix.Service
{
    public class MailHelper
    {
        static string className = "MailHelper";

        /// <summary>
        /// Content and options for one message. When IsResolveRequired is set, SendMail looks up
        /// IPAddress and replaces the ISP and country tags in MessageData before sending.
        /// </summary>
        public class MailSendData
        {
            public string Subject;
            public string MessageData;
            public bool IsResolveRequired = false;
            public string IPAddress = string.Empty;
            public bool IsImportant = false;
        }

        /// <summary>
        /// Input to SendBlockedMail, passed as an object so it can travel through the thread pool.
        /// IsAddBlackList makes the shown block end DateTime.MaxValue.
        /// </summary>
        public class BlockedMailData
        {
            public string IPAddress = string.Empty;
            public string ServiceName = string.Empty;
            public string ProviderName = string.Empty;
            public bool IsAddBlackList = false;
        }

        /// <summary>
        /// The address must start with word characters, optionally joined by single - + . or '
        /// separators, then contain @ and a domain of word groups joined by - or ., then a dot and
        /// a final part. No surrounding whitespace is allowed.
        /// </summary>
        static string ValidateExp = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SendMailThSafe(MailHelper.MailSendData msData)
        {
            // The result and error text of SendMail are lost, so failures surface only through the
            // log written by SendMail or ReallySendIt.
            ThreadPool.QueueUserWorkItem(new WaitCallback(SendMailAsync), msData);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SendMail(MailHelper.MailSendData msData, out string Err)
        {
            // All six settings must be present. If any is missing, the method returns Message71 as
            // the error before any message is built.
            if (SettingsHelper.Config.IsMailPasswordNull() || SettingsHelper.Config.IsMailSenderNameNull() || SettingsHelper.Config.IsMailSmtpServerNull() || SettingsHelper.Config.IsMailUserNameNull() || SettingsHelper.Config.IsReportRecieverMailAddressNull() || SettingsHelper.Config.IsSenderMailAddressNull())
            {
                Err = APIInfo.Message71; 
                return false;
            }
            else
            {
                Err = string.Empty;
                MailMessage oMail = new MailMessage();
                if (msData.IsResolveRequired)
                {
                    string country = string.Empty;
                    // ISP and country are looked up for msData.IPAddress and substituted into the
                    // caller's MessageData, so the passed object is changed.
                    string isp = IPHelper.GetCityByIP(msData.IPAddress, out country);
                    msData.MessageData = msData.MessageData.Replace(APIInfo.TagIspName, isp).Replace(APIInfo.TagCountryName, country);
                }

                try
                {
                    oMail.Body = msData.MessageData;
                    oMail.BodyEncoding = System.Text.Encoding.UTF8;
                    oMail.From = new MailAddress(SettingsHelper.Config.SenderMailAddress, SettingsHelper.Config.MailSenderName);
                    oMail.IsBodyHtml = true;
                    oMail.Priority = msData.IsImportant ? MailPriority.High : MailPriority.Normal;
                    oMail.SubjectEncoding = System.Text.Encoding.UTF8;
                    oMail.Subject = msData.Subject;

                    // Only the configured report receiver is addressed, because msData carries no
                    // recipient of its own.
                    oMail.To.Add(SettingsHelper.Config.ReportRecieverMailAddress);
                }
                catch (Exception exp)
                {
                    LogManager.WriteLog(className, "SendMail", exp.Message, EventLogEntryType.Error);
                    Err = exp.Message;
                    return false;
                }
                // ReallySendIt disposes oMail, so the message cannot be reused after this call.
                return ReallySendIt(oMail, out Err);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void SendMailAsync(object o)
        {
            MailSendData msData = (MailSendData)o;
            string emptyStr = string.Empty;
            SendMail(msData, out emptyStr);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ReallySendIt(MailMessage oMail, out string strError)
        {
            strError = string.Empty;
            SmtpClient smtpMail = new SmtpClient();
            smtpMail.EnableSsl = SettingsHelper.Config.MailIsSSL;
            // The value is in milliseconds, so a send that does not complete within 30 seconds
            // throws and is reported as a failure.
            smtpMail.Timeout = 30000;
            smtpMail.Host = SettingsHelper.Config.MailSmtpServer;
            smtpMail.Port = SettingsHelper.Config.MailSmtpPort;
            string uname = SettingsHelper.Config.MailUserName;
            string upass = SettingsHelper.Config.MailPassword;
            // Credentials are attached only when both the user name and the password are
            // non-blank. Otherwise none are set on the client.
            if (!string.IsNullOrWhiteSpace(uname) && !string.IsNullOrWhiteSpace(upass))
            {
                NetworkCredential auth = new NetworkCredential();
                auth.UserName = uname;
                auth.Password = upass;
                smtpMail.Credentials = auth;
            }
            try
            {
                smtpMail.Send(oMail);
                return true;
            }
            catch (Exception e)
            {
                strError = e.Message;
                // The inner exception's message is appended to the text returned to the caller,
                // while only the outer message is logged.
                if (e.InnerException != null)
                {
                    strError = strError + " " + e.InnerException.Message;
                }
                LogManager.WriteLog(className, "ReallySendIt", e.Message, EventLogEntryType.Error);
                return false;
            }
            finally
            {
                // Both objects are disposed whether or not the send succeeded.
                smtpMail.Dispose();
                oMail.Dispose();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool Is_mail_valid(string mail)
        {
            bool hasMatch = false;
            try
            {
                // Any exception, including one from a null address, leaves hasMatch false.
                Regex Check = new Regex(ValidateExp);
                if (Check.IsMatch(mail))
                    hasMatch = true;
                else
                    hasMatch = false;
            }
            catch
            {

            }
            return hasMatch;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsMailValid(string MailAddress)
        {
            if (MailAddress.Contains(";"))
            {
                string[] MailAddresses = MailAddress.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (MailAddresses.Length == 0)
                {
                    return false;
                }
                for (int i = 0; i < MailAddresses.Length; i++)
                {
                    if (!Is_mail_valid(MailAddresses[i]))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return Is_mail_valid(MailAddress);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CheckAndSendDaliyWeeklyMail()
        {
            bool IsMailControl = false;

            // A daily report is due when more than a day has passed since the last recorded send,
            // the current hour equals the configured hour and the minute is at or past the
            // configured minute. For example, with a send time of 08:30, a last send yesterday at
            // 08:30 and a check at 08:45, today 08:30 is earlier than now, so the report goes out.
            if (SettingsHelper.Config.IsDailyReport)
            {
                if (SettingsHelper.Config.LastDailyMailDate.AddDays(1) < DateTime.Now)
                {
                    if (DateTime.Now.Hour == SettingsHelper.Config.ReportSendTime.Hour && DateTime.Now.Minute >= SettingsHelper.Config.ReportSendTime.Minute)
                    {
                        IsMailControl = true;

                        // The scheduled time today, not the current time, is stored as the last
                        // send, so the next day's check lines up with the schedule again. The
                        // report covers the span from the previous send to this time.
                        DateTime sendSetTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, SettingsHelper.Config.ReportSendTime.Hour, SettingsHelper.Config.ReportSendTime.Minute, 0);
                        MailHelper.MailSendData msData = new MailHelper.MailSendData();
                        msData.MessageData = ReportHelper.GetReport(true, SettingsHelper.Config.LastDailyMailDate, sendSetTime);
                        // A null report returns false at once, before the date is stored and
                        // before the weekly check runs.
                        if (msData.MessageData == null) return false;
                        msData.Subject = SettingsHelper.ProductNameFull + APIInfo.MessageSubject1;
                        // The mail is queued asynchronously, so the last-send date below is stored
                        // even if delivery later fails.
                        SendMailThSafe(msData);
                        SettingsHelper.SetConfig(SettingsHelper.dbColLastDailyMailDate, sendSetTime);
                    }
                }
            }
            if (SettingsHelper.Config.IsWeeklyReport)
            {
                // DayOfWeek cast to int counts Sunday as 0, so WeeklyMailStartDay uses that
                // numbering. A weekly report also needs more than seven days since the last weekly
                // send and the same hour window as the daily one.
                if ((int)DateTime.Now.DayOfWeek == SettingsHelper.Config.WeeklyMailStartDay)
                {
                    if (SettingsHelper.Config.LastWeeklyMailDate.AddDays(7) < DateTime.Now)
                    {
                        if (DateTime.Now.Hour == SettingsHelper.Config.ReportSendTime.Hour && DateTime.Now.Minute >= SettingsHelper.Config.ReportSendTime.Minute)
                        {
                            IsMailControl = true;
                            DateTime sendSetTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, SettingsHelper.Config.ReportSendTime.Hour, SettingsHelper.Config.ReportSendTime.Minute, 0);
                            MailHelper.MailSendData msData = new MailHelper.MailSendData();
                            msData.MessageData = ReportHelper.GetReport(false, SettingsHelper.Config.LastWeeklyMailDate, sendSetTime);
                            if (msData.MessageData == null) return false;
                            msData.Subject = SettingsHelper.ProductNameFull + APIInfo.MessageSubject2;
                            SendMailThSafe(msData);
                            SettingsHelper.SetConfig(SettingsHelper.dbColLastWeeklyMailDate, sendSetTime);
                        }
                    }
                }
            }

            // True when a daily or weekly report was due and queued during this call.
            return IsMailControl;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SendBlockedMail(object o)
        {
            // The object parameter matches the WaitCallback shape, but the mail is sent
            // synchronously on whichever thread runs this method.
            MailHelper.BlockedMailData bData = (MailHelper.BlockedMailData)o;

            MailHelper.MailSendData msData = new MailHelper.MailSendData();
            string Country = string.Empty;
            string Isp = IPHelper.GetCityByIP(bData.IPAddress, out Country);
            // A blacklisted address is reported as blocked until DateTime.MaxValue. Otherwise the
            // block ends BlockHours from now.
            msData.MessageData = ReportHelper.GetBlockReport(bData.IPAddress, bData.ServiceName, Isp, Country, DateTime.Now, bData.IsAddBlackList ? DateTime.MaxValue : DateTime.Now.AddHours(SettingsHelper.Config.BlockHours));
            // ISP and country were already looked up above, so SendMail does not resolve them
            // again.
            msData.IsResolveRequired = false;
            msData.Subject = SettingsHelper.ProductNameShort + APIInfo.MessageSubject3;
            string err = string.Empty;
            SendMail(msData, out err);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SendTrialExpiredMail(bool IsBeforeExpire, DateTime TrialEndDate)
        {
            MailHelper.MailSendData msData = new MailHelper.MailSendData();
            // The advance warning is queued asynchronously. The expiry notice is marked important
            // and sent on the calling thread. Both use the same report body.
            if (IsBeforeExpire)
            {
                msData.Subject = SettingsHelper.ProductNameFull + APIInfo.MessageSubject8;
                msData.MessageData = ReportHelper.GetTrialWillBeExpireReport(TrialEndDate);
                SendMailThSafe(msData);
            }
            else
            {
                msData.Subject = SettingsHelper.ProductNameFull + APIInfo.MessageSubject7;
                msData.IsImportant = true;
                msData.MessageData = ReportHelper.GetTrialWillBeExpireReport(TrialEndDate);
                string err = string.Empty;
                SendMail(msData, out err);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SendServiceStoppedMail(object o)
        {
            MailHelper.MailSendData msData = new MailHelper.MailSendData();
            msData.Subject = SettingsHelper.ProductNameFull + APIInfo.MessageSubject9;
            msData.MessageData = ReportHelper.GetServiceStoppedReport();
            // Marked important and sent synchronously on the calling thread, with the error text
            // discarded.
            msData.IsImportant = true;
            string err = string.Empty;
            SendMail(msData, out err);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SendTestMail(out string err)
        {
            MailHelper.MailSendData msData = new MailHelper.MailSendData();
            // The subject puts the machine name between two message fragments, and SendMail's
            // error text is returned to the caller.
            msData.Subject = SettingsHelper.ProductNameFull + APIInfo.MessageSubject5 + Environment.MachineName + APIInfo.MessageSubject6;
            msData.MessageData = ReportHelper.TestEmail();
            msData.IsImportant = true;
            return SendMail(msData, out err);
        }
    }
}
