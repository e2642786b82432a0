using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Displays;
using SupportTool.Ixg.Commons.Network;
using SupportTool.Ixg.Dialogs;
using SupportTool.Ixg.Displays;
using SupportTool.Ixg.Models;
using SupportTool.Sql;
using Xunit;
using static SupportTool.ConfigFiles.SupportSoftData;

namespace SupportTool.Tests
{
    // The cloud jobs against the cloud stand-in, started on a free 127.0.0.1 port for each test.
    public class CloudTests : IDisposable
    {
        /// <summary>
        /// Output is read with BeginOutputReadLine, but no OutputDataReceived handler is attached,
        /// so the lines are dropped.
        /// </summary>
        readonly Process _cloud;
        /// <summary>
        /// Holds the text of each message box Show has cancelled, in order; it is only added to, so
        /// a test clears it before an exact check.
        /// </summary>
        readonly List<string> _messages = new List<string>();

        public CloudTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The path goes four levels up from the output directory; for example
            // tests/SupportTool.Tests/bin/Debug/ leads to the folder holding stubs.
            var exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/CloudStandIn/bin/Debug/CloudStandIn.exe"));
            _cloud = Process.Start(new ProcessStartInfo("mono", exe + " " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            _cloud.BeginOutputReadLine();
            // The trailing slash lets Mail append mail/<user> directly.
            MainDataList.SupportData.CloudServerUrl = $"http://127.0.0.1:{port}/";
            MainDataList.SupportData.UseProxy = false;
            // Polls every 100 ms, at most 100 times (about 10 s), until a GET of mail/- succeeds.
            // The constructor carries on even if it never does.
            for (var i = 0; Mail("-") == null && i < 100; i++)
            {
                Thread.Sleep(100);
            }
            // Trailing separators are cut, e.g. /a/bin/Debug/ becomes /a/bin/Debug.
            SSCommon.g_ApplicationPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            MainDataList.SupportData.Language = SSCommon.SetSystemLanguage();
            SSCommon.g_DefaultFont = LanguageCommon.LanguageDetailDic[MainDataList.SupportData.Language].FontName;
            // The dialogs' input checks read the styles that the main window loads at its start.
            if (!MainDataList.InputStyle.ContainsKey("AWS_LOGIN_ID"))
            {
                // Runs Parent's private loader on an object made by GetUninitializedObject, so no
                // Parent constructor or window runs. The key check skips it once InputStyle
                // already holds the styles from an earlier test.
                typeof(Parent).GetMethod("InputItemStyleFileLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(FormatterServices.GetUninitializedObject(typeof(Parent)), null);
            }
        }

        public void Dispose()
        {
            _cloud.Kill();
            _cloud.Dispose();
        }

        // What the service mailed to the user (GET /mail/<user id>), null while the stand-in is not up.
        string Mail(string user)
        {
            try
            {
                using (var web = new WebClient())
                {
                    return web.DownloadString(MainDataList.SupportData.CloudServerUrl + "mail/" + user);
                }
            }
            catch (WebException)
            {
                return null;
            }
        }

        static void Type(Form form, string name, string text)
        {
            // Searches all descendants and takes the first match; if no control has that name,
            // indexing the empty array throws IndexOutOfRangeException.
            form.Controls.Find(name, true)[0].Text = text;
        }

        static void Click(Form form, string name)
        {
            ((Button)form.Controls.Find(name, true)[0]).PerformClick();
        }

        // Shows the dialog as the program does, runs act once it is up and idle, closes the message boxes (kept in
        // _messages; a question is answered Cancel), agrees to the terms, and closes the dialog when done() holds or after 30 s.
        DialogResult Show(Form dialog, Action act, Func<bool> done = null)
        {
            // The caller's context is saved and a WinForms one installed while the dialog runs,
            // then restored after the message pump below.
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var started = DateTime.Now;
            var acted = false;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // A cancelled box closes only when its own modal loop runs again, so the
                    // DialogResult None filter keeps it from being recorded twice. Its text comes
                    // from the private msgbox_text field.
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm" && x.Visible && x.DialogResult == DialogResult.None).ToList())
                    {
                        _messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.DialogResult = DialogResult.Cancel;
                    }
                    // Before the dialog is shown and after it closes, ticks only handle message
                    // boxes.
                    if (!dialog.Visible)
                    {
                        return;
                    }
                    foreach (var agreement in Application.OpenForms.OfType<AgreementDialog>().Where(x => x.Visible).ToList())
                    {
                        Click(agreement, "btnLICENSE_AGREEMENT_AGREE");
                    }
                    // act is posted once, on the first tick that finds the dialog enabled. Only
                    // later ticks test done and the 30 s limit counted from Show's start, and they
                    // close the dialog with Cancel.
                    if (!acted && dialog.Enabled)
                    {
                        acted = true;
                        // Not inside the tick: a message box it opens needs the next ticks.
                        dialog.BeginInvoke(act ?? delegate { });
                    }
                    else if ((done?.Invoke() ?? false) || DateTime.Now - started > TimeSpan.FromSeconds(30))
                    {
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                // ShowDialog runs a modal loop on this thread, and that loop delivers the timer's
                // ticks.
                var result = dialog.ShowDialog();
                // The dialog's handler may still show its closing message.
                for (var end = DateTime.Now.AddSeconds(1); DateTime.Now < end; Thread.Sleep(10))
                {
                    // A further second of pumping lets the still-running timer record and cancel a
                    // box shown as the dialog closes.
                    Application.DoEvents();
                }
                SynchronizationContext.SetSynchronizationContext(context);
                return result;
            }
        }

        [Fact]
        public void ConstructorSignsUpActivatesLogsInUploadsAndListsProperties()
        {
            MainDataList.SupportData.OperationMode = EOperationMode.Constructor;
            // Gives a user name unique to the run, e.g. con3f2a9c1b: con plus the first 8 hex
            // digits of a new Guid.
            var user = "con" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var dialog = new AWSCreateConstructorAccount())
            {
                // OK means the dialog closed itself after the create click; a close by Show would
                // give Cancel.
                Assert.Equal(DialogResult.OK, Show(dialog, () =>
                {
                    Type(dialog, "txtAWS_C_CREATE_ACNT_ID", user);
                    Type(dialog, "txtAWS_C_CREATE_ACNT_PASS1", "Passw0rdA");
                    Type(dialog, "txtAWS_C_CREATE_ACNT_PASS2", "Passw0rdA");
                    Type(dialog, "txtAWS_C_CREATE_ACNT_MAIL", user + "@example.com");
                    Click(dialog, "btnAWS_C_CREATE_ACNT_CREATE");
                }));
            }
            using (var dialog = new AWSAccountActivate(user))
            {
                Assert.Equal(DialogResult.OK, Show(dialog, () =>
                {
                    // The activation code is the last space-separated word of the mail sent at
                    // sign-up.
                    Type(dialog, "txtAWS_ACTIVATE_CODE", Mail(user).Split(' ').Last());
                    Click(dialog, "btnAWS_ACTIVATE_ACTIVATE");
                }));
            }
            // A wrong password is refused with the login dialog's message, and the dialog stays open.
            _messages.Clear();
            using (var dialog = new AWSLogin(EOperationMode.Constructor))
            {
                // The refusal's box is recorded and cancelled, done() then holds, and Show closes
                // the dialog, so Cancel is expected.
                Assert.Equal(DialogResult.Cancel, Show(dialog, () =>
                {
                    Type(dialog, "txtAWS_LOGIN_ID", user);
                    Type(dialog, "txtAWS_LOGIN_PASS", "Wrong0Pass");
                    Click(dialog, "btnAWS_LOGIN_LOGIN");
                }, () => _messages.Count > 0));
                Assert.Equal(new[] { SSConstLanguage.LanguageData.Get("MSG_AWS_ID_PASS_MISMATCH") }, _messages);
            }
            AWSServerClient client;
            using (var dialog = new AWSLogin(EOperationMode.Constructor))
            {
                Assert.Equal(DialogResult.OK, Show(dialog, () =>
                {
                    Type(dialog, "txtAWS_LOGIN_ID", user);
                    Type(dialog, "txtAWS_LOGIN_PASS", "Passw0rdA");
                    Click(dialog, "btnAWS_LOGIN_LOGIN");
                }));
                // The logged-in client outlives the dialog and is used by the upload and property
                // list dialogs.
                client = dialog.AWSClient;
            }

            // The upload dialog sends the site as the program keeps it (its question whether to go on to the QR codes is
            // answered Cancel); the tool reads the upload's progress from the client, off the dialogs' UI context.
            using (var sqlConn = TestSystem.Create("Cloud"))
            {
                // The first M_THING gets placeholder values in its address, contact and manager
                // fields before the upload, and its password is stored as DPAPIUtil cipher text.
                var thing = NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(sqlConn, null, null, null).First();
                thing.THING_COUNTRY_CD = "392";
                thing.THING_ADDRESS_TEXT = thing.THING_ADDRESS_2_TEXT = thing.THING_ADDRESS_3_TEXT = thing.THING_ADDRESS_4_TEXT = "1";
                thing.CONT_CORP_NM = thing.CONT_PIC_NM = thing.CONT_EMAIL_TEXT = thing.CONT_TEL_CD = thing.SYSTEM_ID = "1";
                thing.MNG_CORP_NM = thing.MNG_PIC_NM = thing.MNG_EMAIL_TEXT = thing.MNG_TEL_CD = "1";
                thing.SYSTEM_PASSWORD_CIPHER_TEXT = DPAPIUtil.Encrypt("Admin1");
                NorveviaDbEntityLight.Update(thing, sqlConn);
            }
            using (var dialog = new AWSSettingUpload(client, null))
            {
                Assert.Equal(DialogResult.OK, Show(dialog, () => Click(dialog, "btnAWS_UPLOAD_EXEC")));
            }
            int propertyId;
            using (var sqlConn = SQLCommon.OpenDataBese(true))
            {
                // The upload is expected to have stored the property id in M_THING; it is read
                // back through the program's own connection.
                propertyId = NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(sqlConn, null, null, null).First().AWS_PROPERTY_ID;
            }
            // Task.Run keeps the awaited call off this thread's context, and Result blocks until
            // the progress arrives.
            Assert.Equal("1", Task.Run(() => client.GetUploadProgressAsync(propertyId)).Result.Data["Progress"]);

            using (var dialog = new AWSPropertyList(client, EOperationMode.Constructor))
            {
                var grid = (C1.Win.C1FlexGrid.C1FlexGrid)dialog.Controls.Find("grdMain", true)[0];
                // done holds once the grid has a row below its header, and Show then closes the
                // dialog; its result is not checked.
                Show(dialog, null, () => grid.Rows.Count > 1);
                // Row 1 must hold the uploaded property: its id in column 0 and the text Cloud in
                // column 1.
                Assert.Equal(new object[] { propertyId, "Cloud" }, new[] { grid[1, 0], grid[1, 1] });
            }
        }

        // Account settings: a changed mail address is confirmed in AWSConfirmEmail (as AWSAccountSetting opens it) with the mailed code.
        [Fact]
        public void ChangedMailIsConfirmedWithTheMailedCode()
        {
            var user = "acc" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The client is driven directly, with no dialog. It signs up, activates with the
            // mailed code, logs in and changes its mail from .com to .org, all on the thread pool
            // and waited for.
            var client = new AWSServerClient();
            Task.Run(async () =>
            {
                await client.SignupAsync(user, "Passw0rdA", user + "@example.com", "1");
                await client.ActivateAsync(user, Mail(user).Split(' ').Last());
                await client.LoginAsync(user, "Passw0rdA");
                await client.ChangeMailAsync(user + "@example.org");
            }).Wait();
            // Right after the change, the new address reads as unverified.
            Assert.False(Task.Run(() => client.GetUserDetailAsync()).Result.UserAttributesEmailVerified());
            using (var dialog = new AWSConfirmEmail(client))
            {
                Assert.Equal(DialogResult.OK, Show(dialog, () =>
                {
                    // The mail is read again after the change, and its last word is used as the
                    // confirmation code.
                    Type(dialog, "txtAWS_EMAIL_CONF_CODE", Mail(user).Split(' ').Last());
                    Click(dialog, "btnAWS_EMAIL_CONF_ACTIVATE");
                }));
            }
            Assert.True(Task.Run(() => client.GetUserDetailAsync()).Result.UserAttributesEmailVerified());
        }

        [Fact]
        public void QrCodePdfHasAPagePerMobileUnit()
        {
            // The public key is ListOutputQRCode's private static AWS_PUBLIC_KEY, read by
            // reflection.
            var key = (string)typeof(ListOutputQRCode).GetField("AWS_PUBLIC_KEY", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Room 01-101 has 2 mobile units and 01-102 has 1, so 3 QR images are made, one per
            // unit.
            var rooms = new List<RoomInfo> { new RoomInfo { TOU_CD_NO = "01", ROOM_CD_NO = "101", MOBILE_COUNT = 2 }, new RoomInfo { TOU_CD_NO = "01", ROOM_CD_NO = "102", MOBILE_COUNT = 1 } };
            foreach (var room in rooms)
            {
                for (var i = 0; i < room.MOBILE_COUNT; i++)
                {
                    // Each image encodes the RSA encryption of 123456789012 followed by a
                    // 16-character trailing code.
                    room.Images.Add(QrCodeUtil.GetQRCodeImage(RSAUtil.RsaEncryptWithPublic("123456789012" + AWSServerClient.CreateTrailingCode(16), key), 199, 199, 24, 72, null));
                }
            }
            // Uses a fresh folder under the temp path, named by GetRandomFileName, so runs do not
            // share files.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            MobileAppRegistrationPdf.Output(folder, rooms, true);
            // Output writes one file per room, named TOU_CD_NO-ROOM_CD_NO such as 01-101.pdf, with
            // one page per image: 2 pages here and 1 for 01-102.
            Assert.Equal(2, PdfSharp.Pdf.IO.PdfReader.Open(Path.Combine(folder, "01-101.pdf"), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
            Assert.Equal(1, PdfSharp.Pdf.IO.PdfReader.Open(Path.Combine(folder, "01-102.pdf"), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
            Directory.Delete(folder, true);
        }
    }
}
