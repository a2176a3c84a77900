/*
 * Exercises the mail sender, the image uploader, the user-rights cache and the delivery-mode
 * setting against StandInDb, a local SMTP listener and the file system. The mail tests queue the
 * tenant's mail settings row. Then they either let SmtpSink record the whole SMTP exchange or
 * point the sender at a loopback port with nothing listening, which forces a failure. The upload
 * test writes under the application's base directory and removes its own folder afterwards. The
 * cache and delivery-mode tests count and read journal entries to show when the database is
 * reached and when it is not.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using OracleStandIn;
using Xunit;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;

namespace Bll.Tests
{
    /// <summary>Mail, image upload and delete, cache; the delivery-mode setting.</summary>
    public class MailUploadCacheTests : BllTestBase
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so CacheHelper.CacheManage runs before every
        /// test in this class.
        /// </summary>
        public MailUploadCacheTests()
        {
            CacheHelper.CacheManage();
        }


        /// <summary>An SMTP server on 127.0.0.1 for one conversation: it answers enough of SMTP (with AUTH LOGIN) and keeps what the client said.</summary>
        private sealed class SmtpSink : IDisposable
        {
            /// <summary>
            /// Port 0 lets the operating system pick a free port, which the Port property reads
            /// back after Start.
            /// </summary>
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            public readonly Task<string> Conversation;

            public SmtpSink()
            {
                _listener.Start();
                // Serve runs on a pool thread and blocks in AcceptTcpClient, so the sink must
                // exist before the mail call connects. Conversation completes once the client
                // sends QUIT or closes the connection.
                Conversation = Task.Run(() => Serve());
            }

            public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

            private string Serve()
            {
                var said = new StringBuilder();
                using (TcpClient client = _listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    // The 20-second read timeout keeps a silent client from hanging the test; an
                    // expired read faults Conversation, and Result then throws.
                    stream.ReadTimeout = 20000;
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                    // SMTP requires the server to greet first, with code 220.
                    writer.WriteLine("220 localhost");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        said.AppendLine(line);
                        string verb = line.Split(' ')[0].ToUpperInvariant();
                        // The two-line EHLO reply announces AUTH LOGIN, which leads the client
                        // into the AUTH branch below.
                        if (verb == "EHLO") writer.WriteLine("250-localhost\r\n250 AUTH LOGIN");
                        else if (verb == "AUTH")
                        {
                            writer.WriteLine("334 VXNlcm5hbWU6");
                            // The first base64 line after AUTH is decoded and kept as "user …" for
                            // the test to find. The next reply is read and thrown away without
                            // being recorded.
                            said.AppendLine("user " + Encoding.UTF8.GetString(Convert.FromBase64String(reader.ReadLine())));
                            writer.WriteLine("334 UGFzc3dvcmQ6");
                            reader.ReadLine();
                            writer.WriteLine("235 ok");
                        }
                        else if (verb == "DATA")
                        {
                            writer.WriteLine("354 go on");
                            while ((line = reader.ReadLine()) != null && line != ".") said.AppendLine(line);
                            writer.WriteLine("250 queued");
                        }
                        else if (verb == "QUIT")
                        {
                            writer.WriteLine("221 bye");
                            break;
                        }
                        else writer.WriteLine("250 ok");
                    }
                }
                return said.ToString();
            }

            public void Dispose()
            {
                // Stopping the listener makes a pending AcceptTcpClient fail if no client ever
                // connected.
                _listener.Stop();
            }
        }

        private static void MailSettings(string smtp, string port)
        {
            // Each call declares the settings procedure again and queues one row. The SMTP column
            // may carry host:port with SMTPPORT empty, or the port may come in SMTPPORT.
            StandInDb.DeclareProcedure("Up_XTEMailSet_GETINFO", ("vId", ArgDirection.In), ("vRentId", ArgDirection.In), ("vChainId", ArgDirection.In), ("vFlag", ArgDirection.In), ("vUserId", ArgDirection.In), ("cur", ArgDirection.RefCursor));
            StandInDb.PutRows("Up_XTEMailSet_GETINFO", Table("email,USERNAME,PWD,SMTP,SMTPPORT", new object[] { "erp@example.com", "erp", "secret", smtp, port }));
        }

        [Fact]
        public void MailIsSentWithTheTenantsSmtpSettings()
        {
            using (var smtp = new SmtpSink())
            {
                // Here the port is joined to the host and SMTPPORT stays empty; the long-body test
                // uses the other form.
                MailSettings("127.0.0.1:" + smtp.Port, "");

                bool sent = new BLLMail().SendExteriorMail("对账单", "<b>请核对</b>", "buyer@example.com");

                Assert.True(sent);
                // Result waits until Serve returns the whole recorded exchange.
                string said = smtp.Conversation.Result;
                Assert.Contains("user erp", said);
                Assert.Contains("MAIL FROM:<erp@example.com>", said);
                Assert.Contains("RCPT TO:<buyer@example.com>", said);
                Assert.Contains("Content-Type: text/html", said);
                // The settings lookup sends rent 2 and chain 3 as decimals, unlike the string ids
                // seen in other expected calls.
                Assert.Equal(new object[] { "", 2m, 3m, "2", "5" }, Call("Up_XTEMailSet_GETINFO").Values.Select(v => v.Value));
            }
        }

        [Fact]
        public void MailIsNotSentWithoutSettingsOrWhenTheServerIsGone()
        {
            MailSettings("127.0.0.1:1", "");
            StandInDb.PutRows("Up_XTEMailSet_GETINFO", Table("email"));
            Assert.False(new BLLMail().SendExteriorMail("对账单", "请核对", "buyer@example.com"));

            // Starting and then stopping a listener yields a loopback port with nothing listening,
            // so the connection is refused and SendExteriorMail returns false instead of throwing.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            MailSettings("127.0.0.1:" + port, "");
            Assert.False(new BLLMail().SendExteriorMail("对账单", "请核对", "buyer@example.com"));
        }

        [Fact]
        public void LongMailBodyIsRecordedInPiecesOfTwoThousand()
        {
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            // Host and port are given separately here; the send fails against the closed port, yet
            // the mail is still recorded.
            MailSettings("127.0.0.1", port.ToString());
            StandInDb.DeclareProcedure("up_User_GetName", ("cur", ArgDirection.RefCursor), ("vUserId", ArgDirection.In));
            StandInDb.PutRows("up_User_GetName", Table("username", new object[] { "管理员" }));
            // The record procedure takes an out message plus 14 inputs, named a1 to a14.
            StandInDb.DeclareProcedure("Up_XTMAIL_Insert", new[] { ("rMessage", ArgDirection.Out) }.Concat(Enumerable.Range(1, 14).Select(i => ("a" + i, ArgDirection.In))).ToArray());
            // The body is 4001 characters: 2000 of 甲, 2000 of 乙 and one 丙, one character past two
            // full pieces.
            string body = new string('甲', 2000) + new string('乙', 2000) + "丙";

            Assert.False(new BLLMail().SendExteriorMail("对账单", body, "buyer@example.com", 1));

            JournalEntry record = Call("Up_XTMAIL_Insert");
            // The record starts with decimals 2 and 3. Then come three body slots of up to 2000
            // characters each, holding 2000, 2000 and 1, and three remaining body slots sent as
            // DBNull. After those come the recipient, the subject, user "5", an empty value, the
            // "1" passed in, and the name from up_User_GetName.
            Assert.Equal(new object[] { 2m, 3m, new string('甲', 2000), new string('乙', 2000), "丙", DBNull.Value, DBNull.Value, DBNull.Value, "buyer@example.com", "对账单", "5", "", "1", "管理员" },
                record.Values.Select(v => v.Value));
        }

        [Fact]
        public void UploadedImageIsKeptUnderItsFolderAndDeletedByItsUrl()
        {
            // A random folder name keeps runs apart and lets the finally block delete exactly what
            // this test created.
            string folder = "goods" + Guid.NewGuid().ToString("N");
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "oss", "belremex", folder);
            var uploader = new AliUploader();
            try
            {
                // The folder carries a trailing backslash. The stored file gets a 32-hex-digit
                // name plus the original extension, not the given file name.
                string url = uploader.ImageUnload(folder + "\\", "刹车片.jpg", "", "image/jpeg", new MemoryStream(new byte[] { 1, 2, 3 }));

                string file = Directory.GetFiles(root).Single();
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(file));
                Assert.Matches("^[0-9a-f]{32}\\.jpg$", Path.GetFileName(file));
                // The returned URL turns the backslash into a slash and joins the folder and the
                // generated name to a fixed host.
                Assert.Equal("http://belremex.oss-cn-qingdao.aliyuncs.com/" + folder + "/" + Path.GetFileName(file), url);

                // An empty URL returns true.
                Assert.True(uploader.ImageDelete(""));
                // A URL on another host also returns true but leaves the file in place; only the
                // URL returned by the upload removes it.
                Assert.True(uploader.ImageDelete("http://img.example.com/" + folder + "/" + Path.GetFileName(file)));
                Assert.True(File.Exists(file));
                Assert.True(uploader.ImageDelete(url));
                Assert.Empty(Directory.GetFiles(root));
            }
            finally
            {
                // The recursive delete in finally clears the folder even when an assertion fails
                // partway through.
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }

        [Fact]
        public void UserRightsAreReadOnceUntilTheCacheIsCleared()
        {
            // The apostrophe in R'02 checks that such an id still matches.
            StandInDb.PutRows("bas_userrights", Table("RIGHTID,USERID", new object[] { "R01", 5 }, new object[] { "R'02", 5 }));
            var rights = new BLLUserRights();

            Assert.True(rights.validateRight("R01"));
            Assert.True(rights.validateRight("R'02"));
            Assert.False(rights.validateRight("R03"));
            // Three checks cost only two commands, so the rights rows are read once and later
            // checks are answered from the cache.
            Assert.Equal(2, StandInDb.Journal.Count);
            // The second command is the rights query, filtered by rent 2, chain 3 and user 5, the
            // ids that the other expected arguments carry.
            Assert.Contains(" where 1=1 and RentID='2' and ChainId='3' and userId='5'", StandInDb.Journal[1].CommandText);

            // The cache key joins the user id to the table name; removing it sends the next check
            // back to the database, which adds two more commands.
            CacheHelper.RemoveCache("5-bas_userrights");
            rights.validateRight("R01");
            Assert.Equal(4, StandInDb.Journal.Count);
        }

        [Fact]
        public void DeliveryModesAreSavedOnlyWhenAllIdsAreNumbers()
        {
            var setting = new BLLDeliveryModeSetting();

            // An empty map returns "0". A non-numeric value, or a store id that is not a plain
            // number, returns "-1". None of these reach the database.
            Assert.Equal("0", setting.SaveSetting(new Dictionary<string, string>(), "9"));
            Assert.Equal("-1", setting.SaveSetting(new Dictionary<string, string> { { "1", "x" } }, "9"));
            Assert.Equal("-1", setting.SaveSetting(new Dictionary<string, string> { { "1", "2" } }, "9 or 1=1"));
            Assert.Empty(StandInDb.Journal);
            // A trailing semicolon in the store id makes the lookup return null, and no command is
            // issued, as the exact journal check below confirms.
            Assert.Null(setting.GetDeliverySettingTable("9;"));

            // Valid input returns "1" and issues exactly two commands. The first deletes the
            // store's old rows, and the second is one begin…end block with an insert per map
            // entry, using the key as Deliverid and the value as Threedeliverid.
            Assert.Equal("1", setting.SaveSetting(new Dictionary<string, string> { { "1", "21" }, { "2", "22" } }, "9"));

            Assert.Equal(new[] { " delete STK_DELIVERSETTING t where t.threestoreid=9 and t.rentid=2 and t.chainid=3",
                "begin insert into STK_DELIVERSETTING(Deliverid,Threedeliverid,RENTID,Chainid,Threestoreid) values(1,21,2,3,9);"
                + " insert into STK_DELIVERSETTING(Deliverid,Threedeliverid,RENTID,Chainid,Threestoreid) values(2,22,2,3,9);end;" }, StandInDb.Journal.Select(e => e.CommandText));
        }
    }
}
