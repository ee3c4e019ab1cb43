using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Norvavan.Tracking;
using Xunit;

namespace Norvavan.Tracking.Tests
{
    public class EmailTests : DeviceTestBase
    {
        [Fact]
        public void SavedEmailJobSendsTheDevicesAlarmsToTheSmtpServerWhenDue()
        {
            DeviceStandIn device = Start("V18");
            int id = Add("V18", device.Port).Info.rdd0.Id;
            device.Set("0x400C 0x3FF", "0x1013 0x0008     # global alarm bit 3: over-compensation");
            IDevice polled = Poll(id);
            // Both Single calls need exactly one active global alarm and exactly one alarm found
            // in it. The HTML built here is what the program itself renders, and the mail body
            // must contain it.
            string alarm = new AlarmFinder(polled).FindAlarms(polled.DbDevice.tableGlobalAlarms.GetActiveRecords().Single()).Single().ToHtml();

            using (SmtpResponder smtp = new SmtpResponder())
            {
                // FormPerson1Add and FormPerson2Add (own SMTP login: address*login).
                RecordEmailTo to = new RecordEmailTo("Ayla", "Demir", "ayla@plant.example", "555 0101");
                master.TableEmailsTo.AddRecord(to);
                // The sender field joins the address and the SMTP login with '*'. The log checks
                // below expect only the login to reach AUTH and only the address to reach MAIL
                // FROM.
                RecordEmailFrom from = new RecordEmailFrom("Plant", "Reports", "reports@plant.example*rep01", "s3cret", "127.0.0.1", smtp.Port, false);
                master.TableEmailsFrom.AddRecord(from);
                Assert.Equal("ayla@plant.example", master.TableEmailsTo.GetRecord(to.RecordId).Email);
                Assert.Equal("s3cret", master.TableEmailsFrom.GetRecord(from.RecordId).ClearPassword);

                // FormEmailAdd.buttonAdd_Click: alarms only, starting in two seconds, every 24 hours.
                DateTime startTime = DateTime.Now.AddSeconds(2);
                // A start two seconds ahead makes the first MailControl call a not-yet-due case.
                // The 24 is the repeat interval in hours, as the NextTime check at the end shows.
                RecordEmail job = new RecordEmail(Utility.GetMyHostId(), to.RecordId, from.RecordId, 0, startTime, 24, startTime);
                master.TableEmails.AddRecord(job);
                master.tableEmailDevice.AddRecord(new RecordEmailDevice(job.RecordId, id));
                // MailControl is private, so it is reached by reflection and runs synchronously on
                // the singleton controller; no timer of the program is involved.
                MethodInfo mailControl = typeof(MainController).GetMethod("MailControl", BindingFlags.NonPublic | BindingFlags.Instance);
                mailControl.Invoke(MainController.getInstance(), null);
                // A null message shows the job was not sent before its start time.
                Assert.Null(smtp.Message);

                // Waiting 2.5 s passes the 2 s start, so the second call finds the job due.
                Thread.Sleep(2500);
                mailControl.Invoke(MainController.getInstance(), null);
                string message = smtp.Message;
                Assert.NotNull(message);
                Assert.Contains("AUTH rep01 s3cret", smtp.Log);
                Assert.Contains("MAIL FROM:<reports@plant.example>", smtp.Log);
                Assert.Contains("RCPT TO:<ayla@plant.example>", smtp.Log);
                Assert.Contains("V18 device", message);
                Assert.Contains(alarm, message);
                // The next time moves one interval, 24 h, from the start time rather than from the
                // moment of sending. Comparing to the second means fractions of a second do not
                // matter.
                Assert.Equal(startTime.AddHours(24).ToString("yyyy-MM-dd HH:mm:ss"),
                    master.TableEmails.GetRecord(job.RecordId).NextTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }
        }

        [Fact]
        public void ContactPhoneSavedByTheAddDialogIsSavedUnchangedByTheUpdateDialog()
        {
            using (FormPerson1Add add = new FormPerson1Add())
            {
                Dialogs.Get<System.Windows.Forms.TextBox>(add, "textBoxName").Text = "Ayla";
                Dialogs.Get<System.Windows.Forms.TextBox>(add, "textBoxSurname").Text = "Demir";
                Dialogs.Get<System.Windows.Forms.TextBox>(add, "textBoxEmail").Text = "ayla@plant.com";
                // Nine digits typed into the mask are expected back as "53 212 34 56". The update
                // dialog then saves the same record, and the stored text must come back unchanged.
                Dialogs.Get<System.Windows.Forms.MaskedTextBox>(add, "maskedTextBoxPhone").Text = "532123456";
                Dialogs.Call(add, "buttonSave_Click");
            }
            RecordEmailTo saved = master.TableEmailsTo.GetAllRecords().Single();
            Assert.Equal("53 212 34 56", saved.Phone);
            using (FormPerson1Update update = new FormPerson1Update(saved.RecordId))
                Dialogs.Call(update, "buttonUpdate_Click");
            Assert.Equal("53 212 34 56", master.TableEmailsTo.GetRecord(saved.RecordId).Phone);
        }

        /// <summary>
        /// Answers one SMTP session on 127.0.0.1 with AUTH LOGIN/PLAIN; keeps the commands (AUTH
        /// as "AUTH user password") and the message with its body decoded.
        /// </summary>
        private sealed class SmtpResponder : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system choose a free loopback port, which Port reads back once the
            /// listener has started.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly Thread thread;
            public readonly List<string> Log = new List<string>();
            public string Message;
            public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

            public SmtpResponder()
            {
                listener.Start();
                // A background thread does not keep the test process alive if no client ever
                // connects.
                thread = new Thread(Serve) { IsBackground = true };
                thread.Start();
            }

            private void Serve()
            {
                try
                {
                    // Only one client is accepted; after QUIT or the end of the stream the thread
                    // ends.
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                        StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                        Func<string, string> b64 = s => Encoding.UTF8.GetString(Convert.FromBase64String(s));
                        writer.WriteLine("220 localhost");
                        for (string line; (line = reader.ReadLine()) != null; )
                        {
                            string verb = line.ToUpperInvariant();
                            if (verb.StartsWith("EHLO")) writer.WriteLine("250-localhost\r\n250 AUTH LOGIN PLAIN");
                            else if (verb.StartsWith("AUTH PLAIN"))
                            {
                                // AUTH PLAIN sends, after the 11 characters "AUTH PLAIN ", one
                                // base64 block holding authzid, user and password separated by
                                // NUL. Index 1 is therefore the user and index 2 the password.
                                string[] parts = b64(line.Substring(11)).Split('\0');
                                Log.Add("AUTH " + parts[1] + " " + parts[2]);
                                writer.WriteLine("235 ok");
                            }
                            else if (verb.StartsWith("AUTH LOGIN"))
                            {
                                // AUTH LOGIN sends the user and the password on separate base64
                                // lines, each after its own 334 prompt.
                                writer.WriteLine("334 VXNlcm5hbWU6");
                                string user = b64(reader.ReadLine());
                                writer.WriteLine("334 UGFzc3dvcmQ6");
                                Log.Add("AUTH " + user + " " + b64(reader.ReadLine()));
                                writer.WriteLine("235 ok");
                            }
                            else if (verb == "DATA")
                            {
                                writer.WriteLine("354 go on");
                                StringBuilder data = new StringBuilder();
                                // The message ends at a line holding only "."; every line is kept
                                // with CRLF so Decode can find the blank line between headers and
                                // body.
                                for (string l; (l = reader.ReadLine()) != "."; ) data.Append(l).Append("\r\n");
                                Message = Decode(data.ToString());
                                writer.WriteLine("250 queued");
                            }
                            else if (verb == "QUIT")
                            {
                                writer.WriteLine("221 bye");
                                break;
                            }
                            else
                            {
                                // Any other command, such as MAIL FROM or RCPT TO, is logged as
                                // sent and accepted with 250; the Contains checks on Log rely on
                                // this.
                                Log.Add(line);
                                writer.WriteLine("250 ok");
                            }
                        }
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }

            /// <summary>
            /// Splits the message at the first blank line. A base64 body is decoded as a single
            /// block. A quoted-printable body first loses its soft breaks, then each =XX becomes
            /// one byte, for example "=3D" gives '='. An '=' without two characters after it stays
            /// literal. Headers stay undecoded in front.
            /// </summary>
            private static string Decode(string data)
            {
                int split = data.IndexOf("\r\n\r\n");
                string headers = data.Substring(0, split), body = data.Substring(split + 4);
                if (headers.IndexOf("base64", StringComparison.OrdinalIgnoreCase) >= 0)
                    return headers + Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\r\n", "")));
                if (headers.IndexOf("quoted-printable", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    body = body.Replace("=\r\n", "");
                    List<byte> bytes = new List<byte>();
                    for (int i = 0; i < body.Length; i++)
                        if (body[i] == '=' && i + 2 < body.Length) { bytes.Add(Convert.ToByte(body.Substring(i + 1, 2), 16)); i += 2; }
                        else bytes.Add((byte)body[i]);
                    return headers + Encoding.UTF8.GetString(bytes.ToArray());
                }
                return data;
            }

            public void Dispose()
            {
                // Stopping the listener makes a waiting AcceptTcpClient throw; Serve catches that,
                // so the thread ends quietly.
                listener.Stop();
            }
        }
    }
}
