/*
 * Migrates a SQLite settings database to the newest schema by building a new database file beside
 * it and swapping that file in. Patches are read from the directories under Config\DbVersions and
 * sorted by version text, and the database's own version is read from its M_VERSION table.
 * UpdateLatestAndReplace opens the live database and calls UpdateLatest, which picks the patches
 * newer than the source. _UpdateLatest then creates the last patch's schema in the new file,
 * copies each source table that also exists there, and runs every patch's update SQL and its
 * version-specific data fix inside one transaction. The finished file is renamed into place, and
 * the original is restored if the renaming fails; several version steps move plaintext secrets
 * into DPAPI-encrypted columns and blank the plain ones.
 */
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Entities.Setting;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using DravoDex.Net.Application;
using QuaviLin.Commons;
using QuaviLin.SettingData;
using QuaviLin.SupportTool;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;
using SupportTool.Commons;
using SupportTool.Dialogs;
using V0360_0002 = QuaviLin.Entities.Setting.DbVersions._0360_0002;
using V0500_0001 = QuaviLin.Entities.Setting.DbVersions._0500_0001;
using V0500_0013 = QuaviLin.Entities.Setting.DbVersions._0500_0013;
using V0500_0020 = QuaviLin.Entities.Setting.DbVersions._0500_0020;
using V0500_0024 = QuaviLin.Entities.Setting.DbVersions._0500_0024;
using V0500_0029 = QuaviLin.Entities.Setting.DbVersions._0500_0029;
using V0500_0045 = QuaviLin.Entities.Setting.DbVersions._0500_0045;
using V0500_0046 = QuaviLin.Entities.Setting.DbVersions._0500_0046;
using V0500_0047 = QuaviLin.Entities.Setting.DbVersions._0500_0047;
using V0500_0048 = QuaviLin.Entities.Setting.DbVersions._0500_0048;

namespace SupportTool.Ixg.Models
{
	// ReSharper disable UnusedParameter.Local
	// ReSharper disable UnusedAutoPropertyAccessor.Local
	// ReSharper disable UnusedAutoPropertyAccessor.Global
	public class DbUpdater
	{
		/// <summary>
		/// Subdirectory of the application's Config folder; each child directory is loaded by
		/// _DbVersions as one patch.
		/// </summary>
		public const string VERSIONS_DIR = "DbVersions";
		/// <summary>
		/// Tables whose names start with this are SQLite's own internal tables, and _DbCopy skips
		/// them.
		/// </summary>
		private const string _SQLITE_MASTER_PREFIX = "sqlite_";
		private const string _VERSION_UNDEFINED = "";
		/// <summary>
		/// Appended to the live database path to name the newly built file, e.g. "a.db" is built as
		/// "a.db.ixg" before the swap.
		/// </summary>
		private const string _DB_NEW_FILE_NAME_EXTENSION = ".ixg";
		/// <summary>
		/// Name the live file takes while it is moved aside during the swap; it is deleted once the
		/// new file is in place, or moved back if the swap fails.
		/// </summary>
		private const string _DB_TMP_FILE_NAME_EXTENSION = ".tmp";
		/// <summary>
		/// The zero-padded groups make text order match numeric order, so "05.00-00.45" sorts
		/// before "05.00-00.47".
		/// </summary>
		public const string DB_VERSION_0500_0045 = "05.00-00.45";
		public const string DB_VERSION_0500_0047 = "05.00-00.47";
		public const string DB_VERSION_0500_0048 = "05.00-00.48";
		/// <summary>
		/// The versions whose special step encrypts plaintext; these are the same values that
		/// _UpdaterSpecialProcess sends to UpdateToProtectDPAPI.
		/// </summary>
		public readonly IReadOnlyList<string> encryptionDbVersionList = new List<string> { DB_VERSION_0500_0045, DB_VERSION_0500_0047, DB_VERSION_0500_0048 };

		/// <summary>
		/// Stages reported through ProgressHandler; in this class only Done is raised, at the end
		/// of a successful _UpdateLatest.
		/// </summary>
		public enum EUpdateStatus
		{
			Initializing,
			CreatingSchema,
			Copying,
			UpdatingData,
			Finalizing,
			Done
		}

		public IReadOnlyList<NorveviaDbPatch> VersionList { get; private set; }

		public delegate void ProgressDelegate(EUpdateStatus status, string detail = "");

		/// <summary>
		/// Optional; it is invoked with ?. so leaving it unset is allowed.
		/// </summary>
		public ProgressDelegate ProgressHandler { get; set; }

		/// <summary>
		/// Maps a setting directory to a database file beside it: the directory's parent becomes
		/// the folder and its last segment goes into the file name, e.g. parent "C:\data" and name
		/// "A01" give a file ending in "A01.db" inside "C:\data".
		/// </summary>
		public static string SettingDirPathToDbFilePath(string settingDirPath)
		{
			// Under Mono a backslash is no separator for Path
			settingDirPath = settingDirPath.Replace('\\', Path.DirectorySeparatorChar);
			var parentDirPath = Path.GetDirectoryName(settingDirPath);
			var settingDirName = Path.GetFileName(settingDirPath);

			return Path.Combine(parentDirPath, "NewIXSystem" + settingDirName + ".db");
		}

		/// <summary>
		/// Accepts the file only if its version equals some patch directory's version exactly. A
		/// version starting "01.00" is compared with the "01.00-" prefix removed, e.g.
		/// "01.00-03.60-00.02" is looked up as "03.60-00.02".
		/// </summary>
		public static bool IsSupportedDbVersion(string dbFilePath)
		{
			using (var sqlConn = SQLCommon.Open(dbFilePath, true))
			{
				var verCur = _CurrentDbVersionGet(sqlConn);
				if (verCur.StartsWith("01.00"))
				{
					var verCur01 = verCur.Substring("01.00-".Length);
					// _DbVersions rescans the patch directories each time it is enumerated.
					if (_DbVersions.Any(x => x.Version == verCur01))
						return true;
				}
				else
				{
					if (_DbVersions.Any(x => x.Version == verCur))
						return true;
				}

				// Logged before returning false so the rejected path and version are recorded.
				AppCommon.Logger.Error("Unknown db version(Path[" + dbFilePath + "])[" + verCur + "]");
				return false;
			}
		}

