/*
 * Four tests drive SSCommon's static helpers through the program's shared static state: language
 * detection and captions, the settings XML round trip, terminal values kept in per-terminal
 * tables, and SystemDataList reloading buildings and rooms. Each test first points
 * g_ApplicationPath at the test output folder, where the program's files lie beside the exe. The
 * two database tests get a fresh system and its open connection from TestSystem.Create and add
 * their own rows before checking what the helpers read back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;
using Xunit;

namespace SupportTool.Tests
{
    public class CommonTests
    {
        [Fact]
        public void SystemLanguageLoadsEnglishCaptions()
        {
            // BaseDirectory ends with a separator; trimming it leaves the bare folder in
            // g_ApplicationPath.
            SSCommon.g_ApplicationPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            // SetSystemLanguage reads the current thread's UI culture, so switching it between
            // calls changes the code returned: "8" for German, "2" for Thai.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("de-DE");
            Assert.Equal("8", SSCommon.SetSystemLanguage());
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("th-TH");
            Assert.Equal("2", SSCommon.SetSystemLanguage());
            LanguageCommon.ChangeLanguage();
            Assert.Equal("Support Tool", SSConstLanguage.LanguageData.CmnMainCaption);
            // Collects the name of each parameterless string instance property of LanguageData and
            // each public static string property of MessageCommon whose value is null or empty, so
            // the assertion below names every caption left unloaded.
            var empty = typeof(SSConstLanguage).GetProperties().Where(p => p.PropertyType == typeof(string) && p.GetIndexParameters().Length == 0)
                .Where(p => string.IsNullOrEmpty((string)p.GetValue(SSConstLanguage.LanguageData))).Select(p => p.Name)
                .Concat(typeof(MessageCommon).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string))
                .Where(p => string.IsNullOrEmpty((string)p.GetValue(null))).Select(p => p.Name));
            Assert.Empty(empty);
            // Messages fetched by key keep their format placeholder for the caller to fill.
            Assert.Contains("{0}", SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"));
        }

        [Fact]
        public void SettingsFileIsWrittenAndReadBack()
        {
            SSCommon.g_ApplicationPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            // A random temp folder, so the settings file starts absent and no other run's data is
            // read.
            SSCommon.g_ProgramDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            SSCommon.HiddenCreateFolder(SSCommon.g_ProgramDataPath);
            Assert.True(SSCommon.ReplaceXMLFileVerstion("8"));
            MainDataList.SupportData = new SupportSoftData();
            Assert.Equal("", SSCommon.LoadFileSupportSoft());
            var data = MainDataList.SupportData;
            Assert.Equal("8", data.Language);
            data.iTCPPortNumber = 9001;
            // Flipped rather than set, so the read-back proves the value was written and is not
            // just the default.
            data.bWriteLog = !data.bWriteLog;
            data.FWUpdateMulticastDelayList = new List<int> { 5, 7 };
            data.OperationMode = SupportSoftData.EOperationMode.Constructor;
            data.LastSessionPath = SSCommon.g_ProgramDataPath;
            // Relies on the defaults holding at least one template version entry.
            data.TemplateFileVersionList[0].TemplateVersion = "1.23";
            Assert.Equal(DialogResult.OK, SSCommon.WriteSupportSoftSettingFile());
            Assert.True(SSCommon.ReplaceXMLFileVerstion("2"));
            MainDataList.SupportData = new SupportSoftData();
            // Separators are unified because the stored path may use backslashes.
            Assert.Equal(SSCommon.g_ProgramDataPath.Replace('/', '\\'), SSCommon.LoadFileSupportSoft().Replace('/', '\\'));
            var read = MainDataList.SupportData;
            Assert.Equal((9001, data.bWriteLog, "8", SupportSoftData.EOperationMode.Constructor, "1.23"),
                (read.iTCPPortNumber, read.bWriteLog, read.Language, read.OperationMode, read.TemplateFileVersionList[0].TemplateVersion));
            Assert.Equal(new[] { 5, 7 }, read.FWUpdateMulticastDelayList);
        }

        [Fact]
        public void TerminalDataIsWrittenToAndReadFromItsTable()
        {
            using (var conn = TestSystem.Create("Terms"))
            {
                // Each terminal gets its own table, registered in TermNoList as TERMNO to table
                // name, e.g. "0001" to "Tbl0001".
                foreach (var no in new[] { "0001", "0002" })
                {
                    SQLCommon.TermTableCreate(conn, no);
                    new TermNoList { TERMNO = no, TABLENAME = "Tbl" + no }.Insert(conn);
                }
                var tb = new TerminalBaseDataList();
                var td = new TerminalDataList();
                tb.TerminalData["BI_DEVICE_NAME"] = "Front door";
                td.TerminalData["NE_IP_VERSION"] = "1";
                td.AddressBook["0002"] = new List<string> { "1", "Lobby" };
                Assert.True(SSCommon.ReadWriteSettingFile(conn, "0001", td, tb));
                tb.TerminalData["BI_DEVICE_NAME"] = "Back door";
                td.TerminalData["NE_IP_VERSION"] = "2";
                Assert.True(SSCommon.ReadWriteSettingFile(conn, "0001", td, tb, new List<string> { "BI" }));

                // Reads the terminal's table directly to confirm the row itself changed.
                Assert.Equal(new[] { "Back door" }, SQLCommon.ListSingleRead(conn, "SELECT VALUE FROM Tbl0001 WHERE KEYNAME = 'BI_DEVICE_NAME'"));
                Assert.Equal("1", SSCommon.DBDataRead(conn, "0001", "NE_IP_VERSION"));
                var tbRead = new TerminalBaseDataList();
                var tdRead = new TerminalDataList();
                Assert.True(SSCommon.IsDBBaseDataAllRead(conn, "0001", ref tbRead, true));
                Assert.True(SSCommon.IsDBDataAllRead(conn, "0001", ref tdRead, true));
                Assert.Equal("Back door", SSCommon.TBDataListRead(tbRead, "BI_DEVICE_NAME"));
                Assert.Equal(new[] { "1", "Lobby" }, tdRead.AddressBook["0002"]);
                // An unregistered terminal yields an empty string rather than an error.
                Assert.Equal("", SSCommon.DBDataRead(conn, "0003", "NE_IP_VERSION"));
            }
        }

        [Fact]
        public void SystemDataListReloadsThingBuildingsAndRooms()
        {
            using (var conn = TestSystem.Create("Rooms"))
            {
                // Building1 already exists from TestSystem.Create, so this one is listed second.
                var touId = Add(conn, new M_TOU { TOU_NO_CD = "02", TOU_NM = "Building2" });
                var roomId = Add(conn, new M_ROOM { TOU_ID = touId, ROOM_NO_CD = "101", ROOM_NM = "Room 101" });
                new M_TERM { TERM_NO_CD = "0001", ROOM_ID = roomId }.Insert(conn);
                new M_TERM { TERM_NO_CD = "0002" }.Insert(conn);
                SystemDataList.Reload(conn, SystemDataList.EReloadData.All);
                Assert.Equal("Rooms", SystemDataList.Thing.THING_NM);
                Assert.Equal(new[] { "Building1", "Building2" }, SystemDataList.TouList.Select(x => x.TOU_NM));
                // TouDic maps the serial id to the building object, which in turn keys TouRoomDic.
                Assert.Equal("Room 101", SystemDataList.TouRoomDic[SystemDataList.TouDic[touId]].Single().ROOM_NM);
                Assert.Equal(new[] { ("0001", "02", "101"), ("0002", "", "") },
                    SystemDataList.TouRoomInfoGet(conn).Select(x => (x.TERM_NO_CD, x.TOU_NO_CD, x.ROOM_NO_CD)));
            }
        }

        /// <summary>
        /// Inserts the row, then reads back the serial number the database gave it, for use as a
        /// foreign key.
        /// </summary>
        private static long Add(System.Data.SQLite.SQLiteConnection conn, INorveviaDbEntityLight entity)
        {
            entity.Insert(conn);
            return entity.InsertedSerialNoGet(conn);
        }
    }
}
