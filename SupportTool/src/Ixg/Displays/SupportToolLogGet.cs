/*
 * Lets the user choose a destination folder and packs the application's Log folder into a zip file
 * there whose name carries a timestamp. The constructor wires the two buttons. The get button
 * first checks that a folder has been chosen, then GetSupportToolLog builds the zip path, shows a
 * progress dialog and runs the recursive zip writer on a worker thread.
 * AddSupportToolLogToZipFolder takes only the two named log files from the top folder, then every
 * file in each subfolder, keeping their relative paths. On failure, any partly written zip is
 * deleted and the error is logged and shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SupportTool.Commons;
using ICSharpCode.SharpZipLib.Zip;
using DravoDex.Net.Application;
using SupportTool.Ixg.Commons.Extension;
using SupportTool.Ixg.Controls;
using System.ComponentModel;
using System.Threading.Tasks;
using System.IO;
using System.Windows.Forms;
using SupportTool.Ixg.Models;

namespace SupportTool.Ixg.Displays
{
	public partial class SupportToolLogGet : IxgSimpleBase
	{
		private const string LOG_GET_TIME_REPLACE = "[XXX]";
		/// <summary>
		/// The placeholder is replaced by the current time in FOLDERNAME_DATE_FORMAT, which is
		/// minute precision, so two runs within the same minute target the same name and
		/// File.Create overwrites the earlier zip.
		/// </summary>
		private const string GET_LOG_FOLDERNAME = "WelleBex_log_[XXX].zip";
		private const string FOLDERNAME_DATE_FORMAT = "yyyyMMddHHmm";
		private const string LOG_FILE_FILENAME = "WelleBex.log";
		private const string LOG_OPERATION_FILE_FILENAME = "WelleBex_Operation.log";
		private const string WILDCARD_ALL = "*";

		public SupportToolLogGet()
		{
			try
			{
				this.InitializeComponent();

				this.InitializeFontAndLabelText();

				// If anything above throws, the error is logged and shown instead of rethrown, so
				// the form can still open without these handlers attached.
				btnDtlCommonBtnRefer.Click += this.ReferenceBtnClick;
				btnDTL_CMN_BTN_GET.Click += this.GetBtnClick;
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex, ex.Message);
				SSCommon.MessageError(ex.Message);
			}
		}


		private void InitializeFontAndLabelText()
		{
			// フォント初期化
			this.FontInit();
			// ラベルテキスト言語切り替え
			this.InitializeControlsLabel();

			// タイトル動的設定
			Text = $"{SSConstLanguage.LanguageData.Get("SUPPORT_TOOL_LOG_GET_TITLE")}] - [{SSConstLanguage.LanguageData.SysLblSysName}{SupportTool.ConfigFiles.MainDataList.SystemData.SystemName}";
		}


		/// <summary>
		/// [参照]ボタンクリック
		/// </summary>
		private void ReferenceBtnClick(object sender, EventArgs e)
		{
			try
			{
				var folderDlg = new FolderBrowserDialog()
				{
					Description = SSConstLanguage.LanguageData.Get("SUPPORT_TOOL_LOG_OUTPUT_FOLDER"),
					SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)
				};

				// Cancelling leaves any previously chosen path unchanged; txtFile is read-only, so
				// the path normally comes from here.
				if (folderDlg.ShowDialog(this) == DialogResult.OK)
				{
					this.txtFile.Text = folderDlg.SelectedPath;
				}
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex, ex.Message);
				SSCommon.MessageError(ex.Message);
			}
		}


		/// <summary>
		/// [取得]ボタンクリック
		/// </summary>
		private void GetBtnClick(object sender, EventArgs e)
		{
			try
			{
				// 入力内容確認（エラーあり⇒エラー表示して処理終了）
				if (this.HasInputErr(out string errMsg))
				{
					SSCommon.MessageWarning(errMsg);
					return;
				}

				// ログ取得
				this.GetSupportToolLog();
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex, ex.Message);
				SSCommon.MessageError(ex.Message);
			}
		}


		/// <summary>
		/// 入力エラー確認
		/// </summary>
		/// <param name="errMsg">エラーメッセージ</param>
		private bool HasInputErr(out string errMsg)
		{
			errMsg = string.Empty;

			// 保存先のフォルダー指定が未入力
			if (string.IsNullOrEmpty(this.txtFile.Text))
			{
				errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_SUPPORT_TOOL_LOG_FOLDER_SELECT");
				return true;
			}


			return false;
		}


		/// <summary>
		/// システム支援ソフトのログ取得
		/// </summary>
		private async Task GetSupportToolLog()
		{
			// 取得元ログフォルダーパス
			string sourceLogFolderPath = $@"{SSCommon.g_ProgramDataPath}\Log";

			// 出力先Zipファイルパス
			string getLogFolderPath = $@"{this.txtFile.Text}\{GET_LOG_FOLDERNAME.Replace(LOG_GET_TIME_REPLACE, DateTime.Now.ToString(FOLDERNAME_DATE_FORMAT))}";

			// 出力するファイルのパスをLogFileに残す
			WriteLogCommon.OutputFilePathToLog(getLogFolderPath);

			try
			{
				// ステータスをExec状態で表示
				using (var processingDialog = SSCommon.CreateShowDialog(SSConstLanguage.LanguageData.Get("MSG_GET_SUPPORT_TOOL_LOG"), MessageCommon.MsgExec))
				{
					// The dialog's task is not awaited, so execution moves straight on to the zip
					// work; leaving the using block disposes the dialog after the zip is written.
					processingDialog.ShowDialogAsync();

					// ログを取得する
					await Task.Run(() =>
					{
						// Disposing the ZipOutputStream finishes the archive and closes the file;
						// the empty folder name puts the top-level files at the archive root.
						using (var zipOutputStream = new ZipOutputStream(File.Create(getLogFolderPath)))
						{
							// フォルダー内のファイル一覧を取得しZip出力する
							this.AddSupportToolLogToZipFolder(
								sourceLogFolderPath,
								zipOutputStream,
								new List<string> { LOG_FILE_FILENAME, LOG_OPERATION_FILE_FILENAME },
								string.Empty);

							return;
						}
					});
				}

				// 処理完了メッセージ表示
				SSCommon.MessageComplete(SSConstLanguage.LanguageData.Get("MSG_COMP_SUPPORT_TOOL_LOG_GET"));
			}
			catch (Exception ex)
			{
				// 処理中にエラーが発生した時点で作ったZipファイルを消す
				if (File.Exists(getLogFolderPath))
				{
					// By now the using blocks have disposed the stream, so the file is no longer
					// held open and can be deleted.
					File.Delete(getLogFolderPath);
				}

				AppCommon.Logger.Error(ex, ex.Message);
				SSCommon.MessageError(ex.Message);
			}
		}


		/// <summary>
		/// システム支援ソフトのログをZipファイルに追加
		/// </summary>
		private void AddSupportToolLogToZipFolder(string sourceLogFolderPath, ZipOutputStream zipOutputStream, IReadOnlyList<string> searchPatterns, string folderName)
		{
			// フォルダー内フォルダ一覧取得
			var logFolderPaths = Directory.GetDirectories(sourceLogFolderPath);

			// フォルダー内ファイル一覧取得
			var sourceLogFilePaths = searchPatterns.SelectMany(searchPattern => Directory.GetFiles(sourceLogFolderPath, searchPattern));

			// TransformFile strips the source folder prefix, so for Log\Sub\a.log with folderName
			// "Sub" the entry becomes "Sub" combined with "a.log".
			var zipNameTransform = new ZipNameTransform(sourceLogFolderPath);
			foreach (var sourceLogFilePath in sourceLogFilePaths)
			{
				// Zip内に配置するファイル情報
				var newEntry = new ZipEntry(Path.Combine(folderName, zipNameTransform.TransformFile(sourceLogFilePath)));

				zipOutputStream.PutNextEntry(newEntry);

				using (var fileStream = new FileStream(sourceLogFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					// The whole file is read into one buffer sized at open time, and only the
					// count Read returns is written; FileShare.ReadWrite allows reading logs
					// another writer still has open.
					var buffer = new byte[fileStream.Length];
					zipOutputStream.Write(buffer, 0, fileStream.Read(buffer, 0, buffer.Length));
				}
			}

			// フォルダー内のフォルダを再帰的に探索
			foreach (var logFolderPath in logFolderPaths)
			{
				// Subfolders take every file through the "*" pattern, and appending each folder
				// name keeps the nesting at any depth.
				this.AddSupportToolLogToZipFolder(
					logFolderPath,
					zipOutputStream,
					new List<string> { WILDCARD_ALL },
					Path.Combine(folderName, new DirectoryInfo(logFolderPath).Name));
			}
		}
	}
}
