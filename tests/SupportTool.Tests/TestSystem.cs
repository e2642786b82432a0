using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Models.CreateData;
using SupportTool.Sql;
using Xunit;

// The tests share SSCommon's and MainDataList's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SupportTool.Tests
{
    // TestSystem.Create(name): a fresh data folder (g_ProgramDataPath) holding system <name> made by CreateSystem.Create as the wizard does, loaded (g_LoadSystemDirectry, its setting file list, SystemData, no terminals yet); returns its open database connection.
    public static class TestSystem
    {
        public static SQLiteConnection Create(string name)
        {
            SSCommon.g_ApplicationPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            SSCommon.g_ProgramDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            SSCommon.HiddenCreateFolder(SSCommon.g_ProgramDataPath);
            new CreateSystem().Create(new CreateSystem.CreateParams
            {
                Thing = new M_THING { THING_NM = name },
                Tou = new List<M_TOU> { new M_TOU { TOU_NO_CD = "01", TOU_NM = "Building1" } }
            });
            SSCommon.g_LoadSystemDirectry = SSCommon.g_ProgramDataPath + "\\SystemData\\" + name;
            SSCommon.IsLoadTerminalFileList(SSCommon.g_LoadSystemDirectry + "\\CommonData\\SettingFileList.txt");
            MainDataList.TerminalBaseList.Clear(); MainDataList.TermNoList.Clear(); MainDataList.TableList.Clear();
            return SQLCommon.Open(SQLCommon.CreateFilePath(name), true);
        }
    }
}