		/// <summary>
		/// True when the live database's version sorts at or above the newest patch (ordinal
		/// compare), so a database newer than any known patch also counts as up to date.
		/// </summary>
		public static bool IsUpToDate()
		{
			SQLiteConnection sqlConn = null;
			try
			{
				sqlConn = SQLCommon.ROpenDataBese();

				var verCur = _CurrentDbVersionGet(sqlConn);
				// _DbVersions is sorted ascending, so Last is the newest patch; with no patch
				// directories, Last throws.
				var verLast = _DbVersions.Last().Version;
				if (string.Compare(verCur, verLast, StringComparison.Ordinal) < 0)
				{
					return false;
				}
			}
			finally
			{
				// Runs even when reading the version throws, so the read-only connection is always
				// released.
				SQLCommon.CloseDataBese(ref sqlConn);
			}

			return true;
		}

		/// <summary>
		/// Returns the version built by DbVersionsUtil.FullVersionGet from the series and version
		/// codes. It returns "" when the M_VERSION table does not exist and throws
		/// KeyNotFoundException when the table exists but has no row.
		/// </summary>
		private static string _CurrentDbVersionGet(SQLiteConnection sqlConn)
		{
			using (var sqlCmd = sqlConn.CreateCommand())
			{
				// Checking sqlite_master first lets a database without M_VERSION return "" instead
				// of failing inside the entity fetch.
				sqlCmd.CommandText = "SELECT * FROM sqlite_master WHERE type = 'table' AND name='M_VERSION'";
				using (var sqlReader = sqlCmd.ExecuteReader())
				{
					if (!sqlReader.Read())
					{
						return "";
					}
				}
			}

			// Only the first row is used if the table holds several.
			var entity = NorveviaDbEntityLight.SelectFetchToNewInstances<M_VERSION>(sqlConn).FirstOrDefault();
			if (entity == null)
			{
				throw new KeyNotFoundException("M_VERSION");
			}

			return DbVersionsUtil.FullVersionGet(entity.SERIES_CD, entity.VERSION_CD);
		}

		private static IEnumerable<NorveviaDbPatch> _DbVersions
		{
			get
			{
				// Each directory becomes a patch through CreateFromDirectory with ";" as its
				// second argument. Ordering by version text puts older patches first, which both
				// Last and the patch-application loop rely on.
				var toListreturn = Directory.GetDirectories(Path.Combine(SSCommon.g_ApplicationPath + "\\Config", VERSIONS_DIR)).Select(x => NorveviaDbPatch.CreateFromDirectory(x, ";")).OrderBy(x => x.Version);
				return toListreturn;
			}
		}

		/// <summary>
		/// The new database is built next to the live one, then swapped in by renames: live file to
		/// .tmp, new file to the live name, then .tmp deleted.
		/// </summary>
		public void UpdateLatestAndReplace()
		{
			SQLiteConnection sqlConnSrc = null;
			try
			{
				sqlConnSrc = SQLCommon.OpenDataBese(true);
				var dbFilePath = sqlConnSrc.FileName;
				var newDbPath = dbFilePath + _DB_NEW_FILE_NAME_EXTENSION;

				// Throws if building fails; the new file is already removed by _UpdateLatest in
				// that case, and the finally below closes the source.
				UpdateLatest(sqlConnSrc, newDbPath);
				// Closed before File.Move so the live file is not held open while it is renamed;
				// the finally call repeats this for the path where UpdateLatest throws.
				SQLCommon.CloseDataBese(ref sqlConnSrc);
				var updateSrcFilePath = dbFilePath + _DB_TMP_FILE_NAME_EXTENSION;
				try
				{
					// リネーム
					File.Move(dbFilePath, updateSrcFilePath);
					File.Move(newDbPath, dbFilePath);
					File.Delete(updateSrcFilePath);
				}
				catch (Exception exc)
				{
					// If .tmp exists, the original was already moved aside: whatever now sits at
					// the live path is deleted and the original is moved back. Any leftover new
					// file is then removed and the exception rethrown.
					AppCommon.Logger.Error(exc);
					// もしマイグレーション途中で故障すると、不整合が発生するので
					if (File.Exists(updateSrcFilePath))
					{
						if (File.Exists(dbFilePath))
						{
							File.Delete(dbFilePath);
						}

						File.Move(updateSrcFilePath, dbFilePath);
					}

					if (File.Exists(newDbPath))
					{
						File.Delete(newDbPath);
					}

					throw;
				}
			}
			finally
			{
				SQLCommon.CloseDataBese(ref sqlConnSrc);
			}
		}

