/*
 * Runs Python's aiosmtpd on a free loopback port, storing each received mail as a file in the
 * maildir's new folder. It turns those files into the compact text the mail tests assert on. The
 * constructor polls the port until it accepts a connection, and Mails polls the folder until the
 * expected count of files is there. Decode pulls out the Importance and Subject headers and undoes
 * base64 or quoted-printable body encoding. The process runs until Dispose kills it, so one
 * instance serves a whole test class.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace NorteNix.Tests
{
    // Debian's aiosmtpd on a free loopback port, keeping what it receives in a maildir.
    public sealed class SmtpServer : IDisposable
    {
        public readonly int Port;
        /// <summary>
        /// The folder name is fixed under the temp path, and the constructor deletes any leftover
        /// copy before starting the server.
        /// </summary>
        private readonly string maildir = Path.Combine(Path.GetTempPath(), "nortenix-maildir");
        private readonly Process process;

        public SmtpServer()
        {
            Port = DatabaseTest.FreePort();
            if (Directory.Exists(maildir)) Directory.Delete(maildir, true);
            process = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + Port + " -c aiosmtpd.handlers.Mailbox " + maildir) { UseShellExecute = false });
            // Up to 100 tries at 100 ms each, about 10 s in all; if the port never opens, the
            // constructor returns anyway and the first mail assertion fails instead.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", Port).Close(); return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public void Clear()
        {
            foreach (string file in Directory.GetFiles(Path.Combine(maildir, "new"))) File.Delete(file);
        }

        // The mails received so far, as importance, subject and decoded body, waiting up to 10 s for the count expected.
        public string[] Mails(int expected)
        {
            string[] files = new string[0];
            // Polling stops as soon as the expected number of files is present, or after 100
            // rounds; the count is not checked here but left to the caller's assertions.
            for (int i = 0; i < 100 && files.Length < expected; i++, Thread.Sleep(100))
                files = Directory.GetFiles(Path.Combine(maildir, "new"));
            // The extra 200 ms gives a mail beyond the expected count time to arrive, so checks
            // with Single or Empty still see it.
            Thread.Sleep(200);
            return Directory.GetFiles(Path.Combine(maildir, "new")).Select(f => Decode(File.ReadAllText(f))).ToArray();
        }

        private static string Decode(string mail)
        {
            // Headers and body are split at the first blank line, which assumes LF line endings in
            // the stored file.
            int split = mail.IndexOf("\n\n");
            string head = mail.Substring(0, split), body = mail.Substring(split + 2);
            // The pattern also takes folded continuation lines of the subject, which begin with
            // whitespace.
            string subject = Regex.Match(head, @"^Subject: (.*(\n\s.*)*)", RegexOptions.Multiline).Groups[1].Value;
            string importance = Regex.Match(head, @"^Importance: (.*)", RegexOptions.Multiline).Groups[1].Value;
            // Each UTF-8 base64 encoded word is replaced by its decoded text, and the whitespace
            // after it is dropped so that folded words join up.
            subject = Regex.Replace(subject, @"=\?utf-8\?B\?([^?]*)\?=\s*", m => Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value)), RegexOptions.IgnoreCase);
            if (head.Contains("Content-Transfer-Encoding: base64"))
                body = Encoding.UTF8.GetString(Convert.FromBase64String(body.Trim()));
            else if (head.Contains("Content-Transfer-Encoding: quoted-printable"))
                body = Encoding.UTF8.GetString(Regex.Replace(body.Replace("=\n", ""), "=([0-9A-F]{2})", m => ((char)Convert.ToByte(m.Groups[1].Value, 16)).ToString()).Select(c => (byte)c).ToArray());
            return importance + "\n" + subject + "\n" + body;
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
        }
    }
}
