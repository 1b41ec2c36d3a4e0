/*
 * Exercises the mail paths against the local SMTP fixture. Before each test, the SMTP settings are
 * pointed at the fixture's loopback port and its received mail is cleared. Each test then triggers
 * one kind of send (test mail, block notice, daily and weekly report, service stop) and inspects
 * the decoded mails that smtp.Mails returns. A decoded mail is an importance line, a subject line,
 * then the body, and the StartsWith and Contains checks rely on that layout. The report tests also
 * check the stored last-sent dates, so that a second check within the same minute sends nothing.
 */
using System;
using System.Linq;
using System.Net;
using NorteNix.Service;
using Xunit;

namespace NorteNix.Tests
{
    /// <summary>
    /// IClassFixture shares one SmtpServer across this class, while xUnit builds a new MailTests
    /// for every test, so the constructor below runs before each test.
    /// </summary>
    public class MailTests : DatabaseTest, IClassFixture<SmtpServer>
    {
        private readonly SmtpServer smtp;

        public MailTests(SmtpServer smtp)
        {
            this.smtp = smtp;
            // Clear empties the maildir's new folder so Mails(n) counts only this test's mails;
            // without it, mails from earlier tests of the class would be read too.
            smtp.Clear();
            SettingsHelper.SetConfig("MailSmtpServer", "127.0.0.1");
            SettingsHelper.SetConfig("MailSmtpPort", smtp.Port);
            SettingsHelper.SetConfig("MailUserName", "");
            SettingsHelper.SetConfig("MailPassword", "");
            SettingsHelper.SetConfig("MailSenderName", "Midelio");
            SettingsHelper.SetConfig("SenderMailAddress", "bfm@example.org");
            SettingsHelper.SetConfig("ReportRecieverMailAddress", "admin@example.org");
        }

        [Fact]
        public void TestMailNamesTheProductAndTheMachine()
        {
            string err;
            Assert.True(MailHelper.SendTestMail(out err), err);
            string mail = smtp.Mails(1).Single();
            // Decode has already turned encoded-word subjects into plain text, so the full product
            // name, the fixed subject text and the machine name can be matched as one run of
            // characters.
            Assert.Contains(SettingsHelper.ProductNameFull + APIInfo.MessageSubject5 + Environment.MachineName, mail);
            Assert.Contains(SettingsHelper.ProductNameShort + " test mail from " + Environment.MachineName, mail);
            // Importance is the first line of the decoded form, so this checks that the test mail
            // goes out with high importance.
            Assert.StartsWith("high\n", mail);
        }

        [Fact]
        public void MissingMailSettingSendsNothing()
        {
            // Nulling the sender address directly in the table and then refreshing the config
            // leaves the mail settings incomplete; SendTestMail must then return false with the
            // Message71 text and send nothing.
            Scalar("UPDATE tbProgramConfig SET SenderMailAddress = NULL");
            SettingsHelper.RefreshConfig();
            string err;
            Assert.False(MailHelper.SendTestMail(out err));
            Assert.Equal(APIInfo.Message71, err);
            // With an expected count of 0, Mails skips its polling loop but still waits 200 ms
            // before reading, so a stray mail would still be seen here.
            Assert.Empty(smtp.Mails(0));
        }

        [Fact]
        public void ThirdFailureMailsTheBlockedAddressServiceAndUnblockTime()
        {
            SettingsHelper.SetConfig("IsSendMailWhenBlocked", true);
            // Three events for the same address and service; the third must block it and, with
            // IsSendMailWhenBlocked set, produce exactly one notice mail.
            for (int i = 0; i < 3; i++)
                ListHelper.AddNewEvent(IPAddress.Parse("203.0.113.7"), 1, "RDP", "test", "-", 1);
            string mail = smtp.Mails(1).Single();
            Assert.Contains(APIInfo.MessageSubject3, mail);
            Assert.Contains(">203.0.113.7<", mail);
            Assert.Contains(">RDP<", mail);
            // The unblock time is 24 hours from now in the long time pattern, and only its first
            // four characters are compared to absorb a few seconds of drift; for example, at
            // 10:15:30 the mail must contain ">10:1".
            Assert.Contains(">" + DateTime.Now.AddHours(24).ToString("T").Substring(0, 4), mail);
        }

        [Fact]
        public void BlackListedAddressMailShowsADashForTheUnblockTime()
        {
            MailHelper.SendBlockedMail(new MailHelper.BlockedMailData { IPAddress = "203.0.113.7", ServiceName = "RDP", IsAddBlackList = true });
            // A black-listed address has no unblock time, so the detail cell holds a dash.
            Assert.Contains("<td class=\"ColumnDarkCenterDetail\">-</td>", smtp.Mails(1).Single());
        }