		/// <summary>
		/// Collects garbage and waits for finalizers afterwards so that SQLite objects still
		/// awaiting finalization let go of their files before the caller renames them.
		/// </summary>
		public void UpdateLatest(SQLiteConnection sqlConnSrc, string newDbPath)
		{
			AppCommon.Logger.Debug("Source:[" + sqlConnSrc.FileName + "], Destination:[" + newDbPath + "]");
			var updateVersionList = GetUpdateVersionList(sqlConnSrc);
			_UpdateLatest(sqlConnSrc, newDbPath, updateVersionList);
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

		/// <summary>
		/// Returns every patch whose version sorts after the source's. A source starting "04.00"
		/// also gets all "03.60" patches first, e.g. "04.00-00.05" gets the 03.60 patches plus
		/// every patch above "04.00-00.05", and ascending order is kept. A source at the newest
		/// version gets an empty list.
		/// </summary>
		public List<NorveviaDbPatch> GetUpdateVersionList(SQLiteConnection sqlConnSrc)
		{
			// Materialized once so the directory scan is not repeated by the two Where passes.
			var dbVersionList = _DbVersions.ToArray();
			var sourceVersion = _CurrentDbVersionGet(sqlConnSrc);
			var result = new List<NorveviaDbPatch>();
			if (sourceVersion.StartsWith("04.00"))
			{
				result.AddRange(dbVersionList.Where(x => x.Version.StartsWith("03.60")));
			}

			// E.g. source "05.00-00.45" with patches up to "05.00-00.48" yields 00.46, 00.47 and
			// 00.48, in that order.
			result.AddRange(dbVersionList.Where(x => sourceVersion.CompareTo(x.Version) < 0));

			return result;
		}

		/// <summary>
		/// Needs at least one patch: with an empty list, Last throws after the file is created, and
		/// the catch deletes that file.
		/// </summary>
		public void _UpdateLatest(SQLiteConnection sqlConnSrc, string newDbPath, IReadOnlyList<NorveviaDbPatch> patchList)
		{
			SQLiteConnection sqlConnDst = null;
			AppCommon.Logger.Debug("Update versions:[" + string.Join(",", patchList.Select(x => x.Version)) + "]");
			try
			{
				sqlConnDst = SQLCommon.Create(newDbPath, true);
				// Only the final patch's schema is used, so the destination is created in the
				// target layout at once, and earlier patches add only their update SQL.
				_CreateDbTables(sqlConnSrc, sqlConnDst, patchList.Last().SchemaSqlList);
				// Data is copied before the patches run so that their update SQL and special steps
				// work on the copied rows.
				_DbCopy(sqlConnSrc, sqlConnDst);
				// One transaction covers all patches: if any patch throws, the transaction is
				// disposed without Commit, so no patch changes are kept and the catch deletes the
				// file.
				using (var tr = sqlConnDst.BeginTransaction())
				{
					foreach (var dbPatch in patchList)
					{
						AppCommon.Logger.Debug("Update to:" + dbPatch.Version);
						sqlConnDst.ExecuteNonQueryMulti(dbPatch.UpdateSqlList);
						_UpdaterSpecialProcess(sqlConnDst, dbPatch);
					}
					tr.Commit();
				}

				// Run after the commit, because SQLite does not allow VACUUM inside a transaction.
				sqlConnDst.ExecuteNonQuery("VACUUM");
				ProgressHandler?.Invoke(EUpdateStatus.Done);
				return;
			}
			catch
			{
				// The connection must be closed before its file can be deleted.
				SQLCommon.CloseDataBese(ref sqlConnDst);
				if (File.Exists(newDbPath))
				{
					File.Delete(newDbPath);
				}
				throw;
			}
			finally
			{
				SQLCommon.CloseDataBese(ref sqlConnDst);
			}
		}

		/// <summary>
		/// Runs the schema scripts, then creates one per-terminal table for each name returned by
		/// SQLCommon.TermTablesGet on the source, so those tables exist before _DbCopy checks for
		/// them.
		/// </summary>
		private static void _CreateDbTables(SQLiteConnection sqlConnSrc, SQLiteConnection sqlConnDst, IEnumerable<string> ixgDbSqls)
		{
			sqlConnDst.ExecuteNonQueryMulti(ixgDbSqls);

			foreach (var termTableName in SQLCommon.TermTablesGet(sqlConnSrc))
			{
				SQLCommon.TermTableCreate(sqlConnDst, termTableName);
			}
		}

		/// <summary>
		/// Copies, in name order, each source table that is not internal and also exists in the
		/// destination, each in its own transaction. Source tables missing from the new schema are
		/// skipped, and columns renamed in the new schema are mapped through the convert table.
		/// </summary>
		private static void _DbCopy(SQLiteConnection sqlConnSrc, SQLiteConnection sqlConnDst)
		{
			using (var sqlCmd = sqlConnSrc.CreateCommand())
			{
				sqlCmd.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY 1";
				using (var sqlReader = sqlCmd.ExecuteReader())
				{
					var dbcopy = new NorveviaDbCopy();
					// Each entry maps an old column to its new name in the same table, e.g.
					// T_WEEKLY_TRANSFER.DAY is copied into DAY_KBN.
					var convertTable = new List<NorveviaDbCopy.FieldNameConvertInfo>
					{
						new NorveviaDbCopy.FieldNameConvertInfo("T_WEEKLY_TRANSFER", "DAY",
						"T_WEEKLY_TRANSFER", "DAY_KBN"),
						new NorveviaDbCopy.FieldNameConvertInfo("T_WEEKLY_TRANSFER", "RANGE",
						"T_WEEKLY_TRANSFER", "RANGE_KBN"),
						new NorveviaDbCopy.FieldNameConvertInfo("T_INDIVIDUAL_TRANSFER", "DATE",
						"T_INDIVIDUAL_TRANSFER", "DATE_TEXT"),
						new NorveviaDbCopy.FieldNameConvertInfo("T_INDIVIDUAL_TRANSFER", "RANGE",
						"T_INDIVIDUAL_TRANSFER", "RANGE_KBN")
					};
					dbcopy.FieldNameConvertTable.AddRange(convertTable);
					while (sqlReader.Read())
					{
						string tableName = sqlReader.GetString(0);
						if (tableName.StartsWith(_SQLITE_MASTER_PREFIX))
						{
							continue;
						}

						try
						{
							using (var sqlCmdProbe = sqlConnDst.CreateCommand())
							{
								// WHERE 1=0 returns no rows, so this query fails only when the
								// table is missing from the destination; that failure is the
								// presence test.
								sqlCmdProbe.CommandText = "SELECT 1 FROM " + tableName + " WHERE 1=0";
								using (var sqlReaderProbe = sqlCmdProbe.ExecuteReader())
								{
								}
							}
						}
						catch
						{
							// A missing destination table is logged and skipped rather than
							// treated as an error.
							AppCommon.Logger.Debug(tableName + " ... " + "SKIP.");
							continue;
						}

						try
						{
							using (var tr = sqlConnDst.BeginTransaction())
							{
								dbcopy.CopyTable(sqlConnSrc, tableName, sqlConnDst, tableName, null, true);
								tr.Commit();
							}
						}
						catch (Exception exc)
						{
							// Any copy failure is logged and rethrown, which aborts the whole
							// migration and removes the new file.
							AppCommon.Logger.Debug(exc, exc.Message);
							throw;
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs data fixes tied to a patch version right after that patch's SQL, inside the same
		/// transaction; versions without a case do nothing. Errors are logged and rethrown so the
		/// outer transaction is never committed.
		/// </summary>
		private void _UpdaterSpecialProcess(SQLiteConnection sqlConnDst, NorveviaDbPatch patch)
		{
			try
			{
				switch (patch.Version)
				{
					// IPアドレス設定の復旧のために4.XXへのUpdate時に呼ばれるパッチ
					case "03.00-00.02":
					// Both versions run the same IP address setting fix.
					case "05.00-00.40":
						_DeleteIpAddressSetting(sqlConnDst);
						break;

					case "03.60-00.02":
						_Update_TOU_NM_OTHER_LANGUAGES(sqlConnDst);
						break;
					case "05.00-00.01":
						DeleteSpeedDialBtnOptionrelayTermCntOver(sqlConnDst);
						Update_CA_AUTO_ANSWER(sqlConnDst);
						break;
					case "05.00-00.13":
						_InsertDefaultDataSpeedDialBtn(sqlConnDst);
						break;
					case "05.00-00.20":
						_CreateDefaultDataCardUnlockSched(sqlConnDst);
						break;
					case "05.00-00.24":
						_Update_CA_CALL_RESPEN_FUNC(sqlConnDst);
						break;
					case "05.00-00.29":
						_UpdatePostalCodeToSingleLine(sqlConnDst);
						break;

					// 0045, 0047 and 0048 all go through UpdateToProtectDPAPI, which switches on
					// the version again to choose the tables.
					case DB_VERSION_0500_0045:
						UpdateToProtectDPAPI(sqlConnDst, patch.Version);
						break;

					case "05.00-00.46":
						DeleteLcaFloor(sqlConnDst);
						break;

					case DB_VERSION_0500_0047:
					case DB_VERSION_0500_0048:
						UpdateToProtectDPAPI(sqlConnDst, patch.Version);
						break;
				}
			}
			catch (Exception exception)
			{
				AppCommon.Logger.Error(exception);
				throw;
			}
		}

		private void _DeleteIpAddressSetting(SQLiteConnection sqlConnDst)
		{
			// Passes every per-terminal table name; CancellationToken.None means this step cannot
			// be cancelled.
			var termNoLists = TermNoList.SelectFetchAll(sqlConnDst);
			NewixDb.IpAddressSettingFix(sqlConnDst, termNoLists.Select(x => x.TABLENAME), CancellationToken.None);
		}

		private void _Update_TOU_NM_OTHER_LANGUAGES(SQLiteConnection sqlConnDst)
		{
			// Sets each building's other-language name to a resource text followed by its number
			// without leading zeros, e.g. TOU_NO_CD "007" gives the text plus "7".
			var oldTouList = NorveviaDbEntityLight.SelectFetchToNewInstances<V0360_0002.M_TOU>(sqlConnDst);
			var newTouList = new List<V0360_0002.M_TOU>();
			foreach (var tou in oldTouList)
			{
				tou.TOU_NM_OTHER_LANGUAGES = SSConstLanguage.LanguageData.Get("BK_DEFAULT_BUILDING_OTHER_LANGUAGES_TEXT") + tou.TOU_NO_CD.TrimStart('0');
				newTouList.Add(tou);
			}

			// Skips the update when there are no buildings.
			if (newTouList.Any())
			{
				NorveviaDbEntityLight.OldNewUpdate(sqlConnDst, oldTouList, newTouList);
			}
		}

		/// <summary>
		/// For each terminal that can page, reads the VER4 speed-dial keys 1 to 8 from its
		/// per-terminal table. Each key whose Mode is "4" gets a T_SPEEDDIAL_BTN row whose button
		/// number is parsed from the key name, e.g. "DS_SPEEDDIAL_BTN_3_VER4" gives 3.
		/// </summary>
		private void _InsertDefaultDataSpeedDialBtn(SQLiteConnection sqlConnDst)
		{
			var m_TERMList = NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0013.M_TERM>(sqlConnDst);
			var termNoLists = TermNoList.SelectFetchAll(sqlConnDst);

			foreach (var term in m_TERMList.Where(x => Device.CanPagingType((IxgConsts.EDeviceKbn)x.TERM_KBN)))
			{
				// First throws if the terminal has no entry in the terminal-number list, which
				// aborts the migration.
				var noList = termNoLists.First(x => x.TERMNO == term.TERM_NO_CD);
				var termTables = NewixTermTable.SelectFetchByKeyName(sqlConnDst, noList.TABLENAME, new[]
				{
					"DS_SPEEDDIAL_BTN_1_VER4", "DS_SPEEDDIAL_BTN_2_VER4", "DS_SPEEDDIAL_BTN_3_VER4", "DS_SPEEDDIAL_BTN_4_VER4",
					"DS_SPEEDDIAL_BTN_5_VER4", "DS_SPEEDDIAL_BTN_6_VER4", "DS_SPEEDDIAL_BTN_7_VER4", "DS_SPEEDDIAL_BTN_8_VER4"
				});

				foreach (var termTable in termTables)
				{
					var speedDialBtnNoVer4 = SettingFile.SettingValueToData<SettingFile.DS_SPEEDDIAL_BTN_nn_VERx>(termTable.VALUE);
					if (speedDialBtnNoVer4.Mode == "4")
					{
						var speedDialBtnNo = int.Parse(SettingKeys.RegEx_DS_SPEEDDIAL_BTN_nn_VER4.Match(termTable.KEYNAME).Groups[SettingKeys.MATCH_SPEEDDIAL_BTN_NO].Value);
						NorveviaDbEntityLight.Insert(new V0500_0013.T_SPEEDDIAL_BTN
						{
							TERM_ID = term.TERM_ID,
							SPEEDDIAL_BTN_NO = speedDialBtnNo,
						}, sqlConnDst, true);
					}
				}
			}
		}

		/// <summary>
		/// システム管理→端末個別設定からの更新処理をして、M_TERM.CA_AUTO_ANSWERの値をnewix.Setting系グループのテーブルに反映します。
		/// </summary>
		/// <param name="sqlConnDst">Sql接続オブジェクト</param>
		private void Update_CA_AUTO_ANSWER(SQLiteConnection sqlConnDst)
		{
			// newix.Homeグループ→自動応答台中継機のみ応答を選択した端末すべてのデータを抽出
			var searchCondition = $"{"TERM_KBN"}={14}";
			// The condition string evaluates to "TERM_KBN=14"; only those terminals' TERM_NO_CD
			// values are kept.
			var m_TERMList = NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0001.M_TERM>(sqlConnDst, searchCondition)
				.Select(x => x.TERM_NO_CD)
				.ToList();

			// 端末キー、端末番号キー、テーブル名のKeyValue配列から抽出したデータが含まれていたらテーブルからCA_AUTO_ANSWER（自動応答）を削除してから、1をinsert
			var termNoLists = TermNoList.SelectFetchAll(sqlConnDst);
			foreach (var termNoList in termNoLists)
			{
				// 端末キーに該当の端末番号が含まれていた場合
				if (m_TERMList.Contains(termNoList.TERMNO))
				{
					// Deleting before inserting replaces the key instead of adding a second
					// CA_AUTO_ANSWER row; the new value is "1".
					NewixTermTable.DeleteByKeyName(sqlConnDst, termNoList.TABLENAME, "CA_AUTO_ANSWER");
					using (var sqlCmd = NewixTermTable.InsertPrepare(sqlConnDst, termNoList.TABLENAME))
						NewixTermTable.InsertExecute(sqlCmd, "CA_AUTO_ANSWER", "1");
				}
			}
		}

		/// <summary>
		/// For each terminal type that supports card unlock schedules, builds 64 schedules numbered
		/// 1 to 64, each named with the default resource text plus its number; e.g. two such
		/// terminals give 128 rows. With an empty old list, every entry goes to OldNewUpdate as a
		/// new row.
		/// </summary>
		private void _CreateDefaultDataCardUnlockSched(SQLiteConnection sqlConnDst)
		{
			var oList = new List<V0500_0020.T_UNLOCK_CARD>();
			var nList = new List<V0500_0020.T_UNLOCK_CARD>();
			var m_TERMList = NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0020.M_TERM>(sqlConnDst).Where(x => Device.CanSgSchedUnlockCard((IxgConsts.EDeviceKbn)x.TERM_KBN));
			foreach (var term in m_TERMList)
			{
				for (var i = 1; i <= 64; i++)
				{
					nList.Add(new V0500_0020.T_UNLOCK_CARD
					{
						TERM_ID = term.TERM_ID,
						UNLOCK_CARD_SCHED_NO = i,
						UNLOCK_CARD_SCHED_NM = SSConstLanguage.LanguageData.Get("DEFAULT_CARD_SCHEDULE_NAME") + i
					});
				}
			}

			if (nList.Any())
			{
				// 直接Insertしてたが、追加項目が有る為Update処理でInsert
				NorveviaDbEntityLight.OldNewUpdate(sqlConnDst, oList, nList);
			}
		}


		/// <summary>
		/// システム管理→端末個別設定からの更新処理をして、M_TERM.CA_CALL_RESPEN_FUNCの値をnewix.Setting系グループのテーブルに反映します。
		/// </summary>
		/// <param name="sqlConnDst">Sql接続オブジェクト</param>
		private void _Update_CA_CALL_RESPEN_FUNC(SQLiteConnection sqlConnDst)
		{
			// DM7の端末データを取得
			var m_TERMList = NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0024.M_TERM>(sqlConnDst);
			// Deferred query; it is enumerated again by each Any in the filter below.
			var DM7List = m_TERMList.Where(x => x.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgDm7);

			// 端末キー、端末番号キー、テーブル名のKeyValue配列から抽出したデータが含まれていたらテーブルからCA_CALL_RESPEN_FUNC（呼出復帰機能）を削除してから、2（親機確認キー接続のみ）を更新
			var termNoLists = TermNoList.SelectFetchAll(sqlConnDst).Where(x => DM7List.Any(y => y.TERM_NO_CD == x.TERMNO));
			foreach (var termNoList in termNoLists)
			{
				// The same delete-then-insert replacement, writing CA_CALL_RESPEN_FUNC as "2".
				NewixTermTable.DeleteByKeyName(sqlConnDst, termNoList.TABLENAME, "CA_CALL_RESPEN_FUNC");
				using (var sqlCmd = NewixTermTable.InsertPrepare(sqlConnDst, termNoList.TABLENAME))
					NewixTermTable.InsertExecute(sqlCmd, "CA_CALL_RESPEN_FUNC", "2");
			}
		}

		/// <summary>
		/// Finds where the postal code sits in the address layout for the site's country and
		/// normalizes that address column with PostalCodeFix. E.g. a layout whose third field is
		/// the postal code selects THING_ADDRESS_3_TEXT. The M_THING row is saved even when the
		/// layout has no postal code field.
		/// </summary>
		private static void _UpdatePostalCodeToSingleLine(SQLiteConnection sqlConnDst)
		{
			var countryAddressFieldInfos = CountryAddressFieldFile
				.LoadFromJsonFile(SSCommon.g_ApplicationPath)
				.Where(x => !string.IsNullOrEmpty(x.CountryCode))
				.ToDictionary(k => k.CountryCode, v => v);

			// First throws when M_THING has no row.
			var thingEntity = NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0029.M_THING>(sqlConnDst).First();

			// A null or unknown country code falls back to the "999" layout, and the indexer below
			// throws if that entry is missing too.
			var countryCode = countryAddressFieldInfos.ContainsKey(thingEntity.THING_COUNTRY_CD ?? string.Empty)
				? thingEntity.THING_COUNTRY_CD ?? string.Empty
				: "999";

			var addressFieldInfo = countryAddressFieldInfos[countryCode];

			var postalCodeField = addressFieldInfo.AddressFields
				.FirstOrDefault(x => x.Field == ECountryAddressField.PostalCode);
			if (postalCodeField != null)
			{
				// The field's position in the layout, from 0 to 5, selects one of the six address
				// columns.
				var postalCodeFieldIndex = addressFieldInfo.AddressFields.ToList().IndexOf(postalCodeField);
				PropertyInfo postalCodeFieldProperty;
				switch (postalCodeFieldIndex)
				{
					case 0:
						postalCodeFieldProperty = typeof(V0500_0029.M_THING).GetProperty("THING_ADDRESS_TEXT");
						break;
					case 1:
						postalCodeFieldProperty = typeof(V0500_0029.M_THING).GetProperty("THING_ADDRESS_2_TEXT");
						break;
					case 2:
						postalCodeFieldProperty = typeof(V0500_0029.M_THING).GetProperty("THING_ADDRESS_3_TEXT");
						break;
					case 3:
						postalCodeFieldProperty = typeof(V0500_0029.M_THING).GetProperty("THING_ADDRESS_4_TEXT");
						break;
					case 4:
						postalCodeFieldProperty = typeof(V0500_0029.M_THING).GetProperty("THING_ADDRESS_5_TEXT");
						break;
					case 5:
						postalCodeFieldProperty = typeof(V0500_0029.M_THING).GetProperty("THING_ADDRESS_6_TEXT");
						break;
					default:
						// A postal code after the sixth field throws, which rolls back the
						// migration.
						throw new ArgumentOutOfRangeException($"Address field iondex[{postalCodeFieldIndex}]");
				}

				if (postalCodeFieldProperty == null)
				{
					throw new ArgumentOutOfRangeException("Property not found[" + postalCodeField.Field + "]");
				}

				// A null column value becomes "" before it is fixed.
				var postalCode = postalCodeFieldProperty.GetValue(thingEntity)?.ToString() ?? string.Empty;
				postalCodeFieldProperty.SetValue(thingEntity, ThingInputSupport.PostalCodeFix(postalCode));
			}

			NorveviaDbEntityLight.Update(thingEntity, sqlConnDst);
		}

		/// <summary>
		/// Dispatches encryption by patch version; 0045 also encrypts the network camera list
		/// through SystemConfigInputDialog. Any other version does nothing.
		/// </summary>
		public static void UpdateToProtectDPAPI(SQLiteConnection sqlConnDst, string patchVersion)
		{
			switch (patchVersion)
			{
				case DB_VERSION_0500_0045:
					UpdateToProtectDPAPI_Ver0500_0045(sqlConnDst);
					SystemConfigInputDialog.EncryptNetworkCameraList();
					break;
				case DB_VERSION_0500_0047:
					UpdateToProtectDPAPI_Ver0500_0047(sqlConnDst);
					break;
				case DB_VERSION_0500_0048:
					UpdateToProtectDPAPI_Ver0500_0048(sqlConnDst);
					break;
			}
		}

		/// <summary>
		///  平文→暗号文データにコンバート
		/// </summary>
		/// <remarks>
		/// 下記7項目
		/// 　①システムパスワード
		/// 　②SGパスコード（4桁）
		/// 　③SGパスコード（26ビット）
		/// 　④リモート端末対応（GW-A）のAPNパスワード
		/// 　⑤リモート端末対応（GW-A）のPINコード
		/// 　⑥DM5/7に登録されている利用者の携帯電話番号
		/// 　⑦DM5/7に登録されている利用者のタグ付きテレホンキーコール無し機能の携帯電話番号
		/// </remarks>
		private static void UpdateToProtectDPAPI_Ver0500_0045(SQLiteConnection sqlConnDst)
		{
			// ①システムパスワード
			// M_THING（SYSTEM_PASSWORD）
			var mThingData = NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0045.M_THING>(sqlConnDst).First();
			// Encrypts before blanking; blanking first would encrypt an empty value and lose the
			// password.
			mThingData.SYSTEM_PASSWORD_CIPHER_TEXT = DPAPIUtil.Encrypt(mThingData.SYSTEM_PASSWORD);
			mThingData.SYSTEM_PASSWORD = string.Empty;
			NorveviaDbEntityLight.Update(mThingData, sqlConnDst);

			foreach (var sgData in NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0045.M_SG>(sqlConnDst))
			{
				// ②SGパスコード（4桁）
				sgData.PIN_4_8BIT_CD_CIPHER_TEXT = DPAPIUtil.Encrypt(sgData.PIN_4_8BIT_CD);
				sgData.PIN_4_8BIT_CD = string.Empty;

				// ③SGパスコード（26ビット）
				sgData.PIN_26BIT_WIEGAND_CD_CIPHER_TEXT = DPAPIUtil.Encrypt(sgData.PIN_26BIT_WIEGAND_CD);
				// The Wiegand code column is numeric, so it is cleared to 0 rather than to an
				// empty string.
				sgData.PIN_26BIT_WIEGAND_CD = 0;

				NorveviaDbEntityLight.Update(sgData, sqlConnDst);
			}

			foreach (var mGwaSim in NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0045.M_GWA_SIM>(sqlConnDst))
			{
				// ④リモート端末対応（GW-A）のAPNパスワード
				mGwaSim.APN_PASSWORD_CIPHER_TEXT = DPAPIUtil.Encrypt(mGwaSim.APN_PASSWORD);
				mGwaSim.APN_PASSWORD = string.Empty;

				// ⑤リモート端末対応（GW-A）のPINコード
				mGwaSim.PIN_CD_CIPHER_TEXT = DPAPIUtil.Encrypt(mGwaSim.PIN_CD);
				mGwaSim.PIN_CD = string.Empty;

				NorveviaDbEntityLight.Update(mGwaSim, sqlConnDst);
			}

			foreach (var tPhoneNumberData in NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0045.T_PHONE_NUMBER>(sqlConnDst))
			{
				// ⑥DM5/7に登録されている利用者の携帯電話番号
				tPhoneNumberData.PHONE_NUMBER_CIPHER_TEXT = DPAPIUtil.Encrypt(tPhoneNumberData.PHONE_NUMBER_TEXT);
				tPhoneNumberData.PHONE_NUMBER_TEXT = string.Empty;

				// ⑦DM5/7に登録されている利用者のタグ付きテレホンキーで呼出無し機能の携帯電話番号
				tPhoneNumberData.TERM_PHONE_NUMBER_CIPHER_TEXT = DPAPIUtil.Encrypt(tPhoneNumberData.TERM_PHONE_NUMBER_TEXT);
				tPhoneNumberData.TERM_PHONE_NUMBER_TEXT = string.Empty;

				NorveviaDbEntityLight.Update(tPhoneNumberData, sqlConnDst);
			}
			// The backup table is handled like T_PHONE_NUMBER, but only its PHONE_NUMBER_TEXT is
			// encrypted.
			foreach (var tPhoneNumberDataBackup in NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0045.T_PHONE_NUMBER_BACKUP>(sqlConnDst))
			{
				// ⑥DM5/7に登録されている利用者の携帯電話番号
				tPhoneNumberDataBackup.PHONE_NUMBER_CIPHER_TEXT = DPAPIUtil.Encrypt(tPhoneNumberDataBackup.PHONE_NUMBER_TEXT);
				tPhoneNumberDataBackup.PHONE_NUMBER_TEXT = string.Empty;
				NorveviaDbEntityLight.Update(tPhoneNumberDataBackup, sqlConnDst);
			}
		}

		/// <summary>
		/// Deletes T_LCA_FLOOR rows whose room belongs to a different building than the floor's
		/// LCA, e.g. an LCA in building 1 pointing to a room in building 2. Rows whose ROOM_ID
		/// matches no room are kept, and First throws if an LCA_ID has no M_LCA row.
		/// </summary>
		private static void DeleteLcaFloor(SQLiteConnection sqlConnDst)
		{
			var tLcaFloorList = NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0046.T_LCA_FLOOR>(sqlConnDst);
			var mRoomList = NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0046.M_ROOM>(sqlConnDst);
			var mLcaList = NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0046.M_LCA>(sqlConnDst);
			foreach (var lcaFloor in tLcaFloorList)
			{
				var lcaTouId = mLcaList.First(x => x.LCA_ID == lcaFloor.LCA_ID).TOU_ID;
				if (mRoomList.Any(x =>
					x.ROOM_ID == lcaFloor.ROOM_ID && x.TOU_ID != lcaTouId))
				{
					NorveviaDbEntityLight.Delete(lcaFloor, sqlConnDst);
				}
			}
		}

		private static void UpdateToProtectDPAPI_Ver0500_0047(SQLiteConnection sqlConnDst)
		{
			// M_SG
			foreach (var mSgData in NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0047.M_SG>(sqlConnDst))
			{
				mSgData.UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT = DPAPIUtil.Encrypt(mSgData.UNLOCK_CARD_FACILITY_CD);
				mSgData.UNLOCK_CARD_FACILITY_CD = string.Empty;
				NorveviaDbEntityLight.Update(mSgData, sqlConnDst);
			}

			// M_CARD_FORMAT_BASE
			foreach (var mCardFormatBase in NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0047.M_CARD_FORMAT_BASE>(sqlConnDst))
			{
				mCardFormatBase.BASE_UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT = DPAPIUtil.Encrypt(mCardFormatBase.BASE_UNLOCK_CARD_FACILITY_CD);
				mCardFormatBase.BASE_UNLOCK_CARD_FACILITY_CD = string.Empty;
				NorveviaDbEntityLight.Update(mCardFormatBase, sqlConnDst);
			}

			// M_CARD_BASE
			foreach (var mCardBase in NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0047.M_CARD_BASE>(sqlConnDst))
			{
				// The object returned by Clone is what the helper changes (it can replace it
				// through ref) and what is saved.
				var tmpCardBase = NorveviaDbEntityLight.Clone(mCardBase);
				UpdateToProtectDPAPI_IxgDbCardNo(ref tmpCardBase, "CARD_BASE_NO");
				NorveviaDbEntityLight.Update(tmpCardBase, sqlConnDst);
			}

			// T_CARD
			foreach (var tCard in NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0047.T_CARD>(sqlConnDst))
			{
				var tmpCardBase = NorveviaDbEntityLight.Clone(tCard);
				UpdateToProtectDPAPI_IxgDbCardNo(ref tmpCardBase, "CARD_NO");
				NorveviaDbEntityLight.Update(tmpCardBase, sqlConnDst);
			}

			// T_UNLOCK_TENKEY
			foreach (var tUnlockTenkey in NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0047.T_UNLOCK_TENKEY>(sqlConnDst))
			{
				tUnlockTenkey.ELOCK_KEY_CIPHER_TEXT = DPAPIUtil.Encrypt(tUnlockTenkey.ELOCK_KEY_TEXT);
				tUnlockTenkey.ELOCK_KEY_TEXT = string.Empty;
				NorveviaDbEntityLight.Update(tUnlockTenkey, sqlConnDst);
			}
		}

		/// <summary>
		/// Walks ten numbered properties, e.g. "CARD_NO" gives CARD_NO1 to CARD_NO10. Each value
		/// goes to SetCipherCardNo with its sub-number, then the plain property is blanked. All ten
		/// properties must exist with non-null values, or GetProperty or ToString throws.
		/// </summary>
		private static void UpdateToProtectDPAPI_IxgDbCardNo<T>(ref T cardInfo, string cardNoKeyName)
		{
			for (var tmpSubNo = 1; tmpSubNo <= 10; tmpSubNo++)
			{
				var cardBaseIno = typeof(T).GetProperty(cardNoKeyName + tmpSubNo).GetValue(cardInfo).ToString();
				UnlockCardCommon.SetCipherCardNo(ref cardInfo, cardNoKeyName, tmpSubNo, cardBaseIno);
				typeof(T).GetProperty(cardNoKeyName + tmpSubNo).SetValue(cardInfo, string.Empty);
			}
		}

		private static void UpdateToProtectDPAPI_Ver0500_0048(SQLiteConnection sqlConnDst)
		{
			// Only the first row is converted; if the table is empty, a new instance is built and
			// passed to Update.
			var tPhoneUnlockKey = NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0048.T_PHONE_UNLOCK_KEY>(sqlConnDst).FirstOrDefault() ?? new V0500_0048.T_PHONE_UNLOCK_KEY();
			tPhoneUnlockKey.CONTACT_OUTPUT1_CIPHER_TEXT = DPAPIUtil.Encrypt(tPhoneUnlockKey.CONTACT_OUTPUT1_TEXT);
			tPhoneUnlockKey.CONTACT_OUTPUT1_TEXT = string.Empty;
			tPhoneUnlockKey.CONTACT_OUTPUT2_CIPHER_TEXT = DPAPIUtil.Encrypt(tPhoneUnlockKey.CONTACT_OUTPUT2_TEXT);
			tPhoneUnlockKey.CONTACT_OUTPUT2_TEXT = string.Empty;
			NorveviaDbEntityLight.Update(tPhoneUnlockKey, sqlConnDst);
		}

		/// <summary>
		/// For terminals with a VER3 or VER4 speed-dial layout, checks
		/// DS_SPEEDDIAL_BTN_n_DEVICE_LIST (n from 1 to 50). A list with more than 500 non-empty
		/// rows is replaced by one empty row, and if that button's mode is "10", the mode is reset
		/// to "0" with its options cleared.
		/// </summary>
		private void DeleteSpeedDialBtnOptionrelayTermCntOver(SQLiteConnection sqlConnDst)
		{
			var termNoLists = TermNoList.SelectFetchAll(sqlConnDst);
			var mTERMList = NorveviaDbEntityLight.SelectFetchToNewInstances<V0500_0001.M_TERM>(sqlConnDst);
			var speedDialDeviceKeyNames = Enumerable.Range(1, 50).Select(x => $"DS_SPEEDDIAL_BTN_{x}_DEVICE_LIST").ToArray();
			foreach (var term in mTERMList)
			{
				string speedDialBtnKey;
				// The VER3 layout is checked first, so a type that passes both checks uses VER3
				// keys.
				if (Device.CanSpeedDialSettingNewIx(Device.EnumToTypeName((IxgConsts.EDeviceKbn)term.TERM_KBN)))
				{
					speedDialBtnKey = "DS_SPEEDDIAL_BTN_1_VER3";
				}
				else if (Device.CanSpeedDialSettingIxg(Device.EnumToTypeName((IxgConsts.EDeviceKbn)term.TERM_KBN)))
				{
					speedDialBtnKey = "DS_SPEEDDIAL_BTN_1_VER4";
				}
				else
				{
					continue;
				}

				// First throws if the terminal has no table entry.
				var noList = termNoLists.First(x => x.TERMNO == term.TERM_NO_CD);

				var termTables = NewixTermTable.SelectFetchByKeyName(sqlConnDst, noList.TABLENAME, SQLConst.ListKey_SPEEDDIAL_BTN_1_MODE);

				var newTermTables = new List<NewixTermTable>();
				var deleteTermTableKeyName = new List<string>();
				foreach (var g in termTables.Where(x => speedDialDeviceKeyNames.Contains(x.KEYNAME)).GroupBy(x => x.KEYNAME))
				{
					if (g.Count(x => !string.IsNullOrEmpty(x.VALUE)) > 500)
					{
						newTermTables.Add(new NewixTermTable { KEYNAME = g.Key, VALUE = string.Empty });
						deleteTermTableKeyName.Add(g.Key);
						var speedDialBtnNo = SettingKeys.RegEx_DS_SPEEDDIAL_BTN_nn_DEVICE_LIST.Match(g.Key).Groups[SettingKeys.MATCH_SPEEDDIAL_BTN_NO].Value;
						// Swaps the "1" in the button-1 key for this button's number, e.g.
						// "DS_SPEEDDIAL_BTN_1_VER4" with "12" gives "DS_SPEEDDIAL_BTN_12_VER4";
						// each key template contains only that one "1".
						var updateKeyName = speedDialBtnKey.Replace("1", speedDialBtnNo);
						// Throws if the button's mode key was not among the fetched rows.
						var termTable = termTables.First(x => updateKeyName == x.KEYNAME);
						var keyData = SettingFile.SettingValueToData<SettingFile.DS_SPEEDDIAL_BTN_nn_VERx>(termTable.VALUE);
						if (keyData.Mode == "10")
						{
							keyData.Mode = "0";
							keyData.OptTime = string.Empty;
							keyData.OptSecure = string.Empty;
							keyData.OptKey = string.Empty;
							newTermTables.Add(new NewixTermTable { KEYNAME = termTable.KEYNAME, VALUE = keyData.ToSettingNewixDbValue() });
							deleteTermTableKeyName.Add(termTable.KEYNAME);
						}
					}
				}
				// Deletes the listed keys and writes the new rows in one call; it runs for every
				// matching terminal, even when both lists are empty.
				NewixDb.BulkUpdate(sqlConnDst, noList.TABLENAME, deleteTermTableKeyName.ToArray(), newTermTables);
			}
		}
	}
}
