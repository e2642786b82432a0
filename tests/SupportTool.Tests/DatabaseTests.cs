/*
 * Tests of the tool's system databases and of the forms that list, create and delete systems, run
 * against the tool's static state (the program data folder, SystemDataList, MainDataList), which
 * each test fills through TestSystem.Create or the tool's own creation code. Database tests write
 * rows with Exec, run the tool's loader or updater and read back what it kept. Form tests build
 * the real forms and answer their message boxes from a WinForms timer, because a box shown modally
 * blocks the test thread until something closes it. MessageShown does this for one action and
 * hands back the box's text.
 */
using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Dialogs;
using SupportTool.Displays;
using SupportTool.Ixg.Dialogs;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Models;
using SupportTool.Sql;
using Xunit;

namespace SupportTool.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void CreatedSystemIsListedAndReloaded()
        {
            // The connection TestSystem.Create returns is closed at the end of this block. The
            // asserts after it pass only because Reload keeps what it read in SystemDataList's
            // static members.
            using (var conn = TestSystem.Create("Site A"))
            {
                SystemDataList.Reload(conn, SystemDataList.EReloadData.All);
            }
            Assert.Equal("Site A", SystemDataList.Thing.THING_NM);
            Assert.Equal("Building1", SystemDataList.TouList.Single().TOU_NM);
            // This system folder holds only CommonData/SettingFileList.txt. The selection list
            // below still offers only "Site A", so a folder like this one is not listed.
            Directory.CreateDirectory(SSCommon.g_ProgramDataPath + "/SystemData/NoDb/CommonData");
            File.WriteAllText(SSCommon.g_ProgramDataPath + "/SystemData/NoDb/CommonData/SettingFileList.txt", "");
            Assert.True(SSCommon.IsSystemExists(SSCommon.g_ProgramDataPath + "\\SystemData"));
            SystemSelect select = null;
            // The form is built inside MessageShown, so a message box from its constructor would
            // be closed rather than left blocking. Null means no box appeared.
            Assert.Null(MessageShown(() => select = new SystemSelect(null, true)));
            using (select)
            {
                // Find with true searches nested containers too, and Single fails when there is no
                // match or more than one.
                var combo = (ComboBox)select.Controls.Find("cmbSystem", true).Single();
                Assert.Equal(new object[] { "Site A" }, combo.Items.Cast<object>());
            }
        }

        [Fact]
        public void DbUpdaterMigratesOlderVersionAndRefusesUnknown()
        {
            // Disposing the connection closes the file before it is reopened at the same path
            // below.
            TestSystem.Create("Old").Dispose();
            var path = SQLCommon.CreateFilePath("Old");
            // The patch supplies the schema and update statements of the version folder named
            // here.
            var old = NorveviaDbPatch.CreateFromDirectory(Path.Combine(SSCommon.g_ApplicationPath, "Config", DbUpdater.VERSIONS_DIR, "05.00-00.47"), ";");
            using (var conn = SQLCommon.Create(path, true))
            {
                // Running that version's statements on the file makes it a database of the older
                // version, which IsSupportedDbVersion and IsUpToDate then confirm.
                conn.ExecuteNonQueryMulti(old.SchemaSqlList);
                conn.ExecuteNonQueryMulti(old.UpdateSqlList);
                Exec(conn, "INSERT INTO M_THING (THING_NM) VALUES (@p)", "Old");
                // This key is stored as plain text, which the migration must move: afterwards the
                // plain column is empty and the cipher column decrypts back to "1234".
                Exec(conn, "INSERT INTO T_PHONE_UNLOCK_KEY (CONTACT_OUTPUT1_TEXT) VALUES (@p)", "1234");
                // Per-terminal data sits in a table reached through TermNoList, to check that rows
                // outside the master tables survive the update.
                SQLCommon.TermTableCreate(conn, "0001");
                new TermNoList { TERMNO = "0001", TABLENAME = "Tbl0001" }.Insert(conn);
                Exec(conn, "INSERT INTO Tbl0001 (KEYNAME, VALUE) VALUES ('BI_DEVICE_NAME', @p)", "Front door");
            }
            Assert.True(DbUpdater.IsSupportedDbVersion(path));
            Assert.False(DbUpdater.IsUpToDate());
            // The updater writes the latest version and replaces the file at path, so the file is
            // opened again below rather than through the old connection.
            new DbUpdater().UpdateLatestAndReplace();
            Assert.True(DbUpdater.IsUpToDate());
            using (var conn = SQLCommon.Open(path, true))
            {
                SystemDataList.Reload(conn, SystemDataList.EReloadData.Thing);
                Assert.Equal("Old", SystemDataList.Thing.THING_NM);
                Assert.Equal("Front door", SSCommon.DBDataRead(conn, "0001", "BI_DEVICE_NAME"));
                using (var cmd = new SQLiteCommand("SELECT CONTACT_OUTPUT1_TEXT, CONTACT_OUTPUT1_CIPHER_TEXT FROM T_PHONE_UNLOCK_KEY", conn))
                using (var reader = cmd.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal("", reader.GetString(0));
                    Assert.Equal("1234", DPAPIUtil.Decrypt(reader.GetString(1)));
                }
                // The updater has no entry for this version code, so the same file, now at that
                // code, must be reported as unsupported.
                Exec(conn, "UPDATE M_VERSION SET VERSION_CD = @p", "00.01");
            }
            Assert.False(DbUpdater.IsSupportedDbVersion(path));
        }

        // A station whose table took another number (its own table name was taken) has its address book read from the table TermNoList names.
        [Fact]
        public void NewixAddressBookReadFromMappedTable()
        {
            using (var conn = TestSystem.Create("Book"))
            {
                new M_TERM { TERM_NO_CD = "0001", TERM_KBN = (int)QuaviLin.IxgConsts.EDeviceKbn.IxgDm7 }.Insert(conn);
                new M_TERM { TERM_NO_CD = "0002", TERM_KBN = (int)QuaviLin.IxgConsts.EDeviceKbn.IxgDm7 }.Insert(conn);
                // No table Tbl0001 is made. Terminal 0001 is mapped to Tbl0003, and only that
                // table holds an address book entry naming 0002. A reader that formed the table
                // name from the number would find nothing for 0001. Going through TermNoList, it
                // finds one entry (0002) for 0001, and none in 0002's own table.
                SQLCommon.TermTableCreate(conn, "0002");
                SQLCommon.TermTableCreate(conn, "0003");
                new TermNoList { TERMNO = "0001", TABLENAME = "Tbl0003" }.Insert(conn);
                new TermNoList { TERMNO = "0002", TABLENAME = "Tbl0002" }.Insert(conn);
                Exec(conn, "INSERT INTO Tbl0003 (KEYNAME, VALUE) VALUES ('SI_ADDRESS_BOOK_VER3', @p)", "0002");
                var books = new NewixDataConverter().LoadNewixAddressBook(conn);
                Assert.Equal("0002", books.Single(x => x.Key.TERM_NO_CD == "0001").Value.Single().Term.TERM_NO_CD);
                Assert.Empty(books.Single(x => x.Key.TERM_NO_CD == "0002").Value);
            }
        }

        // The new-system wizard in English, with the input styles the main window loads; it opens without a message.
        static NewSystemCreate OpenWizard()
        {
            // The culture is set before the two language calls so that they load the English texts
            // the wizard tests compare with.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
            SSCommon.SetSystemLanguage();
            LanguageCommon.ChangeLanguage();
            // The list is emptied first, so loading again in a later test leaves no styles from an
            // earlier load.
            MainDataList.InputStyle.Clear();
            // The main window's private loader is called on an instance made without running any
            // constructor, so no window is built. This works as long as the loader uses no field
            // that a constructor would set.
            typeof(Parent).GetMethod("InputItemStyleFileLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(FormatterServices.GetUninitializedObject(typeof(Parent)), null);
            NewSystemCreate wizard = null;
            Assert.Null(MessageShown(() => wizard = new NewSystemCreate(null, false)));
            return wizard;
        }

        [Fact]
        public void WizardRefusesEmptyName()
        {
            // The existing system gives the last assert something to compare: after both refusals,
            // the data folder must hold that system alone.
            TestSystem.Create("Existing").Dispose();
            var wizard = OpenWizard();
            using (wizard)
            {
                var name = wizard.Controls.Find("txtGCM_NEWSYS_THING", true).Single();
                var label = wizard.Controls.Find("lblGCM_NEWSYS_THING", true).Single().Text;
                // The private click handler is called directly, on the test thread, with a null
                // sender.
                var ok = typeof(NewSystemCreate).GetMethod("btnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                name.Text = "";
                // An empty name gives the general input error, formatted with the label's text. A
                // name of spaces only gets past that check and gives the missing system name
                // warning instead.
                Assert.Equal(string.Format(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), label), MessageShown(() => ok.Invoke(wizard, new object[] { null, EventArgs.Empty })));
                name.Text = "  ";
                Assert.Equal(MessageCommon.MsgWarAppSettingNoInputSysName, MessageShown(() => ok.Invoke(wizard, new object[] { null, EventArgs.Empty })));
                // Neither refusal closed the wizard as anything other than Cancel.
                Assert.Equal(NewSystemCreate.CloseMode.Cancel, wizard.ClosedMode);
            }
            Assert.Equal(new[] { "Existing" }, Directory.GetDirectories(SSCommon.g_ProgramDataPath + "/SystemData").Select(Path.GetFileName));
        }

        // A creation that fails (a database file of the name is left in the data folder) is reported, and the wizard
        // closes as given up, not as a created system; each message is answered OK.
        [Fact]
        public void WizardCreationFailureClosesAsGivenUp()
        {
            TestSystem.Create("Existing").Dispose();
            // The copied file stands where the new system "Left" would put its database, and this
            // is what makes the creation fail.
            File.Copy(SQLCommon.CreateFilePath("Existing"), SQLCommon.CreateFilePath("Left"));
            var wizard = OpenWizard();
            var texts = new System.Collections.Generic.List<string>();
            using (wizard)
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                wizard.Controls.Find("txtGCM_NEWSYS_THING", true).Single().Text = "Left";
                wizard.Controls.Find("txtGCM_NEWSYS_SYSTEM_ID", true).Single().Text = "site1";
                wizard.Controls.Find("txtGCM_NEWSYS_SYSTEM_PASSWORD", true).Single().Text = "pass1";
                // Setting DialogResult on a form shown modally closes it. The list is copied first
                // because closing changes OpenForms while it is being enumerated.
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.DialogResult = DialogResult.OK;
                    }
                };
                // Clicking from Shown runs the creation inside ShowDialog's message loop, where
                // the timer can tick. A click before ShowDialog would run with no loop to answer
                // the messages.
                wizard.Shown += (s, e) => ((Button)wizard.Controls.Find("btnGCM_NEWSYS_CREATE_NEW", true).Single()).PerformClick();
                timer.Start();
                wizard.ShowDialog();
                // Kill is the mode of a wizard given up after the failure, as opposed to Cancel or
                // a created system.
                Assert.Equal(NewSystemCreate.CloseMode.Kill, wizard.ClosedMode);
            }
            Assert.Contains(MessageCommon.MsgErrUpdate, texts);
        }

        [Fact]
        public void FileDeleteRemovesOtherSystem()
        {
            TestSystem.Create("Kept").Dispose();
            // The loaded system is saved and restored around Create, so "Kept" stays loaded
            // whatever Create sets. The delete form then lists only the other system.
            var kept = SSCommon.g_LoadSystemDirectry;
            new Ixg.Models.CreateData.CreateSystem().Create(new Ixg.Models.CreateData.CreateSystem.CreateParams { Thing = new M_THING { THING_NM = "Gone" }, Tou = new System.Collections.Generic.List<M_TOU>() });
            SSCommon.g_LoadSystemDirectry = kept;
            using (var frm = new SystemDelete())
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                var combo = frm.Controls.OfType<ComboBox>().Single();
                Assert.Equal(new object[] { "Gone" }, combo.Items.Cast<object>());
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
                    {
                        box.DialogResult = DialogResult.OK;
                    }
                };
                // The accept click shows messages that the timer answers OK. Close on a modal form
                // whose DialogResult is still None would make ShowDialog return Cancel, so the OK
                // checked below must come from the accept handling.
                frm.Shown += (s, e) =>
                {
                    combo.SelectedItem = "Gone";
                    ((Button)frm.AcceptButton).PerformClick();
                    frm.Close();
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, frm.ShowDialog());
            }
            // Both the deleted system's folder and its database file must be gone.
            Assert.False(Directory.Exists(SSCommon.g_ProgramDataPath + "/SystemData/Gone"));
            Assert.False(File.Exists(SQLCommon.CreateFilePath("Gone")));
            SystemSelect select = null;
            Assert.Null(MessageShown(() => select = new SystemSelect(null, true)));
            using (select)
            {
                Assert.Equal(new object[] { "Kept" }, ((ComboBox)select.Controls.Find("cmbSystem", true).Single()).Items.Cast<object>());
            }
        }

        /// <summary>Runs action, closes the message box it shows and returns its text.</summary>
        private static string MessageShown(Action action)
        {
            // WinForms timers tick only while a message loop runs on this thread, here the modal
            // loop of the box the action shows. With several boxes, text holds the last one read;
            // with none, it stays null.
            string text = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
                    {
                        text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        // Here the box is ended with Close, not with a DialogResult.
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return text;
        }

        private static void Exec(SQLiteConnection conn, string sql, string value)
        {
            using (var cmd = new SQLiteCommand(sql, conn))
            {
                // The single value is always bound to @p, so each statement passed in uses that
                // one parameter.
                cmd.Parameters.AddWithValue("@p", value);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