        [Fact]
        public void DailyAndWeeklyReportsListServicesBlocksAndEventsAndMoveTheirDates()
        {
            while (DateTime.Now.Second > 55) System.Threading.Thread.Sleep(1000);
            // The wait above keeps the last seconds of a minute out, so now and the report's send
            // time fall in the same minute; the last-sent dates below are compared at minute
            // precision.
            DateTime now = DateTime.Now;
            // One block an hour ago and one event two hours ago give both reports data, and both
            // addresses must appear in each mail.
            Scalar("INSERT INTO tbBlockLog (IPAddress, BlockDate, ServiceName, IsSended) VALUES ('203.0.113.7', @p0, 'RDP', 0)", now.AddHours(-1));
            Scalar("INSERT INTO tbEventHistory (IPAddress, ServiceName, EventDate, Sayi) VALUES ('203.0.113.9', 'MSFTP', @p0, 1)", now.AddHours(-2));
            SettingsHelper.SetConfig("ReportSendTime", now);
            SettingsHelper.SetConfig("IsDailyReport", true);
            SettingsHelper.SetConfig("IsWeeklyReport", true);
            // Setting the weekly start day to today's day of the week makes the weekly report due
            // as well, so one call sends two mails.
            SettingsHelper.SetConfig("WeeklyMailStartDay", (byte)now.DayOfWeek);

            Assert.True(MailHelper.CheckAndSendDaliyWeeklyMail());
            string[] mails = smtp.Mails(2);
            Assert.Equal(2, mails.Length);
            foreach (string mail in mails)
            {
                Assert.Contains(">IP Firewall<", mail);
                Assert.Contains(">APPLICATION<", mail);
                Assert.Contains(">203.0.113.7<", mail);
                Assert.Contains(">203.0.113.9<", mail);
            }
            Assert.Single(mails, m => m.Contains(APIInfo.MessageSubject1));
            Assert.Single(mails, m => m.Contains(APIInfo.MessageSubject2));
            // Stored last-sent dates have their seconds cut off; for example, 14:07:42 is stored
            // as 14:07:00.
            DateTime sent = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
            Assert.Equal(sent, SettingsHelper.Config.LastDailyMailDate);
            Assert.Equal(sent, SettingsHelper.Config.LastWeeklyMailDate);
            // Once both dates have moved, a second check in the same minute finds nothing due and
            // returns false.
            Assert.False(MailHelper.CheckAndSendDaliyWeeklyMail());
        }

        [Fact]
        public void AReportWhoseDataCannotBeReadIsNotSentAndIsTriedAgain()
        {
            while (DateTime.Now.Second > 55) System.Threading.Thread.Sleep(1000);
            // Dropping the event table makes reading the report data fail; the check must then
            // return false and leave LastDailyMailDate unchanged, so the next check tries again.
            Scalar("DROP TABLE tbEventHistory");
            SettingsHelper.SetConfig("ReportSendTime", DateTime.Now);
            SettingsHelper.SetConfig("IsDailyReport", true);
            DateTime lastSent = SettingsHelper.Config.LastDailyMailDate;

            Assert.False(MailHelper.CheckAndSendDaliyWeeklyMail());
            Assert.Equal(lastSent, SettingsHelper.Config.LastDailyMailDate);
        }

        [Fact]
        public void StoppingTheServiceMailsUnlessToldNotTo()
        {
            SettingsHelper.SetConfig("IsSendMailWhenServiceStopped", true);
            TestService service = new TestService();
            service.Command(EnmServiceCommands.StoppingDontSendMail);
            service.StopNow();
            Assert.Empty(smtp.Mails(0));

            new TestService().StopNow();
            Assert.Contains(APIInfo.MessageSubject9, smtp.Mails(1).Single());
        }

        [Fact]
        public void TrialReportsFillEveryPlaceholder()
        {
            SettingsHelper.SetConfig("CustomerId", 42);
            Assert.DoesNotContain("{$", ReportHelper.GetTrialWillBeExpireReport(DateTime.Now.AddDays(3)));
            Assert.DoesNotContain("{$", ReportHelper.GetTrialExpiredReport());
        }

        [Fact]
        public void MailAddressesAreValidatedOneByOne()
        {
            Assert.True(MailHelper.IsMailValid("a@b.com;c@d.org"));
            Assert.False(MailHelper.IsMailValid("a@b"));
            Assert.False(MailHelper.IsMailValid("a@b.com;c@d"));
            Assert.False(MailHelper.IsMailValid("write to a@b.com"));
        }
    }
}
