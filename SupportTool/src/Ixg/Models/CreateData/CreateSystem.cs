/*
 * Builds a new system from a thing record and its building list. It first checks that the schema
 * version folders and every device type's template setting file are present. It then writes the
 * system folder tree with empty list files and a settings file, and creates the database. The
 * database gets the newest version's schema, then every version's update SQL in ascending order,
 * then the thing and building rows, all in one transaction. CreatingProgressHandler reports after
 * the folders and after each insert, and the new settings become the loaded system last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Sql;

namespace SupportTool.Ixg.Models.CreateData
{
    /// <summary>
    /// 新規システム作成。SystemData にシステムフォルダと DB（NewIXSystem&lt;システム名&gt;.db）を作ります。
    /// </summary>
    public class CreateSystem
    {
        /// <summary>作成するシステムの内容</summary>
        public class CreateParams
        {
            /// <summary>物件（THING_NM がシステム名）</summary>
            public M_THING Thing { get; set; }

            /// <summary>棟</summary>
            public List<M_TOU> Tou { get; set; } = new List<M_TOU>();
        }

        /// <summary>作成の進捗（完了数, 合計数）</summary>
        public event Action<int, int> CreatingProgressHandler;

        /// <summary>
        /// Rebuilt on each access from the application path, so the check and Create read the same
        /// folder.
        /// </summary>
        private static string _DbVersionsDirPath => Path.Combine(SSCommon.g_ApplicationPath + "\\Config", DbUpdater.VERSIONS_DIR);

        /// <summary>
        /// 作成に要る設定ファイル（DBスキーマ）と機種のひな形設定ファイルのうち、無いもののパスを返します。全てあれば null。
        /// </summary>
        public string NotExistTemplateAndConfigFileGet()
        {
            if (!Directory.Exists(_DbVersionsDirPath) || !Directory.GetDirectories(_DbVersionsDirPath).Any())
            {
                return _DbVersionsDirPath;
            }
            // Yields the first device type template path that does not exist, or null when all
            // exist or no device types are registered.
            return MainDataList.DeviceTypes.Values.Select(x => SSCommon.GetTemplateSettingFile(x.KeyName)).FirstOrDefault(x => !File.Exists(x));
        }

        /// <summary>
        /// システムフォルダ（CommonData, Setting）と DB を作り、物件・棟・DBバージョンを登録して、作ったシステムを読込中のシステムにします。
        /// </summary>
        public void Create(CreateParams createParams)
        {
            var systemName = createParams.Thing.THING_NM;
            var systemDir = SSCommon.g_ProgramDataPath + "\\SystemData\\" + systemName;
            // One step for the folders, one for the thing row and one per building; with 3
            // buildings total is 5 and the reports run 1/5 through 5/5.
            var total = createParams.Tou.Count + 2;
            var done = 0;

            SSCommon.NormalCreateFolder(systemDir + "\\Setting");
            SSCommon.NormalCreateFolder(systemDir + "\\CommonData");
            var systemData = new SystemSettingData { SystemName = systemName, Transmission = "IPv4" };
            systemData.SaveToFile(SystemSettingData.DefaultFilePath(systemDir));
            SSCommon.WriteTerminalList(new List<string>(), systemDir + "\\CommonData\\SettingFileList.txt");
            SSCommon.WriteTerminalList(new List<string>(), systemDir + "\\CommonData\\LocationList.txt");
            SSCommon.WriteTerminalList(new List<string>(), systemDir + "\\CommonData\\SettingAssociationList.txt");
            CreatingProgressHandler?.Invoke(++done, total);

            // 最新のスキーマを作り、全バージョンの更新SQL（M_VERSION の登録）を順に実行する
            var patches = Directory.GetDirectories(_DbVersionsDirPath).Select(x => NorveviaDbPatch.CreateFromDirectory(x, ";")).OrderBy(x => x.Version, StringComparer.Ordinal).ToList();
            // patches.Last() needs at least one version folder, which the check above reports when
            // none exists; the ordinal sort puts zero-padded versions such as 00.48 after 00.10.
            using (var sqlConn = SQLCommon.Create(SQLCommon.CreateFilePath(systemName)))
            {
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // Only the newest version's schema is created; older versions contribute just
                    // their update SQL below, in ascending version order.
                    sqlConn.ExecuteNonQueryMulti(patches.Last().SchemaSqlList);
                    foreach (var patch in patches)
                    {
                        sqlConn.ExecuteNonQueryMulti(patch.UpdateSqlList);
                    }
                    createParams.Thing.Insert(sqlConn);
                    CreatingProgressHandler?.Invoke(++done, total);
                    foreach (var tou in createParams.Tou)
                    {
                        tou.Insert(sqlConn);
                        CreatingProgressHandler?.Invoke(++done, total);
                    }
                    trans.Commit();
                });
            }

            // Assigned only after the connection is disposed, so an exception during database
            // creation leaves the previously loaded system in place.
            MainDataList.SystemData = systemData;
        }
    }
}
