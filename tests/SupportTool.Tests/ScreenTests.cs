/*
 * Drives the support tool's WinForms screens in-process and checks what they save: to the SQLite
 * system database, to the station setting files, and to the screens themselves when reopened. Open
 * prepares a temporary system the way the main window loads one and returns its connection. Main
 * instead opens the full main window on a new system; Node, Update, Display and Stations then act
 * as a user's clicks on it. Boxes runs a UI timer that closes message boxes, records their texts
 * and answers station and folder dialogs, which would otherwise wait for input. Many facts start
 * with Stations, so their asserts rely on the station and room numbers it creates.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Displays;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Displays;
using SupportTool.Ixg.Models;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;
using Xunit;

namespace SupportTool.Tests
{
    public class ScreenTests
    {
        // Closes each message box as it opens and keeps its text.
        sealed class Boxes : IDisposable
        {
            /// <summary>
            /// Texts of the closed boxes, in the order they opened. Facts compare the whole list
            /// with the expected messages and clear it between steps.
            /// </summary>
            public readonly List<string> Texts = new List<string>();
            /// <summary>
            /// Path given to any folder dialog that is open when the timer fires.
            /// </summary>
            public string Folder;
            /// <summary>
            /// Selection handed to any open station dialog; it stays null unless a fact sets it.
            /// </summary>
            public Dictionary<string, string> Pick;
            /// <summary>
            /// A WinForms timer, so Tick runs on the UI thread. Its messages are also pumped inside
            /// a modal dialog's loop, which is what lets it close a box that blocks the code under
            /// test.
            /// </summary>
            private readonly Timer _timer = new Timer { Interval = 50 };
            public Boxes()
            {
                // Every 50 ms each kind of open dialog is handled in turn; one tick may handle
                // several forms.
                _timer.Tick += (s, e) =>
                {
                    // The message box is matched by type name, and its text is read from the
                    // private msgbox_text field by reflection. ToList copies the open forms first,
                    // because closing one changes Application.OpenForms during the loop.
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
                    {
                        Texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                    // A station dialog picks Pick (station No. -> itself when also for unicast) and answers OK.
                    foreach (var form in Application.OpenForms.OfType<SupportTool.Dialogs.TerminalSelect>().Where(x => x.Visible).ToList())
                    {
                        // The dialog's selection is replaced wholesale before its execute button
                        // is clicked.
                        form.DicSelectDevices = Pick;
                        ((Button)form.Controls.Find("btnExe", true).Single()).PerformClick();
                    }
                    // A folder dialog picks Folder and answers OK.
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "DialogForm" && x.Visible).ToList())
                    {
                        // The folder dialog form's private owner field holds the dialog object.
                        // Setting that object's private selectedPath makes the dialog return
                        // Folder as if the user had picked it.
                        var owner = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        owner.GetType().GetField("selectedPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, Folder);
                        // Setting DialogResult on a modal form ends its modal loop, returning OK
                        // to the caller.
                        form.DialogResult = DialogResult.OK;
                    }
                };
                _timer.Start();
            }
            /// <summary>
            /// Disposing the timer stops further ticks; Texts stays readable afterwards.
            /// </summary>
            public void Dispose() => _timer.Dispose();
        }

        // A temporary system loaded as Parent loads it (tool settings, device types, input styles, combo items, system lists).
        internal static SQLiteConnection Open(string name)
        {
            // Creates the named system; the returned connection is the one the fact uses and
            // disposes.
            var conn = TestSystem.Create(name);
            // Forces the English UI culture, so captions and messages compared in facts come from
            // the English language data.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            // The result of SetSystemLanguage goes to ReplaceXMLFileVerstion, which must report
            // success or the fixture stops here.
            Assert.True(SSCommon.ReplaceXMLFileVerstion(SSCommon.SetSystemLanguage()));
            SSCommon.LoadFileSupportSoft();
            LanguageCommon.ChangeLanguage();
            TreeMenuUtil.TreeMenuCaptionFileLoad(TreeMenuUtil.ETreeMenuType.IxgAdvanced);
            // Cleared first, so loading again does not add to styles left by an earlier fact in
            // the same process.
            MainDataList.InputStyle.Clear();
            // InputItemStyleFileLoad is a private instance method of Parent. It is invoked on an
            // object made without running any constructor, so the styles load without building a
            // main window; that object's fields all stay at their defaults.
            typeof(Parent).GetMethod("InputItemStyleFileLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(FormatterServices.GetUninitializedObject(typeof(Parent)), null);
            SSCommon.ComboBoxItemsFileLoadJPN();
            // Fills the shared system lists from this connection, so screens see this system's
            // buildings, rooms and stations.
            SystemDataList.Reload(conn, SystemDataList.EReloadData.All);
            // Starts with the global edit flag cleared, as with a freshly loaded system that has
            // no unsaved edits.
            SSCommon.g_EditFlag = false;
            return conn;
        }

        // A screen made with the connection as Parent makes it, shown as the program shows it.
        static T Show<T>(SQLiteConnection conn) where T : Form
        {
            // Each screen type needs a constructor taking the connection. Activator finds it at
            // run time, so a type without one fails here rather than at compile time.
            var form = (T)Activator.CreateInstance(typeof(T), conn);
            form.Show();
            // Pumps the messages queued by showing the form, so layout and handlers have run
            // before the grid is read.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Finds the grid named gdBase at any depth. Single fails if there is none or more than
        /// one.
        /// </summary>
        static IxgC1FlexGrid Grid(Form form) => (IxgC1FlexGrid)form.Controls.Find("gdBase", true).Single();

        // Types text into a cell through the grid's editor; a cell that opens no editor (check box, selected by button) is set and marked edited as the grid marks edits.
        static void Edit(C1.Win.C1FlexGrid.C1FlexGrid grid, int row, string col, object value)
        {
            // Cols looks the column up by name.
            int c = grid.Cols[col].Index;
            // Selecting first makes the cell current, as a click would.
            grid.Select(row, c);
            if (value is string text)
            {
                // The first character goes in as the key that opened the editor, or a space for
                // empty text; the whole text is then put in the editor.
                grid.StartEditing(row, c, text.Length > 0 ? text[0] : ' ');
                // A null Editor means no text editor opened for this cell, so the value falls
                // through to be set directly.
                if (grid.Editor != null)
                {
                    grid.Editor.Text = text;
                    grid.FinishEditing();
                    return;
                }
            }
            ((IxgC1FlexGrid)grid).CellEditable(row, c, value.ToString());
            // Non-string values, such as bools and ints, always reach this path. The cell is
            // marked through CellEditable with the value as text, then written without any editor.
            grid[row, c] = value;
        }

        /// <summary>
        /// Returns the first non-fixed row whose cell in col, as text, equals value. Equals
        /// compares a string with value, so value must be a string to match at all. First throws
        /// when no row matches.
        /// </summary>
        static int Row(C1.Win.C1FlexGrid.C1FlexGrid grid, string col, object value) =>
            Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).First(r => Equals(grid[r, col]?.ToString(), value));

        static void Exec(SQLiteConnection conn, string sql, object value)
        {
            using (var cmd = new SQLiteCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("@p", value);
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void BuildingAddedSavedAndReloadedEmptyNameRefused()
        {
            using (var conn = Open("Tou"))
            {
                // MULTI_TOU_KBN is set to 1 and the lists are reloaded before the screen opens, so
                // the screen reads the changed value.
                Exec(conn, "UPDATE M_THING SET MULTI_TOU_KBN = @p", 1);
                SystemDataList.Reload(conn, SystemDataList.EReloadData.All);
                string err = null;
                using (var screen = Show<ListTou>(conn))
                {
                    var grid = Grid(screen);
                    // Building 02 already has a row in the grid; it is switched on and then named.
                    var row = Row(grid, "BK_TOU_TOU_NO_CD", "02");
                    Edit(grid, row, "BK_TOU_TOU_USE", true);
                    Edit(grid, row, "BK_TOU_TOU_NM", "");
                    // An empty name makes DoSave return false and put a message in err.
                    Assert.False(screen.DoSave(conn, ref err));
                    Assert.False(string.IsNullOrEmpty(err));
                    Edit(grid, row, "BK_TOU_TOU_NM", "Tower B");
                    // err doubles as the assert message, so a failed save shows why it failed.
                    Assert.True(screen.DoSave(conn, ref err), err);
                }
                // No explicit reload happens before this check, so the save itself must have
                // refreshed the shared TouList.
                Assert.Contains(SystemDataList.TouList, x => x.TOU_NO_CD == "02" && x.TOU_NM == "Tower B");
                // A new screen instance reads from the database, proving the values were stored
                // and not just kept in the old screen.
                using (var screen = Show<ListTou>(conn))
                {
                    var grid = Grid(screen);
                    var row = Row(grid, "BK_TOU_TOU_NO_CD", "02");
                    Assert.Equal("Tower B", grid[row, "BK_TOU_TOU_NM"]);
                    Assert.Equal(true, grid[row, "BK_TOU_TOU_USE"]);
                }
            }
        }

        [Fact]
        public void RoomAddedSavedAndReloadedDuplicateRefused()
        {
            using (var conn = Open("Room"))
            {
                string err = null;
                using (var screen = Show<ListRoom>(conn))
                {
                    var grid = Grid(screen);
                    // The first row below the fixed and frozen rows is the first data row a user
                    // can type into.
                    int row = grid.Rows.Fixed + grid.Rows.Frozen;
                    // Two rows get the same building, kind and room number 101, which the save
                    // must refuse as a duplicate.
                    foreach (var r in new[] { row, row + 1 })
                    {
                        Edit(grid, r, "BK_ROOM_TOU_NO_CD_CMB", "01");
                        Edit(grid, r, "BK_ROOM_ROOM_KBN", 4);
                        Edit(grid, r, "BK_ROOM_ROOM_NO_CD", "101");
                        Edit(grid, r, "BK_ROOM_ROOM_NM", "Room " + r);
                    }
                    Assert.False(screen.DoSave(conn, ref err));
                    // The error text must equal the language entry exactly.
                    Assert.Equal(SSConstLanguage.LanguageData.Get("MSG_ERR_ROOM_NO_DUPLICATE"), err);
                    Edit(grid, row + 1, "BK_ROOM_ROOM_NO_CD", "102");
                    // Changing the second room to 102 clears the duplicate, so the same screen
                    // then saves.
                    Assert.True(screen.DoSave(conn, ref err), err);
                }
                // The room list is reloaded explicitly before it is checked.
                SystemDataList.Reload(conn, SystemDataList.EReloadData.All);
                // Both rooms were stored; sorting makes the check independent of storage order.
                Assert.Equal(new[] { "101", "102" }, SystemDataList.RoomList.Select(x => x.ROOM_NO_CD).OrderBy(x => x));
                using (var screen = Show<ListRoom>(conn))
                {
                    var grid = Grid(screen);
                    // Reopened, the first data row shows room 101.
                    Assert.Equal("101", grid[grid.Rows.Fixed + grid.Rows.Frozen, "BK_ROOM_ROOM_NO_CD"]);
                }
            }
        }

        [Fact]
        public void GatewayAddedSavedAndReloaded()
        {
            using (var conn = Open("Gw"))
            {
                string err = null;
                using (var screen = Show<ListGatewayInfo>(conn))
                {
                    var grid = Grid(screen);
                    // Gateway 1 already has a row; switching its use on and naming it adds the
                    // gateway.
                    var row = Row(grid, "GW_GATEWAY_INFO_GWA_NO", "1");
                    Edit(grid, row, "GW_GATEWAY_INFO_USE_KBN", true);
                    Edit(grid, row, "GW_GATEWAY_INFO_GWA_NM", "Gate A");
                    Assert.True(screen.DoSave(conn, ref err), err);
                }
                // The save creates one terminal row of the gateway kind, named from the grid, and
                // an M_GWA row with the same id holding gateway number 1.
                var gw = conn.SelectFetchToNewInstances<M_TERM>().Single(x => x.TERM_KBN == (int)QuaviLin.IxgConsts.EDeviceKbn.IxgwGw);
                Assert.Equal("Gate A", gw.TERM_NM);
                Assert.Equal(1, conn.SelectFetchToNewInstances<M_GWA>().Single(x => x.GWA_ID == gw.TERM_ID).GWA_NO);
                using (var screen = Show<ListGatewayInfo>(conn))
                {
                    var grid = Grid(screen);
                    Assert.Equal("Gate A", grid[Row(grid, "GW_GATEWAY_INFO_GWA_NO", "1"), "GW_GATEWAY_INFO_GWA_NM"]);
                }
            }
        }

        // An adaptor switched on in its list is added as a station of the newer series (its model, not its kind number, decides).
        [Fact]
        public void AdaptorAddedCountsAsNewerSeriesStation()
        {
            using (var conn = Open("Ma"))
            {
                string err = null;
                using (var screen = Show<ListMa>(conn))
                {
                    var grid = Grid(screen);
                    // Only the use flag of adaptor 1 is switched on.
                    Edit(grid, Row(grid, "BK_MA_NO", "1"), "BK_MA_USE_KBN", true);
                    Assert.True(screen.DoSave(conn, ref err), err);
                }
                // The shared system summary flags are read right after the save, with no reload.
                Assert.True(MainDataList.SystemData.NewIxStationExist);
                Assert.False(MainDataList.SystemData.IxStationExist);
            }
        }

        [Fact]
        public void SupervisionToolFileWritten()
        {
            // A new empty directory under the temp path receives the output.
            var dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.Directory.CreateDirectory(dir);
            // Boxes is created before the click, since the completion message box would otherwise
            // wait for input.
            using (var boxes = new Boxes())
            using (var conn = Open("Sup"))
            using (var screen = new SuperVisionFileOutput(conn))
            {
                screen.Show();
                // The output folder is typed into the screen's text box.
                screen.Controls.Find("txtFile", true).Single().Text = dir;
                ((Button)screen.Controls.Find("btnExe", true).Single()).PerformClick();
                // Exactly one message box appears: the file-output completion message.
                Assert.Equal(new[] { MessageCommon.MsgComCompFileoutput }, boxes.Texts);
            }
            // The file's first line is a fixed header text.
            Assert.Equal("SupervisionToolSettingData", System.IO.File.ReadAllLines(System.IO.Path.Combine(dir, "IXGSettingAddressList.txt"))[0]);
        }

        [Fact]
        public void BackupFolderWritten()
        {
            var dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.Directory.CreateDirectory(dir);
            // Folder is what the folder dialog opened by the output button returns.
            using (var boxes = new Boxes { Folder = dir })
            using (Open("Bak"))
            using (var dialog = new SupportTool.Dialogs.SystemConfigOutputDialog(false, false))
            {
                dialog.Show();
                var button = (Button)dialog.Controls.Find("btnFileOutput", true).Single();
                // The button caption comes from the language data that Open loaded.
                Assert.Equal(SSConstLanguage.LanguageData.SytemConfigOutputBtnOutput, button.Text);
                button.PerformClick();
                // A successful backup shows no message box.
                Assert.Empty(boxes.Texts);
            }
            // The backup lands in a subfolder named after the system, holding the database and the
            // common settings file.
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(dir, "Bak", "NewIXSystemBak.db")));
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(dir, "Bak", "CommonData", "SystemSetting.XML")));
        }

        // The settings screens of Parent.TreeMenuSwitchChildForm's switch, made as it makes them.
        static readonly Dictionary<string, Func<SQLiteConnection, ChildDisplay>> _settingScreens = new Dictionary<string, Func<SQLiteConnection, ChildDisplay>>
        {
            { "NE_PICTURE_DELIVERY_USE", c => new ListVideoSetting(c) }, { "NE_AUDIO_ENCODER", c => new ListAudioSetting(c) },
            { "SI_NODE_LOCATION", c => new LocationRegistration() }, { "SI_ADDRESS_BOOK", c => new ListAddressCreate(c) },
            // SI_OTHER_PRODUCT_BOOK and CA_DP_CONTACT_GROUP01_VER3 read the main window from ParentForm when shown.
            { "SI_CALL_GROUP_INFO", c => new ListGroupCreate(c) },
            { "SI_USR_SOUND_SET_NO", c => new ListUserSound(c) }, { "CU_CONTACT_OUTPUT_1_NAME", c => new ListContactOutput(c) },
            { "CA_DP_CALL_DST", c => new ShowMessage("m", "t", Color.Black) },
            { "CA_AUTO_ANSWER", c => new ListCallToneRegist(c) }, { "PA_ALL_PAGING_DST", c => new ListAllPaging(c) },
            { "FU_UNLOCK_SOUND", c => new ListElectricKeySetting(c) }, { "FU_NW_CAMERA_REPORT_TONE_COUNT", c => new ListNwCameraEvent(c) },
            { "FU_USE_SIF", c => new ListSIFSetting(c) }, { "FU_REC_MODE", c => new ListRecordingSetting(c) },
            { "ME_FIRMWARE_UPDATE", c => new ListFirmwareVersionUp() }, { "ME_FORMAT", c => new ListInitialize() },
            { "ME_BACKUP", c => new ListSettingFileDownload() }, { "DS_MAX_MONITOR_TIME", c => new ListMonitoring(c) },
            { "DS_UNLOCK_OPERATION_GROUP1", c => new ListUnlockSetting(c) }, { "FU_CHIME_WEEKLY_SCHED_SUN", c => new ListChimeSetting(c) },
            { "TS_CALL_REPORT_TRANSFER", c => new ListScheduleTransfer(c) }, { "DS_SPEEDDIAL_BTN_1_MODE", c => new ListSpeedDialBtn(c) },
            { "DS_HS_SND_SOUND_VOLUME", c => new ListSoundSetting(c) }, { "CA_RING_CONF_TONE", c => new ListCallSend(c) },
            { "BI_NODE_NO", c => new ListSetting() },
        };

        [Fact]
        public void EveryScreenOpens()
        {
            // Reads Parent's private static list of screen entries by reflection. Each menu key
            // maps to a factory that builds the entry's display type with the connection;
            // ToDictionary throws if two entries share a key.
            var ixg = ((IEnumerable<Parent._IxgDisplayInfo>)typeof(Parent).GetField("_ixgDisplayList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
                .ToDictionary(x => x.MenuKey, x => (Func<SQLiteConnection, ChildDisplay>)(c => (ChildDisplay)Activator.CreateInstance(x.DisplayType, c)));
            // Failures are collected, not asserted at once, so one run reports every failing
            // screen.
            var faults = new List<string>();
            using (var boxes = new Boxes())
            using (var conn = Open("All"))
            {
                // What a screen rightly tells on a system without stations.
                var expected = new[] { MessageCommon.MsgComWarTerminalNotFound, SSConstLanguage.LanguageData.Get("MSG_COMP_GET_PHONE_INFO") };
                // Both global selections are set to the screen's key before it is built.
                foreach (var screen in ixg.Concat(_settingScreens))
                {
                    SSCommon.g_NodeKey = SSCommon.g_NextSelectName = screen.Key;
                    // Cleared per screen, so each message is charged to the screen that showed it.
                    boxes.Texts.Clear();
                    try
                    {
                        // The form is disposed right after being shown, so screens are built and
                        // torn down one at a time.
                        using (var form = screen.Value(conn))
                        {
                            form.Show();
                            Application.DoEvents();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Activator wraps constructor exceptions in TargetInvocationException; the
                        // inner one is what the screen threw.
                        faults.Add(screen.Key + ": " + (ex is TargetInvocationException ? ex.InnerException : ex));
                    }
                    // Any message other than the two expected ones counts as a fault for this
                    // screen.
                    faults.AddRange(boxes.Texts.Except(expected).Select(x => screen.Key + ": message " + x));
                }
            }
            // The assert message lists every fault, one per line.
            Assert.True(faults.Count == 0, string.Join("\n", faults));
        }

        // The main window on a new system, as the program opens it, in the advanced view (every tree node).
        static Parent Main(string name)
        {
            // Creates the system and closes its connection; the main window opens the database
            // itself further on.
            TestSystem.Create(name).Dispose();
            Assert.True(SSCommon.ReplaceXMLFileVerstion(SSCommon.SetSystemLanguage()));
            SSCommon.LoadFileSupportSoft();
            // The system data load must succeed before the window is built.
            Assert.True(SSCommon.IsLoadFileSystemData());
            LanguageCommon.ChangeLanguage();
            SSCommon.g_EditFlag = false;
            // The main window is shown before the system is loaded into it.
            var parent = new Parent();
            parent.Show();
            // As the new-system wizard's completion loads the new system.
            using (var conn = SupportTool.Sql.SQLCommon.OpenDataBese(true))
            {
                // Display parameters are reset before the lists are initialized and the default
                // screen is switched to.
                SSCommon.InitializeDispParam();
                parent.InitializeListAndSwitchDefaultForm(conn, SSCommon.g_LoadSystemDirectry, false);
            }
            ((SwicthButton)parent.Controls.Find("SwitchDisplay", true).Single()).MenuTypeSelected = SwicthButton.EMenuType.IxgAdvanced;
            // Pumps messages so the switch to the advanced view takes effect before any tree node
            // is searched.
            Application.DoEvents();
            return parent;
        }

        // The screen of a tree node, opened as a click on the node opens it.
        static Form Node(Parent parent, string key)
        {
            // Selecting a node by key switches the MDI child. Single requires exactly one child,
            // so the previous screen must already be closed.
            var tree = (TreeView)parent.Controls.Find("SysConfTreeMenu", true).Single();
            tree.SelectedNode = tree.Nodes.Find(key, true).Single();
            Application.DoEvents();
            return parent.MdiChildren.Single();
        }

        // The screen of a node opened again after another (as a user reopens it), and its grid.
        static T Reopen<T>(Parent parent, string key, string grid = "gdBase") where T : Control
        {
            // Going to ROOM first closes the target screen, so selecting it again builds a new
            // instance that reads from the database.
            Node(parent, "ROOM");
            return (T)Node(parent, key).Controls.Find(grid, true).Single();
        }

        // A click on Update (PAR_UPDATE).
        static void Update(Parent parent)
        {
            // The update control is a label with no PerformClick, so its protected OnClick is
            // invoked by reflection to raise Click.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(parent.Controls.Find("lblUpdateButton", true).Single(), new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        // Picks the select panel's combo values in turn and clicks its first button (Display).
        static void Display(Form screen, params string[] values)
        {
            // Screens of one base class expose SelectPanelPartsList, and other child screens
            // NewIxSelectPanelPartsList. The first panel is used either way.
            var parts = (screen as IxgChildDisplayBase)?.SelectPanelPartsList[0] ?? ((ChildDisplay)screen).NewIxSelectPanelPartsList[0];
            // Value i goes to combo i, for example the building id first and the station second.
            for (int i = 0; i < values.Length; i++) parts.ComboBoxValueSet(i, values[i]);
            parts._buttonList[0].PerformClick();
            Application.DoEvents();
        }

        // Stations added as the user adds them: on Units, residence 101 with an IXG-2C7 master station (1010) and entrance 001
        // with an IXG-DM7 door station (0010), with guard: master room 900 with an IXG-MK (9000); on Lift Control Adapter, adapter 1 of building 01.
        static void Stations(Parent parent, Boxes boxes, bool guard = false)
        {
            // Rooms are entered on the ROOM node's grid.
            var grid = Grid(Node(parent, "ROOM"));
            // New rooms start at the first data row and fill downward, one row per room.
            int row = grid.Rows.Fixed + grid.Rows.Frozen;
            // Each entry holds the room kind, the room number, the device-type column to fill and
            // its value. Take(2) leaves out the third room unless guard is set.
            foreach (var room in new[] { new object[] { 4, "101", "BK_ROOM_MASTER1_DEVICE_TYPE", 14 }, new object[] { 2, "001", "BK_ROOM_DOORPHONE_OR_SG1_DEVICE_TYPE", 15 }, new object[] { 1, "900", "BK_ROOM_MASTER1_DEVICE_TYPE", 16 } }.Take(guard ? 3 : 2))
            {
                Edit(grid, row, "BK_ROOM_TOU_NO_CD_CMB", "01");
                Edit(grid, row, "BK_ROOM_ROOM_KBN", room[0]);
                Edit(grid, row, "BK_ROOM_ROOM_NO_CD", room[1]);
                // row++ moves on only after the device type, the last cell of each room.
                Edit(grid, row++, (string)room[2], room[3]);
            }
            // One Update saves all the rooms; the adapter is then switched on and saved by a
            // second Update.
            Update(parent);
            grid = Grid(Node(parent, "LCA"));
            Edit(grid, grid.Rows.Fixed + grid.Rows.Frozen, "LC_LCA_USE_KBN", true);
            Update(parent);
            // Both updates must report completion and nothing else may appear. The list is cleared
            // so the calling fact starts with no texts.
            Assert.Equal(new[] { MessageCommon.MsgCompUpdate, MessageCommon.MsgCompUpdate }, boxes.Texts);
            boxes.Texts.Clear();
        }

        /// <summary>
        /// Opens the named system's database file directly, apart from the main window's
        /// connection, to check what was saved.
        /// </summary>
        static SQLiteConnection Db(string name) => SupportTool.Sql.SQLCommon.Open(SupportTool.Sql.SQLCommon.CreateFilePath(name), true);

        [Fact]
        public void SettingGridValueCheckedSavedAndReadBack()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("Setting"))
            {
                Stations(parent, boxes);
                // This node's grid is named gdSysConf, not gdBase.
                var grid = (SystemConfigGrid)Node(parent, "BI_ADMIN_ID").Controls["gdSysConf"];
                int row = Row(grid, "BI_NODE_NO", "1010");
                // root must be refused with the input-error message for the user id.
                Edit(grid, row, "BI_ADMIN_ID", "root");
                Update(parent);
                // The expected text formats the user-id caption into the input-error template.
                var refused = string.Format(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), SSConstLanguage.LanguageData.Get("SYS_SETTING_USER_ID"));
                Assert.Equal(new[] { refused }, boxes.Texts);
                Edit(grid, row, "BI_ADMIN_ID", "installer");
                // The config-file output flag is on only for this Update, so this save also writes
                // the station's setting file. It is cleared again right after.
                MainDataList.SupportData.bConfigFileOutput = true;
                Update(parent);
                MainDataList.SupportData.bConfigFileOutput = false;
                Assert.Equal(new[] { refused, MessageCommon.MsgCompUpdate }, boxes.Texts);
                // The grid keeps the saved value after Update.
                Assert.Equal("installer", grid[Row(grid, "BI_NODE_NO", "1010"), "BI_ADMIN_ID"]);
                // The station's setting file holds the value, once, under its key.
                var file = System.IO.File.ReadAllLines(SSCommon.TBDataListRead(MainDataList.TerminalBaseList["1010"], "LoadDirectory").Replace('\\', '/'));
                // The file holds the key on exactly one line, with the saved value.
                Assert.Equal(new[] { SSCommon.CreateFileFormatLine("BI_ADMIN_ID", "installer") }, file.Where(x => x.StartsWith("BI_ADMIN_ID=")));
                parent.Close();
            }
            // After the window closes, a fresh read of 1010's data from the database gives the
            // saved id.
            var data = new TerminalDataList();
            using (var conn = Db("Setting")) SSCommon.IsDBDataAllRead(conn, "1010", ref data, true);
            Assert.Equal("installer", SSCommon.TDataListRead(data, "BI_ADMIN_ID"));
        }

        [Fact]
        public void UnlockCardSetSavedAndReadBack()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("Card"))
            {
                Stations(parent, boxes);
                // The card screen needs a building and a door station picked before it shows rows.
                var screen = Node(parent, "UNLOCK_CARD_SETTING");
                M_TERM door;
                // The door station is found by its terminal kind in the database.
                using (var conn = Db("Card")) door = conn.SelectFetchToNewInstances<M_TERM>().Single(x => x.TERM_KBN == 15);
                // Combo values are ids as text: the single building's id, then the door station's
                // terminal id.
                Display(screen, SystemDataList.TouList.Single().TOU_ID.ToString(), door.TERM_ID.ToString());
                var grid = Grid(screen);
                // The card number is typed for room 101.
                Edit(grid, Row(grid, "SG_UNLOCK_CARD_ROOM_NO", "101"), "SG_UNLOCK_CARD_NO_1", "12345");
                Update(parent);
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate }, boxes.Texts);
                parent.Close();
                using (var conn = Db("Card"))
                {
                    // The stored card row is found by door station and room 101's id.
                    // GetPlainCardNo is given the column prefix and slot 1.
                    var card = conn.SelectFetchToNewInstances<T_CARD>().Single(x => x.TERM_ID == door.TERM_ID && x.CARD_ROOM_ID == SystemDataList.RoomList.Single(y => y.ROOM_NO_CD == "101").ROOM_ID);
                    Assert.Equal("12345", UnlockCardCommon.GetPlainCardNo(card, "CARD_NO", 1));
                }
            }
        }

        [Fact]
        public void LiftFloorSetSavedAndReadBack()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("Lift"))
            {
                Stations(parent, boxes);
                var screen = Node(parent, "LCA_FLOOR");
                long lca;
                // Stations switched on exactly one lift adapter.
                using (var conn = Db("Lift")) lca = conn.SelectFetchToNewInstances<M_LCA>().Single().LCA_ID;
                Display(screen, SystemDataList.TouList.Single().TOU_ID.ToString(), lca.ToString());
                var grid = Grid(screen);
                // Contact 1 is ticked for room 101's floor.
                Edit(grid, Row(grid, "LC_LCA_FLOOR_ROOM_NO_CD", "101"), "LC_LCA_FLOOR_CONTACT01_USE_KBN", true);
                Update(parent);
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate }, boxes.Texts);
                parent.Close();
                // The floor row for this adapter and room 101 keeps contact 1 set to 1.
                using (var conn = Db("Lift"))
                    Assert.Equal(1, conn.SelectFetchToNewInstances<T_LCA_FLOOR>().Single(x => x.LCA_ID == lca && x.ROOM_ID == SystemDataList.RoomList.Single(y => y.ROOM_NO_CD == "101").ROOM_ID).CONTACT01_USE_KBN);
            }
        }

        [Fact]
        public void RingToneSavedAndReadBack()
        {
            // The value is only compared as text, never split apart here.
            const string tone = "12&&&3&&&1&&&1&&&1&&&1&&&2&&&1&&&2&&&1&&&2&&&1";
            using (var boxes = new Boxes())
            using (var parent = Main("Tone"))
            {
                Stations(parent, boxes);
                // The grid holds a row per station and a column per calling station; row 1010,
                // column 0010 takes the tone.
                var grid = (C1.Win.C1FlexGrid.C1FlexGrid)Node(parent, "CA_AUTO_ANSWER").Controls["gdBase"];
                Edit(grid, Row(grid, "BI_NODE_NO", "1010"), "0010", tone);
                MainDataList.SupportData.bConfigFileOutput = true;
                Update(parent);
                MainDataList.SupportData.bConfigFileOutput = false;
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate }, boxes.Texts);
                // Reopened from the DB, the screen shows it; the station's setting file holds it for the caller only (empty cells add nothing).
                grid = Reopen<C1.Win.C1FlexGrid.C1FlexGrid>(parent, "CA_AUTO_ANSWER");
                Assert.Equal(tone, grid[Row(grid, "BI_NODE_NO", "1010"), "0010"]);
                var file = System.IO.File.ReadAllLines(SSCommon.TBDataListRead(MainDataList.TerminalBaseList["1010"], "LoadDirectory").Replace('\\', '/'));
                // The file line joins the column's station number and the tone with &&&, on
                // exactly one line.
                Assert.Equal(new[] { SSCommon.CreateFileFormatLine("CA_RING_TONE_KIND", "0010&&&" + tone) }, file.Where(x => x.StartsWith("CA_RING_TONE_KIND=")));
                parent.Close();
            }
        }

        [Fact]
        public void RecordingScheduleSavedToItsUploadFile()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("Rec"))
            {
                Stations(parent, boxes);
                var grid = (C1.Win.C1FlexGrid.C1FlexGrid)Node(parent, "FU_REC_MODE").Controls["gdBase"];
                // Row of the door station.
                int row = Row(grid, "BI_NODE_NO", "0010");
                // Sunday's first range is set from 09:00 to 17:30.
                foreach (var cell in new[] { ("START_H", "09"), ("START_M", "00"), ("END_H", "17"), ("END_M", "30") })
                    Edit(grid, row, "FU_REC_WEEKLY_SCHED_SUN_" + cell.Item1 + "_01", cell.Item2);
                Update(parent);
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate }, boxes.Texts);
                // The schedule upload sends this file; it holds the schedule lines of the station's setting file.
                var sched = System.IO.File.ReadAllLines(SSCommon.g_LoadSystemDirectry.Replace('\\', '/') + "/Setting/0010/SCHED_REC.txt");
                var setting = System.IO.File.ReadAllLines(SSCommon.TBDataListRead(MainDataList.TerminalBaseList["0010"], "LoadDirectory").Replace('\\', '/'));
                // It must hold every schedule line of the setting file, in the same order, and
                // nothing else.
                Assert.Equal(setting.Where(x => x.StartsWith("FU_REC_WEEKLY_SCHED_")), sched);
                Assert.Contains(sched, x => x.StartsWith("FU_REC_WEEKLY_SCHED_SUN=") && x.Contains("17"));
                // Reopened, the screen shows the schedule read back from the DB.
                grid = Reopen<C1.Win.C1FlexGrid.C1FlexGrid>(parent, "FU_REC_MODE");
                // row is reused, so the reopened grid must list the stations in the same order.
                Assert.Equal("17", grid[row, "FU_REC_WEEKLY_SCHED_SUN_END_H_01"]?.ToString());
                parent.Close();
            }
        }

        [Fact]
        public void ScheduleUploadLeavesUnassociatedStationUnchecked()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("SchedUp"))
            {
                // The door station 0010 is not associated yet: opened for it, the schedule upload shows its row grayed and unchecked.
                Stations(parent, boxes);
                // An empty association key marks the station as not associated.
                Assert.Equal("", SSCommon.TBDataListRead(MainDataList.TerminalBaseList["0010"], "BI_ASSOCIATION_KEY"));
                using (var dialog = new SupportTool.Dialogs.ScheduleFileUpload(new List<string> { "0010" }))
                {
                    var grid = (C1.Win.C1FlexGrid.C1FlexGrid)dialog.Controls.Find("gdUpload", true).Single();
                    // The check cell of column CONS_SELECT in 0010's row.
                    Assert.NotEqual(C1.Win.C1FlexGrid.CheckEnum.Checked, grid.GetCellCheck(Row(grid, "BI_NODE_NO", "0010"), grid.Cols["CONS_SELECT"].Index));
                }
                parent.Close();
            }
        }

        [Fact]
        public void AudioCodecSavedAndReadBack()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("Audio"))
            {
                Stations(parent, boxes);
                var grid = (C1.Win.C1FlexGrid.C1FlexGrid)Node(parent, "NE_AUDIO_ENCODER").Controls["gdBase"];
                // The codec is picked by its shown name.
                Edit(grid, Row(grid, "BI_NODE_NO", "1010"), "NE_AUDIO_ENCODER", "G.722");
                Update(parent);
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate }, boxes.Texts);
                grid = Reopen<C1.Win.C1FlexGrid.C1FlexGrid>(parent, "NE_AUDIO_ENCODER");
                // The cell holds the stored code, 3; the name is only the shown text of the choice
                // list.
                Assert.Equal("3", grid[Row(grid, "BI_NODE_NO", "1010"), "NE_AUDIO_ENCODER"]?.ToString());
                parent.Close();
            }
        }

        [Fact]
        public void GuardStationSchedulesSavedAndReadBack()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("Guard"))
            {
                // The IXG-MK guard station 9000: its contact outputs and transfers take schedules.
                Stations(parent, boxes, true);
                // Each tuple pairs a node key with the column prefix of its Sunday schedule.
                foreach (var node in new[] { ("CU_CONTACT_OUTPUT_1_NAME", "CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_SUN_"), ("TS_CALL_REPORT_TRANSFER", "TS_WEEKLY_SCHED_TRANSFER_SUN_") })
                {
                    var sched = (C1.Win.C1FlexGrid.C1FlexGrid)Node(parent, node.Item1).Controls["gdBase"];
                    int row = Row(sched, "BI_NODE_NO", "9000");
                    // Cells whose column this grid lacks are skipped, so one list serves both
                    // screens.
                    foreach (var cell in new[] { ("DST_NODE_NO01", "1010"), ("START_H", "09"), ("START_M", "00"), ("END_H", "17"), ("END_M", "30") })
                        if (sched.Cols.Contains(node.Item2 + cell.Item1 + "_01")) Edit(sched, row, node.Item2 + cell.Item1 + "_01", cell.Item2);
                    // One Update per screen, so two completion messages in all.
                    Update(parent);
                    // Reopened, the screen shows the schedule read back from the DB.
                    sched = Reopen<C1.Win.C1FlexGrid.C1FlexGrid>(parent, node.Item1);
                    Assert.Equal("17", sched[Row(sched, "BI_NODE_NO", "9000"), node.Item2 + "END_H_01"]?.ToString());
                }
                // The call send screen shows the group number as stored (not as a sound name).
                var call = (C1.Win.C1FlexGrid.C1FlexGrid)Node(parent, "CA_RING_CONF_TONE").Controls["gdBase"];
                Assert.Equal("1", call[Row(call, "BI_NODE_NO", "9000"), "CA_CALL_GROUP_GRP"]);
                Assert.Equal(Enumerable.Repeat(MessageCommon.MsgCompUpdate, 2), boxes.Texts);
                var dir = SSCommon.g_LoadSystemDirectry.Replace('\\', '/') + "/Setting/9000/";
                // The contact output's Sunday line holds 1, then 09:00 and 17:30, joined by &&&.
                Assert.Contains(SSCommon.CreateFileFormatLine("CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_SUN", "1&&&09:00&&&17:30"), System.IO.File.ReadAllLines(dir + "SCHED_OUTPUT.txt"));
                // No stray per-date transfer from the template's empty line.
                Assert.Contains(SSCommon.CreateFileFormatLine("TS_INDIVIDUAL_SCHED_TRANSFER", ""), System.IO.File.ReadAllLines(dir + "SCHED_TRANSFER.txt"));
                parent.Close();
            }
        }

        [Fact]
        public void PerDateOutsideLineTransferWrittenToTheFirstDestination()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("PerDate"))
            {
                // The guard station 9000 transfers outside-line calls of 2026/01/15, range 1, to room 101; the entry has no times.
                Stations(parent, boxes, true);
                // A per-date transfer row is inserted directly, then the transfer file for 9000 is
                // written from it.
                using (var conn = Db("PerDate"))
                {
                    new T_INDIVIDUAL_TRANSFER { TERM_ID = M_TERM.SelectFetchByTermNo(conn, "9000").Single().TERM_ID, DATE_TEXT = "2026/01/15", RANGE_KBN = 1, TRANSFER_KBN = 1, ROOM_ID = SystemDataList.RoomList.Single(x => x.ROOM_NO_CD == "101").ROOM_ID }.Insert(conn);
                    var data = new TerminalDataList();
                    // new string[13] holds nulls, which string.Join writes as empty, so the entry
                    // for range 1 is thirteen empty fields and twelve separators.
                    data.TransferIndividualSched["2026/01/15"] = new Dictionary<int, string> { { 1, string.Join(SSConst.KeyValueSplit, new string[13]) } };
                    // WriteFile must report success.
                    Assert.True(SchedTransferFile.WriteFile(conn, "9000", data));
                }
                // Date, range, start and end come first; the target goes to the first destination, the times stay empty.
                var line = System.IO.File.ReadAllLines(SSCommon.g_LoadSystemDirectry.Replace('\\', '/') + "/Setting/9000/SCHED_TRANSFER.txt").Single(x => x.StartsWith("TS_INDIVIDUAL_SCHED_TRANSFER="));
                // LineDecode splits the key from the value and ValueDecode splits the value into
                // fields; the first five are checked.
                Assert.Equal(new[] { "2026/01/15", "1", "", "", "101" }, QuaviLin.Commons.SettingFile.ValueDecode(QuaviLin.Commons.SettingFile.LineDecode(line)[1]).Take(5));
                parent.Close();
            }
        }

        [Fact]
        public void CallRestrictionRangesSortedWithTheirRooms()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("Restrict"))
            {
                // The door station 0010 restricts room 101 from 10:00 in range 1; range 2, without rooms, starts earlier.
                Stations(parent, boxes);
                var grid = Grid(Node(parent, "CALL_RESTRICTION"));
                // The door station's row in the restriction grid.
                int row = Row(grid, "SG_CALL_RESTRICTION_TERM_NO_CD", "0010");
                // Range 1 gets building 01, room 101 and 10:00 to 11:00; range 2 gets 09:00 to
                // 09:30 and no room.
                foreach (var cell in new[] { ("TOU_NO_CD_1_1", "01"), ("ROOM_NO_CD_1_1", "101"), ("START_H_1", "10"), ("START_M_1", "00"), ("END_H_1", "11"), ("END_M_1", "00"),
                    ("START_H_2", "09"), ("START_M_2", "00"), ("END_H_2", "09"), ("END_M_2", "30") })
                    Edit(grid, row, "SG_CALL_RESTRICTION_WEEKLY_SCHED_SUN_" + cell.Item1, cell.Item2);
                Update(parent);
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate }, boxes.Texts);
                parent.Close();
            }
            // Sorted by start time, room 101 stays with the range from 10:00 only.
            using (var conn = Db("Restrict"))
            {
                var ranges = conn.SelectFetchToNewInstances<T_SG_CALL_RESTRICTION>().ToList();
                // There is one detail row, and its range starts at 10:00. Range 2, starting
                // earlier, sorts first, yet the room stayed with its own range.
                Assert.Equal(new[] { "10:00" }, conn.SelectFetchToNewInstances<T_SG_CALL_RESTRICTION_DET>().Select(x => ranges.Single(y => y.RESTRICTION_ID == x.RESTRICTION_ID).START_TIME));
            }
        }
    
        // A click on a button cell of the first row (the screen's handler of the grid event).
        static void Click(Form screen, string handler, string col) =>
            screen.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { null, new C1.Win.C1FlexGrid.RowColEventArgs(5, ((C1.Win.C1FlexGrid.C1FlexGrid)screen.Controls["gdBase"]).Cols[col].Index) });

        [Fact]
        public void PagingTargetsSavedAndReadBack()
        {
            // Pick answers the station dialogs opened by both clicks: 0010 with an empty value,
            // 1010 with itself.
            using (var boxes = new Boxes { Pick = new Dictionary<string, string> { { "0010", "" }, { "1010", "1010" } } })
            using (var parent = Main("Paging"))
            {
                // The guard station 9000 pages 0010 and 1010 (1010 also for unicast), in its building and in all paging.
                Stations(parent, boxes, true);
                // The building paging screen's handler for the selection button opens the station
                // dialog that Boxes answers.
                Click(Node(parent, "TOU_PAGING"), "_Grid_OnButtonCellClick", "PA_TOWER_PAGING_SEL_BTN");
                Update(parent);
                // The all-paging screen handles its selection button in gdBase_AfterEdit.
                Click(Node(parent, "PA_ALL_PAGING_DST"), "gdBase_AfterEdit", "PA_ALL_PAGING_SEL_BTN");
                Update(parent);
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate, MessageCommon.MsgCompUpdate }, boxes.Texts);
                parent.Close();
            }
            using (var conn = Db("Paging"))
            {
                // Three building paging rows are stored: two with kind 1 and one with kind 2.
                Assert.Equal(new[] { 1, 1, 2 }, conn.SelectFetchToNewInstances<T_TOU_PAGING>().Select(x => x.PAGING_KBN).OrderBy(x => x));
                // Stations are stored as Tbl plus the number, joined by &&&. The unicast list
                // holds only 1010.
                Assert.Equal(("Tbl0010&&&Tbl1010", "Tbl1010"), (SSCommon.DBDataRead(conn, "9000", "PA_ALL_PAGING_SELECT_VER5"), SSCommon.DBDataRead(conn, "9000", "PA_ALL_PAGING_DST")));
            }
        }

        [Fact]
        public void PagingTargetTickedByClickWithoutExtendedSystem()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("PagingClick"))
            {
                // With the tool setting SYSTEM_EXTEND_USE off, a click on the cell of 1010 in the row of the guard station 9000 ticks it.
                Stations(parent, boxes, true);
                // The tool setting is switched off in memory before the screen opens.
                MainDataList.SupportData.bSystemExtendUse = false;
                var grid = (C1.Win.C1FlexGrid.C1FlexGrid)Node(parent, "PA_ALL_PAGING_DST").Controls["gdBase"];
                // The column is named after the target station.
                int row = Row(grid, "BI_NODE_NO", "9000"), col = grid.Cols["PA_ALL_PAGING_DST_1010"].Index;
                var cell = grid.GetCellRect(row, col);
                // A mouse move to just inside the cell sets the grid's mouse position there, so
                // the following OnClick acts on that cell.
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.None, 0, cell.X + 1, cell.Y + 1, 0) });
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { EventArgs.Empty });
                Assert.Equal(C1.Win.C1FlexGrid.CheckEnum.Checked, grid.GetCellCheck(row, col));
                // EDIT_ROW marks the row as edited, so Update would save it.
                Assert.True(SSCommon.TryParseBoolean(grid[row, "EDIT_ROW"]));
                // The click shows no message box.
                Assert.Empty(boxes.Texts);
                parent.Close();
            }
        }

        [Fact]
        public void UnlockKeySavedAndReadBack()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("Key"))
            {
                Stations(parent, boxes, true);
                var screen = Node(parent, "FU_UNLOCK_SOUND");
                // The second combo is picked by its shown text.
                Display(screen, SystemDataList.TouList.Single().TOU_ID.ToString(), "0010 - 9000");
                var grid = (C1.Win.C1FlexGrid.C1FlexGrid)screen.Controls["gdBase"];
                // The IXG-2C7 has no unlock function: its choice is locked, so is its key.
                Assert.Equal(SSConst.m_ColorUnEditable, grid.GetCellRange(Row(grid, "XX_ROOM_NO", "101"), grid.Cols["FU_IP_UNLOCK_SET_KEY_0010"].Index).StyleDisplay.BackColor);
                int row = Row(grid, "XX_ROOM_NO", "900");
                // The choice is set by the shown text of the UnlockSet item keyed 2.
                Edit(grid, row, "FU_IP_UNLOCK_SET_TERM_0010", ComboBoxItems.UnlockSet["2"]);
                Edit(grid, row, "FU_IP_UNLOCK_SET_KEY_0010", "1234");
                Update(parent);
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate }, boxes.Texts);
                parent.Close();
            }
            var unlock = new Dictionary<string, string>();
            using (var conn = Db("Key")) SSCommon.DBUnlockDataRead(conn, "9000", ref unlock);
            // The stored entry for 0010 is the choice, the key and an empty last field, joined by
            // &&&.
            Assert.Equal("2&&&1234&&&", unlock["0010"]);
        }

        [Fact]
        public void StationNameAndAddressSavedAndReadBack()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("Station"))
            {
                Stations(parent, boxes);
                // Each tuple is the node to open, the column to edit and the value.
                foreach (var cell in new[] { ("BI_NODE_NO", "BI_DEVICE_NAME", "Desk A"), ("NE_ADDRESS_SET_METHOD", "NE_IPV4_SRC_ADDR", "192.168.5.20") })
                {
                    var grid = (SystemConfigGrid)Node(parent, cell.Item1).Controls["gdSysConf"];
                    // The column must be visible before it is edited.
                    Assert.True(grid.Cols[cell.Item2].Visible);
                    Edit(grid, Row(grid, "BI_NODE_NO", "1010"), cell.Item2, cell.Item3);
                    Update(parent);
                    // The screen keeps its columns after Update (the stations' admin passwords stay hidden).
                    Assert.False(grid.Cols["BI_ADMIN_PASS"].Visible);
                    // Reopened, the screen shows it again.
                    grid = Reopen<SystemConfigGrid>(parent, cell.Item1, "gdSysConf");
                    // The reopened grid shows the saved value.
                    Assert.Equal(cell.Item3, grid[Row(grid, "BI_NODE_NO", "1010"), cell.Item2]);
                }
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate, MessageCommon.MsgCompUpdate }, boxes.Texts);
                parent.Close();
            }
            // The name is stored on the terminal row, the address in the station's key/value data.
            using (var conn = Db("Station"))
                Assert.Equal(("Desk A", "192.168.5.20"), (conn.SelectFetchToNewInstances<M_TERM>().Single(x => x.TERM_NO_CD == "1010").TERM_NM, SSCommon.DBDataRead(conn, "1010", "NE_IPV4_SRC_ADDR")));
        }

        [Fact]
        public void MonitoringTimeSavedAndReadBack()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("Monitor"))
            {
                Stations(parent, boxes);
                var grid = (C1.Win.C1FlexGrid.C1FlexGrid)Node(parent, "DS_MAX_MONITOR_TIME").Controls["gdBase"];
                // Typed as text into row 1010.
                Edit(grid, Row(grid, "BI_NODE_NO", "1010"), "DS_MAX_MONITOR_TIME", "45");
                Update(parent);
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate }, boxes.Texts);
                grid = Reopen<C1.Win.C1FlexGrid.C1FlexGrid>(parent, "DS_MAX_MONITOR_TIME");
                // The reopened cell holds the value typed.
                Assert.Equal("45", grid[Row(grid, "BI_NODE_NO", "1010"), "DS_MAX_MONITOR_TIME"]?.ToString());
                parent.Close();
            }
        }

        [Fact]
        public void SpeedDialBuildingPagingSavedAndReadBack()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("Speed"))
            {
                Stations(parent, boxes, true);
                // The grid is nested deeper, so Find searches all levels.
                var grid = (C1.Win.C1FlexGrid.C1FlexGrid)Node(parent, "DS_SPEEDDIAL_BTN_1_MODE").Controls.Find("gdBase", true).Single();
                int row = Row(grid, "BI_NODE_NO", "9000");
                // Mode, building and paging type are picked by their shown texts.
                foreach (var cell in new[] { ("MODE", "Building paging"), ("TPA_SEL", "01/Building1"), ("BUILDING_PAGING", "Normal") })
                    Edit(grid, row, "DS_SPEEDDIAL_BTN_1_" + cell.Item1, cell.Item2);
                Update(parent);
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate }, boxes.Texts);
                grid = Reopen<C1.Win.C1FlexGrid.C1FlexGrid>(parent, "DS_SPEEDDIAL_BTN_1_MODE");
                // After reopening, the mode cell holds its stored code, 11.
                Assert.Equal("11", grid[Row(grid, "BI_NODE_NO", "9000"), "DS_SPEEDDIAL_BTN_1_MODE"]?.ToString());
                parent.Close();
            }
            // The button row stores the single building's id as the paging building.
            using (var conn = Db("Speed"))
                Assert.Equal(SystemDataList.TouList.Single().TOU_ID, conn.SelectFetchToNewInstances<T_SPEEDDIAL_BTN>().Single().TOU_PAGING_TOU_ID);
        }

        [Fact]
        public void SpeedDialBuildingPagingOverLimitStaysNormal()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("SpeedOver"))
            {
                // The guard station 9000 pages 501 stations in building 01, more than building paging takes.
                Stations(parent, boxes, true);
                // All 501 paging rows go in through one transaction.
                using (var conn = Db("SpeedOver"))
                using (var tr = conn.BeginTransaction())
                {
                    long term = M_TERM.SelectFetchByTermNo(conn, "9000").Single().TERM_ID;
                    // PAGING_TERM_ID simply counts from 1 to 501 for each row.
                    for (int i = 1; i <= 501; i++)
                        new T_TOU_PAGING { TERM_ID = term, TOU_ID = SystemDataList.TouList.Single().TOU_ID, PAGING_TERM_ID = i, PAGING_KBN = 1 }.Insert(conn);
                    tr.Commit();
                }
                var grid = (C1.Win.C1FlexGrid.C1FlexGrid)Node(parent, "DS_SPEEDDIAL_BTN_1_MODE").Controls.Find("gdBase", true).Single();
                int row = Row(grid, "BI_NODE_NO", "9000");
                foreach (var cell in new[] { ("MODE", "Building paging"), ("TPA_SEL", "01/Building1"), ("BUILDING_PAGING", "Normal") })
                    Edit(grid, row, "DS_SPEEDDIAL_BTN_1_" + cell.Item1, cell.Item2);
                // Even after Normal is picked, the paging type reads 0 before any save.
                Assert.Equal(0, Convert.ToInt32(grid[row, "DS_SPEEDDIAL_BTN_1_TPA_PAGING_TYPE"]));
                Update(parent);
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate }, boxes.Texts);
                // Reopened, the button's paging type is still normal paging, locked.
                grid = Reopen<C1.Win.C1FlexGrid.C1FlexGrid>(parent, "DS_SPEEDDIAL_BTN_1_MODE");
                row = Row(grid, "BI_NODE_NO", "9000");
                Assert.Equal(0, Convert.ToInt32(grid[row, "DS_SPEEDDIAL_BTN_1_TPA_PAGING_TYPE"]));
                // The locked cell is drawn in the uneditable colour.
                Assert.Equal(SSConst.m_ColorUnEditable, grid.GetCellRange(row, grid.Cols["DS_SPEEDDIAL_BTN_1_TPA_PAGING_TYPE"].Index).StyleDisplay.BackColor);
                parent.Close();
            }
        }

        [Fact]
        public void SpeedDialAllPagingOverLimitStaysNormal()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("AllOver"))
            {
                // The guard station 9000 pages 501 stations in all paging, more than building paging takes.
                Stations(parent, boxes, true);
                using (var conn = Db("AllOver"))
                {
                    // DBGetTable gives the name of 9000's key/value table.
                    string table = SSCommon.DBGetTable(conn, "9000");
                    // The old selection row is deleted before the new one is inserted, so the key
                    // is held once.
                    Exec(conn, "DELETE FROM " + table + " WHERE KEYNAME=@p", "PA_ALL_PAGING_SELECT_VER5");
                    // The new selection lists 501 entries, Tbl0001 to Tbl0501.
                    Exec(conn, "INSERT INTO " + table + " (KEYNAME, VALUE) VALUES ('PA_ALL_PAGING_SELECT_VER5', @p)", string.Join("&&&", Enumerable.Range(1, 501).Select(i => "Tbl" + i.ToString("0000"))));
                }
                var grid = (C1.Win.C1FlexGrid.C1FlexGrid)Node(parent, "DS_SPEEDDIAL_BTN_1_MODE").Controls.Find("gdBase", true).Single();
                int row = Row(grid, "BI_NODE_NO", "9000");
                foreach (var cell in new[] { ("MODE", "All paging"), ("APA_PRI", "Normal") })
                    Edit(grid, row, "DS_SPEEDDIAL_BTN_1_" + cell.Item1, cell.Item2);
                Update(parent);
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate }, boxes.Texts);
                // Reopened, the button's paging type is normal paging, locked.
                grid = Reopen<C1.Win.C1FlexGrid.C1FlexGrid>(parent, "DS_SPEEDDIAL_BTN_1_MODE");
                row = Row(grid, "BI_NODE_NO", "9000");
                Assert.Equal(0, Convert.ToInt32(grid[row, "DS_SPEEDDIAL_BTN_1_APA_PAGING_TYPE"]));
                Assert.Equal(SSConst.m_ColorUnEditable, grid.GetCellRange(row, grid.Cols["DS_SPEEDDIAL_BTN_1_APA_PAGING_TYPE"].Index).StyleDisplay.BackColor);
                parent.Close();
            }
            // The stored all-paging kind is 0.
            using (var conn = Db("AllOver"))
                Assert.Equal(0, conn.SelectFetchToNewInstances<T_SPEEDDIAL_BTN>().Single().ALL_PAGING_KBN);
        }

        [Fact]
        public void CameraGivenToStationSavedWithItsProfile()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("CamAssign"))
            {
                Stations(parent, boxes);
                // Camera 1 as its registration leaves it: registered, with the profiles the camera gave for the IXG-2C7.
                SSCommon.WriteRegistedCamera(new Dictionary<int, List<string>> { { 0, new List<string> { "1", "Cam1", "", "admin", "cam12345", "", "127.0.0.21", "" } } }, true, null);
                var profiles = new List<string> { "Profile_1", "Profile_2" };
                // Camera 1's profiles are given both in general and for the device type found by
                // its key name.
                SSCommon.WriteProfileList(new List<int> { 1 }, new Dictionary<int, List<string>> { { 1, profiles } },
                    new Dictionary<int, Dictionary<string, List<string>>> { { 1, new Dictionary<string, List<string>> { { MainDataList.DeviceTypes.Single(x => x.Value.KeyName == "IXG-2C7").Key, profiles } } } });
                var grid = (C1.Win.C1FlexGrid.C1FlexGrid)Node(parent, "SI_OTHER_PRODUCT_BOOK").Controls.Find("gdBase", true).Single();
                // The first scrollable column of row 1010 is the camera cell.
                int row = Row(grid, "BI_NODE_NO", "1010"), col = grid.Cols.Fixed + grid.Cols.Frozen;
                grid.StartEditing(row, col, ' ');
                // The cell's text is set to the language's AddLblGrid_2 caption through the
                // editor.
                grid.Editor.Text = SSConstLanguage.LanguageData.AddLblGrid_2;
                grid.FinishEditing();
                Update(parent);
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate }, boxes.Texts);
                grid = Reopen<C1.Win.C1FlexGrid.C1FlexGrid>(parent, "SI_OTHER_PRODUCT_BOOK");
                Assert.Equal(SSConstLanguage.LanguageData.AddLblGrid_2, grid[Row(grid, "BI_NODE_NO", "1010"), col]);
                var td = new TerminalDataList();
                using (var conn = SupportTool.Sql.SQLCommon.OpenDataBese(true)) SSCommon.IsDBDataAllRead(conn, "1010", ref td);
                // The station's camera video setting has one entry: camera number 001, its name
                // and the first profile.
                Assert.Equal(new[] { "001", "Cam1", "Profile_1" }, td.NwCameraVideoSet.Values.Single());
                parent.Close();
            }
        }

        [Fact]
        public void ScanMonitoringSavedAndReadBack()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("Scan"))
            {
                // The guard station 9000 scans the door station 0010 (type 1: a station).
                Stations(parent, boxes, true);
                // Scan monitoring lives on the monitoring time screen.
                var grid = (C1.Win.C1FlexGrid.C1FlexGrid)Node(parent, "DS_MAX_MONITOR_TIME").Controls["gdBase"];
                int row = Row(grid, "BI_NODE_NO", "9000");
                Edit(grid, row, "DS_SCAN_MONITORING_TYPE_1", "Station");
                Edit(grid, row, "DS_SCAN_MONITORING_TNO_1", "0010");
                MainDataList.SupportData.bConfigFileOutput = true;
                Update(parent);
                MainDataList.SupportData.bConfigFileOutput = false;
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate }, boxes.Texts);
                grid = Reopen<C1.Win.C1FlexGrid.C1FlexGrid>(parent, "DS_MAX_MONITOR_TIME");
                row = Row(grid, "BI_NODE_NO", "9000");
                Assert.Equal(("1", "0010"), (grid[row, "DS_SCAN_MONITORING_TYPE_1"]?.ToString(), grid[row, "DS_SCAN_MONITORING_TNO_1"]?.ToString()));
                var file = System.IO.File.ReadAllLines(SSCommon.TBDataListRead(MainDataList.TerminalBaseList["9000"], "LoadDirectory").Replace('\\', '/'));
                // The setting file line joins the type and the station number.
                Assert.Contains(SSCommon.CreateFileFormatLine("DS_SCAN_MONITORING", "1&&&0010"), file);
                parent.Close();
            }
            var data = new TerminalDataList();
            using (var conn = Db("Scan")) SSCommon.IsDBDataAllRead(conn, "9000", ref data, true);
            // Read back from the database, the value is the same pair.
            Assert.Equal(new[] { "1&&&0010" }, data.ScanMonitoring);
        }

        [Fact]
        public void StationNumberChangedSavedAndReloaded()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("Renumber"))
            {
                Stations(parent, boxes, true);
                // The guard station's speed-dial button 1 calls 1010 (held by number).
                using (var conn = Db("Renumber"))
                {
                    var mk = new TerminalDataList();
                    SSCommon.IsDBDataAllRead(conn, "9000", ref mk, true);
                    // 9000's button target is set to 1010 in its data, and only that key is
                    // written back.
                    mk.TerminalData["DS_SPEEDDIAL_BTN_1_TNO"] = "1010";
                    SSCommon.ReadWriteSettingFile(conn, "9000", mk, MainDataList.TerminalBaseList["9000"], null, new List<string> { "DS_SPEEDDIAL_BTN_1_TNO" });
                }
                var grid = (SystemConfigGrid)Node(parent, "BI_NODE_NO").Controls["gdSysConf"];
                // A certificate list entry for 1010, which the renumber must carry over to the new
                // number.
                System.IO.File.WriteAllLines(SSCommon.GetCertificateSettingPath().Replace('\\', '/'), new[] { "1010&&&ca.pem&&&client.pem" });
                // 1010's number is changed to 1020 in the station grid.
                Edit(grid, Row(grid, "BI_NODE_NO", "1010"), "BI_NODE_NO", "1020");
                Update(parent);
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate }, boxes.Texts);
                grid = Reopen<SystemConfigGrid>(parent, "BI_NODE_NO", "gdSysConf");
                // The station keeps its device name under the new number.
                Assert.Equal("Master1", grid[Row(grid, "BI_NODE_NO", "1020"), "BI_DEVICE_NAME"]);
                Assert.Equal(new[] { "ca.pem", "client.pem" }, SSCommon.GetCertificateFilePath("1020"));
                var book = Reopen<C1.Win.C1FlexGrid.C1FlexGrid>(parent, "SI_ADDRESS_BOOK");
                // The address book column of the renumbered station is named with the new number.
                Assert.Equal(SSConstLanguage.LanguageData.AddLblGrid_2, book[Row(book, "BI_NODE_NO", "0010"), "1020"]);
                parent.Close();
            }
            // Restarted on the site (its setting file list, then the main window's load), the station and its data load under the new number.
            Assert.True(SSCommon.IsLoadTerminalFileList(SSCommon.g_LoadSystemDirectry + "\\CommonData\\SettingFileList.txt"));
            // A new main window loads the saved system from the database.
            using (var parent = new Parent())
            using (var conn = Db("Renumber"))
            {
                parent.Show();
                parent.InitializeListAndSwitchDefaultForm(conn, SSCommon.g_LoadSystemDirectry, false);
                // Keys of length 4 are the station numbers in the list.
                Assert.Equal(new[] { "0010", "1020", "9000" }, MainDataList.TerminalBaseList.Keys.Where(x => x.Length == 4));
                var data = new TerminalDataList();
                Assert.True(SSCommon.IsDBDataAllRead(conn, "1020", ref data, true) && SSCommon.TDataListRead(data, "BI_NODE_NO") == "1020");
                Assert.Equal("1020", conn.SelectFetchToNewInstances<M_TERM>().Single(x => x.TERM_KBN == 14).TERM_NO_CD);
                // The speed-dial target, held by number, follows the renumber.
                Assert.True(SSCommon.IsDBDataAllRead(conn, "9000", ref data, true) && SSCommon.TDataListRead(data, "DS_SPEEDDIAL_BTN_1_TNO") == "1020");
            }
        }

        // Settings > association of station 1010's file with the IXG-2C7 found on the LAN (a stand-in on 127.0.0.11), run as the user runs it:
        // the association thread changes the screen's lists on the screen's thread only.
        [Fact]
        public void AssociationRunChangesTheListsOnTheScreensThread()
        {
            // Working folder for the device process, removed in finally.
            var dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            // Starts a device process under mono that answers as one station on a loopback
            // address, without SFTP.
            var dev = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", System.IO.Path.Combine(AppContext.BaseDirectory, "../../../../stubs/DeviceStandIn/bin/Debug/DeviceStandIn.exe")
                + " --no-sftp --station 0001:IXG-2C7:127.0.0.11 --dir " + dir) { UseShellExecute = false, RedirectStandardOutput = true });
            // Counts grid changes made off the UI thread. Interlocked is used because the
            // increment may run on another thread.
            int offThread = 0;
            try
            {
                // Waits until the process prints a line containing " up". ReadLine gives null at
                // end of output, and null == false is false, which also ends the loop.
                while (dev.StandardOutput.ReadLine()?.Contains(" up") == false) { }
                using (var parent = Main("AssocRun"))
                {
                    using (var boxes = new Boxes())
                    {
                        Stations(parent, boxes);
                        // 1010 given the address the station has, on the IP Address screen.
                        var address = (SystemConfigGrid)Node(parent, "NE_ADDRESS_SET_METHOD").Controls["gdSysConf"];
                        // 1010 gets the address that the device process answers on.
                        Edit(address, Row(address, "BI_NODE_NO", "1010"), "NE_IPV4_SRC_ADDR", "127.0.0.11");
                        Update(parent);
                    }
                    // The selection images, as the login window loads them.
                    (SSCommon.g_ImgOn, SSCommon.g_ImgOff) = (new System.Drawing.Bitmap(16, 16) { Tag = "ON" }, new System.Drawing.Bitmap(16, 16) { Tag = "OFF" });
                    // This timer answers boxes with OK instead of closing them, so questions take
                    // the affirmative path. It picks only boxes whose DialogResult is still None,
                    // so each is answered once.
                    using (var timer = new Timer { Interval = 50 })
                    {
                        // Message boxes (the questions too) are answered OK.
                        timer.Tick += (s, e) =>
                        {
                            // Only visible boxes are answered.
                            foreach (var box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm" && x.Visible && x.DialogResult == DialogResult.None).ToList())
                                box.DialogResult = DialogResult.OK;
                        };
                        timer.Start();
                        ((MenuStrip)parent.Controls.Find("msMenu", true).Single()).Items.OfType<ToolStripMenuItem>().SelectMany(x => x.DropDownItems.OfType<ToolStripMenuItem>()).Single(x => (string)x.Tag == "SETTING_ASS").PerformClick();
                        // The association screen opens as the single MDI child.
                        var screen = parent.MdiChildren.Single();
                        var files = (C1.Win.C1FlexGrid.C1FlexGrid)screen.Controls.Find("gdSettingList", true).Single();
                        var found = (C1.Win.C1FlexGrid.C1FlexGrid)screen.Controls.Find("gdTerList", true).Single();
                        // Pumps messages for up to a minute, until the found list has a data row.
                        for (var end = DateTime.Now.AddMinutes(1); found.Rows.Count <= found.Rows.Fixed && DateTime.Now < end; System.Threading.Thread.Sleep(10)) Application.DoEvents();
                        // The UI thread is captured, and CellChanged handlers are added, only now,
                        // so only changes made during the association run are counted.
                        var ui = System.Threading.Thread.CurrentThread;
                        foreach (var grid in new[] { files, found })
                            grid.CellChanged += (s, e) => { if (System.Threading.Thread.CurrentThread != ui) System.Threading.Interlocked.Increment(ref offThread); };
                        // The file of 1010 and the found station picked as a click picks them, then Execute.
                        (files.Row, found.Row) = (Row(files, "BI_NODE_NO", "1010"), found.Rows.Fixed);
                        // OnClick is raised on each grid after its current row is set, as a user's
                        // click would select it.
                        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(files, new object[] { EventArgs.Empty });
                        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(found, new object[] { EventArgs.Empty });
                        ((Button)screen.Controls.Find("btnExec", true).Single()).PerformClick();
                        // Column 10 of both rows must show the completion caption.
                        Assert.Equal(new object[] { SSConstLanguage.LanguageData.StGridComp, SSConstLanguage.LanguageData.StGridComp }, new[] { files[Row(files, "BI_NODE_NO", "1010"), 10], found[found.Rows.Fixed, 10] });
                    }
                    parent.Close();
                }
            }
            finally
            {
                // The device process is stopped and its folder removed even when an assert failed.
                dev.Kill();
                dev.WaitForExit();
                System.IO.Directory.Delete(dir, true);
            }
            // Checked after cleanup, so a failure here still leaves no process running.
            Assert.Equal(0, offThread);
        }

        [Fact]
        public void SelectorDialogButtonsAddedAtRunTimeTakeClicks()
        {
            using (Open("Selector"))
            using (var dialog = new SupportTool.Ixg.Dialogs.GenericSelectorButtonDialog(new[] { "Select Unit" }, new Dictionary<object, string> { { 4, "Residence" } }, null))
            {
                dialog.Show();
                Application.DoEvents();
                // The dialog adds its buttons after the designer's shape container: the control at a button's centre is the button.
                var button = dialog.Controls.OfType<QuaviLin.Controls.IxButton>().Single(x => x.Text == "Residence");
                // GetChildAtPoint returns the top-most child at the button's centre, which must be
                // the button itself.
                Assert.Same(button, dialog.GetChildAtPoint(new Point(button.Left + button.Width / 2, button.Top + button.Height / 2)));
            }
        }

        [Fact]
        public void MobileCallPanelLabelIndexesNameTheirButtons()
        {
            using (Open("MobilePanel"))
            using (var panel = new IxgSelectPanelPartsMobileCall())
            {
                // Each button's label index addresses the button that its button index addresses.
                foreach (var name in new[] { "PrevBtnRow", "NextBtnRow", "DisplayBtnRow", "PrevBtnCol", "NextBtnCol", "DisplayBtnCol" })
                    Assert.Same(panel._buttonList[(int)Enum.Parse(typeof(IxgSelectPanelPartsMobileCall.EButtonIndexMobileCall), name)],
                        panel._labelList[(int)Enum.Parse(typeof(IxgSelectPanelPartsMobileCall.ELabelIndexMobileCall), name)]);
            }
        }

        [Fact]
        public void StationInformationRowWithoutStationTakesNoTyping()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("EmptyRow"))
            {
                Stations(parent, boxes);
                var grid = (SystemConfigGrid)Node(parent, "BI_NODE_NO").Controls["gdSysConf"];
                // The first visible row with no station number is an empty row.
                int row = Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).First(r => grid.Rows[r].Visible && grid[r, "BI_NODE_NO"] == null);
                foreach (var col in new[] { "BI_NODE_NO", "BI_DEVICE_TYPE" })
                {
                    // Typing into the number or type column of the empty row must open no editor.
                    grid.StartEditing(row, grid.Cols[col].Index, '0');
                    Assert.Null(grid.Editor);
                }
                // A station's row still takes a new number.
                grid.StartEditing(Row(grid, "BI_NODE_NO", "1010"), grid.Cols["BI_NODE_NO"].Index, '0');
                // The editor is closed again before the window closes.
                Assert.NotNull(grid.Editor);
                grid.FinishEditing();
                parent.Close();
            }
        }

        [Fact]
        public void SixDigitStationNumberTypedWholeAndSaved()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("SixDigits"))
            {
                Stations(parent, boxes);
                var grid = (SystemConfigGrid)Node(parent, "BI_NODE_NO").Controls["gdSysConf"];
                // Typed key by key (WM_CHAR) into the number cell's editor, which takes as many digits as the row's model allows.
                grid.StartEditing(Row(grid, "BI_NODE_NO", "1010"), grid.Cols["BI_NODE_NO"].Index, '0');
                // Five keys after the opening 0 make six digits: 011020.
                foreach (char key in "11020")
                {
                    // Each key goes straight to the editor's WndProc as a character message, so
                    // the editor's own length limit applies to it.
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid.Editor, new object[] { Message.Create(grid.Editor.Handle, 0x0102, (IntPtr)key, IntPtr.Zero) });
                }
                grid.FinishEditing();
                Update(parent);
                Assert.Equal(new[] { MessageCommon.MsgCompUpdate }, boxes.Texts);
                grid = Reopen<SystemConfigGrid>(parent, "BI_NODE_NO", "gdSysConf");
                Assert.Equal("011020", grid[Row(grid, "BI_DEVICE_NAME", "Master1"), "BI_NODE_NO"]);
                parent.Close();
            }
        }

        [Fact]
        public void GenericGridShowsChoiceNames()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("Names"))
            {
                Stations(parent, boxes);
                var grid = (SystemConfigGrid)Node(parent, "NE_ADDRESS_SET_METHOD").Controls["gdSysConf"];
                // GetDataDisplay gives the shown text for the stored value.
                Assert.Equal("DHCP", grid.GetDataDisplay(Row(grid, "BI_NODE_NO", "1010"), grid.Cols["NE_ADDRESS_SET_METHOD"].Index));
                parent.Close();
            }
        }

        [Fact]
        public void AccountListShowsInstallerType()
        {
            using (Open("Accounts"))
            using (var dialog = new SupportTool.Ixg.Dialogs.AccountManagement())
            {
                dialog.Show();
                var grid = (C1.Win.C1FlexGrid.C1FlexGrid)dialog.Controls.Find("gdBase", true).Single();
                // The admin account's type is checked by its shown name.
                Assert.Equal("Installer", grid.GetDataDisplay(Row(grid, "ACCOUNT_ID", "admin"), grid.Cols["ACCOUNT_TYPE"].Index));
            }
        }

        [Fact]
        public void QuickSelectionCopyKeepsNestedGroups()
        {
            using (var conn = Open("QuickCopy"))
            using (var dialog = new SupportTool.Ixg.Dialogs.QuickSelectionCopy())
            {
                // Groups three deep; the middle one took a freed id below its parent's, as the screen numbers new rows.
                foreach (var (id, parentId, name) in new[] { (3L, 0L, "Top"), (1L, 3L, "Middle"), (2L, 1L, "Inner") })
                {
                    // All rows belong to terminal 1, and parent 0 marks the top group.
                    new T_QUICK_SELECTION { QUICK_SELECTION_ID = id, TERM_ID = 1, PARENT_QUICK_SELECTION_ID = parentId, NODE_NAME = name }.Insert(conn);
                }
                // Copies terminal 1's groups to terminal 2 through the private method.
                dialog.GetType().GetMethod("QuickSelectionDataCopy", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dialog, new object[] { conn, 1L, new List<M_TERM> { new M_TERM { TERM_ID = 2, TERM_NO_CD = "0020" } } });
                var copied = conn.SelectFetchToNewInstances<T_QUICK_SELECTION>().Where(x => x.TERM_ID == 2).ToDictionary(x => x.QUICK_SELECTION_ID);
                // The copies get new ids, so the links are followed from Inner upward and checked
                // by name.
                var middle = copied[copied.Values.Single(x => x.NODE_NAME == "Inner").PARENT_QUICK_SELECTION_ID];
                var top = copied[middle.PARENT_QUICK_SELECTION_ID];
                // The copied top group keeps parent 0.
                Assert.Equal(("Middle", "Top", 0L), (middle.NODE_NAME, top.NODE_NAME, top.PARENT_QUICK_SELECTION_ID));
            }
        }

        [Fact]
        public void ColumnsWithChoiceListsHaveHeaderStyles()
        {
            using (var boxes = new Boxes())
            using (var parent = Main("Styles"))
            {
                Stations(parent, boxes);
                // Four screens whose grids give columns a choice list.
                foreach (var key in new[] { "FULLKEY", "CALL_RESTRICTION", "CARD_UNLOCK_SCHEDULE", "UNLOCK_CARD_SETTING" })
                {
                    var grid = Grid(Node(parent, key));
                    // The grid checks the header style of each column it gives a choice list (IxgC1FlexGrid._DataMapSet_HeaderStyleCheck).
                    var missing = grid.Cols.Cast<C1.Win.C1FlexGrid.Column>().Where(c => Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Any(r => grid.GetCellStyleDisplay(r, c.Index).DataMap != null) && !MainDataList.HeaderStyles.ContainsKey(c.Name));
                    Assert.Empty(missing.Select(c => key + ": " + c.Name));
                }
                parent.Close();
            }
        }

        [Fact]
        public void TimeSettingListsHoldTheValuesItSelects()
        {
            using (Open("Time"))
            using (var screen = new DateTimeSetting())
            {
                screen.Show();
                // The screen selects each field as two digits (Hour.ToString("00") and so on).
                foreach (var field in new[] { ("cmbMonth", 1, 12), ("cmbDay", 1, 31), ("cmbHour", 0, 23), ("cmbMinute", 0, 59), ("cmbSecond", 0, 59) })
                {
                    // The items as text, in list order.
                    var items = ((ComboBox)screen.Controls.Find(field.Item1, true).Single()).Items.Cast<object>().Select(x => x.ToString());
                    // Each list must hold every value of its range as two digits; the months, for
                    // example, run from 01 to 12.
                    Assert.Equal(Enumerable.Range(field.Item2, field.Item3 - field.Item2 + 1).Select(x => x.ToString("00")), items);
                }
            }
        }
    }
}
