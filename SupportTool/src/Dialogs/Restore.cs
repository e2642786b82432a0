/*
 * Downloads setting data from a list of terminals in parallel and reports each terminal's status
 * change through the OnProgress event. Download runs _DownloadOne for every Term, with a thread
 * cap taken from the support settings, and stops scheduling more terminals on cancellation, a
 * close request or an exception. For each terminal, _DownloadOne may first fetch a sound list,
 * then asks over TCP for the setting file path, transfers the file into a temporary template,
 * confirms with a fix message and copies the template into the Setting save folder. A terminal
 * that gets through all of this is left in Restoring status.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using DravoDex.Net.Application;
using QuaviLin.Commons;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Transmissions;

namespace SupportTool.Dialogs
{
	public class Restore
	{
		/// <summary>
		/// Raised from Parallel.ForEach worker threads, so handlers can run at the same time for
		/// different terminals.
		/// </summary>
		public delegate void OnProgressDelegate(object sender, Term term);
		public event OnProgressDelegate OnProgress;

		public class Term
		{
			public enum EStatus
			{
				Idle,
				Downloading,
				Restoring,
				Succeeded,
				Failed,
				Canceled
			}

			/// <summary>
			/// Used only to build the template file name in _DownloadOne.
			/// </summary>
			public int RowIndex { get; }
			public string TermNo { get; }
			public string IpAddress { get; }
			public string AdminId { get; }
			public string AdminPassword { get; }
			public string DeviceTypeFullName { get; }
			public string FirmVersion { get; }
			/// <summary>
			/// Written by _DownloadOne on a worker thread each time the terminal's stage changes.
			/// </summary>
			public EStatus Status { get; set; }

			public Term(int rowIndex, string termNo, string ipAddress, string adminId, string adminPassword, string deviceTypeFullName, string firmVersion)
			{
				RowIndex = rowIndex;
				TermNo = termNo;
				IpAddress = ipAddress;
				AdminId = adminId;
				AdminPassword = adminPassword;
				DeviceTypeFullName = deviceTypeFullName;
				FirmVersion = firmVersion;
			}
		}

		/// <summary>
		/// Passed through unchanged to FileTransferForRestore.Download.
		/// </summary>
		private readonly string _ipVer;

		public IReadOnlyList<Term> TermList { get; }

		public Restore(IReadOnlyList<Term> termList, string ipVer)
		{
			_ipVer = ipVer;
			TermList = termList;
		}

		public bool Download(CancellationToken cancellationToken)
		{
			var hasSuccess = false;
			// By the .NET rules, a setting of -1 means no limit and 0 makes Parallel.ForEach
			// throw.
			var po = new ParallelOptions { MaxDegreeOfParallelism = MainDataList.SupportData.iSettingfileDlThreadMax };
			Parallel.ForEach(TermList, po, (term, loopState) => {
				// A cancelled token ends the loop with an exception out of Parallel.ForEach, not
				// with a false return.
				cancellationToken.ThrowIfCancellationRequested();
				if ((SSCommon.ThreadStatus == SSCommon.THREAD_STATUS.CLOSE_REQUEST) ||
						SSCommon.g_isProcessCancel) {
					// Break stops new iterations, but ones already running still finish; this
					// terminal's status is left unchanged.
					loopState.Break();
					return;
				}
				try
				{
					if (_DownloadOne(term))
					{
						// Only ever set to true, so the result is true if at least one terminal
						// reached Restoring.
						hasSuccess = true;
					}
				}
				catch
				{
					// _DownloadOne has already logged the exception and marked the terminal
					// Failed; here it is swallowed and no further terminals start.
					loopState.Break();
				}
			});
			return hasSuccess;
		}

		/// <summary>
		/// Both paths are made absolute, and a separator is added to the base, so "C:\tmp" does not
		/// match "C:\tmp2\x" while "C:\tmp\a\..\b" resolves to "C:\tmp\b" and passes. The
		/// comparison ignores case, and an empty base means the current directory.
		/// </summary>
		private static bool _IsInsideDirectory(string baseDirectory, string path)
		{
			var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
			if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
			{
				basePath += Path.DirectorySeparatorChar;
			}
			var fullPath = Path.GetFullPath(path);
			return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}

		private bool _DownloadOne(Term term)
		{
			var termNo = term.TermNo;
			var ipAddress = term.IpAddress;
			var firmVersion = term.FirmVersion;
			var methodName = $"TermNo[{termNo}], DeviceType[{term.DeviceTypeFullName}]";
			// The suffix comes from RowIndex, so parallel terminals use different template names
			// in the shared temp directory.
			var templateFilePath = $"{SupportToolPath.ThingTempDirectoryPath}\\TemplateSettingFile.txt{SSCommon.TryParseInt32(term.RowIndex)}";
			try
			{
				AppCommon.Logger.Debug($"{methodName}: Download start.");

				var tempDirectory = SupportToolPath.ThingTempTermDirectoryPath(termNo);
				// Gives each terminal an empty temporary directory before any file is written.
				SupportToolPath.HiddenDirectoryReCreate(tempDirectory);

				var deviceSettingKeyName = SSCommon.GetKeyName(term.DeviceTypeFullName);
				var netCommon = new NetworkCommon();
				byte[] tcpMessage = null;
				var ftpCommon = new FTPCommon();
				string[] splitMessage = null;
				SSCommon.CreateNodeFolder(term.TermNo, null);
				// The flag is true when the key name is empty or Device.IsReleaseNewixOrAfter
				// accepts it; it also chooses the transfer mode further down.
				var isCurrentNewixOlder = false;
				if (!string.IsNullOrEmpty(deviceSettingKeyName))
				{
					if (Device.IsReleaseNewixOrAfter(deviceSettingKeyName))
					{
						isCurrentNewixOlder = true;
					}
				}
				else
				{
					isCurrentNewixOlder = true;
				}

				var soundList = new List<SoundList>();
				// The single & evaluates CanCustomSound even when the flag is false.
				if (Device.CanCustomSound(deviceSettingKeyName) & isCurrentNewixOlder) {
					// サウンドデータをダウンロードする
					tcpMessage = netCommon.CreateSoundListDownloadMsg(term.TermNo, term.AdminId, term.AdminPassword);
					if (!netCommon.IsSendRecieveTcpMsgRetry(ipAddress, tcpMessage, TransConst.MessageType.SoundFileListDownload, "0119", ref splitMessage))
					{
						term.Status = Term.EStatus.Failed;
						OnProgress?.Invoke(this, term);
						return false;
					}
					// The reply's second field holds the remote path, cut at its first NUL, so
					// "a.txt\0\0" becomes "a.txt"; a NUL at index 0 leaves it unchanged.
					var remotePath = splitMessage[1];
					var index = remotePath.IndexOf('\0');
					if (index > 0)
					{
						remotePath = remotePath.Substring(0, index);
					}
					var localPath = Path.Combine(tempDirectory, remotePath);
					// Rejects names such as "..\x" that resolve outside the temp directory. The
					// fix message is still sent, with its result ignored, before the terminal
					// fails.
					if (!_IsInsideDirectory(tempDirectory, localPath))
					{
						AppCommon.Logger.Error($"{methodName}: Invalid sound list path[{remotePath}].");
						tcpMessage = netCommon.CreateSettingDlFixMsg(termNo, remotePath, term.AdminId, term.AdminPassword);
						netCommon.IsSendRecieveTcpMsgRetry(ipAddress, tcpMessage, TransConst.MessageType.SettingDownloadFix, "010C", ref splitMessage);
						term.Status = Term.EStatus.Failed;
						OnProgress?.Invoke(this, term);
						return false;
					}
					// These ref outputs are filled by DownloadFile but not read afterwards.
					var originalFileId = string.Empty;
					var adminId = string.Empty;
					var adminPassword = string.Empty;
					short userLevel = 0;
					if (!FileTransferForRestore.DownloadFile(netCommon, ftpCommon, remotePath, localPath, termNo, deviceSettingKeyName, term.AdminId, term.AdminPassword, ref originalFileId, ref adminId, ref adminPassword, ipAddress,isCurrentNewixOlder, ref userLevel, IXFileTransfer.FileKind.SoundFileList))
					{
						tcpMessage = netCommon.CreateSettingDlFixMsg(termNo, remotePath, term.AdminId, term.AdminPassword);
						netCommon.IsSendRecieveTcpMsgRetry(ipAddress, tcpMessage, TransConst.MessageType.SettingDownloadFix, "010C", ref splitMessage);
						term.Status = Term.EStatus.Failed;
						OnProgress?.Invoke(this, term);
						return false;
					}
					// The fix message confirms the sound list transfer before the local copy is
					// parsed.
					tcpMessage = netCommon.CreateSettingDlFixMsg(termNo, remotePath, term.AdminId, term.AdminPassword);
					if (!netCommon.IsSendRecieveTcpMsgRetry(ipAddress, tcpMessage, TransConst.MessageType.SettingDownloadFix, "010C", ref splitMessage))
					{
						term.Status = Term.EStatus.Failed;
						OnProgress?.Invoke(this, term);
						return false;
					}
					// The parsed list is handed to the setting download below.
					if (!SSCommon.ReadSoundList(localPath,ref soundList))
					{
						term.Status = Term.EStatus.Failed;
						OnProgress?.Invoke(this, term);
						return false;
					}
				}
				term.Status = SupportTool.Dialogs.Restore.Term.EStatus.Downloading;
				OnProgress?.Invoke(this, term);
				// Cancellation is checked only between stages, not during a transfer.
				if (SSCommon.g_isProcessCancel)
				{
					term.Status = SupportTool.Dialogs.Restore.Term.EStatus.Canceled;
					OnProgress?.Invoke(this, term);
					return false;
				}
				// 転送するのに必要な情報を取得する
				tcpMessage = netCommon.CreateSettingDlMsg(termNo, "0B", term.AdminId, term.AdminPassword);
				if (!netCommon.IsSendRecieveTcpMsgRetry(ipAddress, tcpMessage, TransConst.MessageType.SettingDownload, "010B", ref splitMessage))
				{
					term.Status = SupportTool.Dialogs.Restore.Term.EStatus.Failed;
					OnProgress?.Invoke(this, term);
					return false;
				}

				// Cut at the first NUL in the same way as the sound list path.
				var remotePathSetting = splitMessage[1];
				var indexSetting = remotePathSetting.IndexOf('\0');
				if (indexSetting > 0)
				{
					remotePathSetting = remotePathSetting.Substring(0, indexSetting);
				}
				if(!SupportTool.Transmissions.FileTransferForRestore.Download(netCommon, ftpCommon, deviceSettingKeyName, remotePathSetting, templateFilePath, soundList, termNo, _ipVer, term.AdminId, term.AdminPassword, SSCommon.g_LoadSystemDirectry, ipAddress,firmVersion, isCurrentNewixOlder))
				{
					MethodCommon.DeleteFile(templateFilePath);
					term.Status = SupportTool.Dialogs.Restore.Term.EStatus.Failed;
					OnProgress?.Invoke(this, term);
					return false;
				}
				tcpMessage = netCommon.CreateSettingDlFixMsg(termNo, remotePathSetting, term.AdminId, term.AdminPassword);
				if (!netCommon.IsSendRecieveTcpMsgRetry(ipAddress, tcpMessage, TransConst.MessageType.SettingDownloadFix, "010C", ref splitMessage))
				{
					term.Status = SupportTool.Dialogs.Restore.Term.EStatus.Failed;
					OnProgress?.Invoke(this, term);
					return false;
				}
				if (SSCommon.g_isProcessCancel)
				{
					term.Status = SupportTool.Dialogs.Restore.Term.EStatus.Canceled;
					OnProgress?.Invoke(this, term);
					return false;
				}

				// The save name is built from the terminal number and the current time.
				var saveFilePath = SSCommon.g_LoadSystemDirectry + "\\Setting\\" + SSCommon.CreateSaveFileName(termNo, DateTime.Now);
				MethodCommon.CopyFile(templateFilePath, saveFilePath);

				term.Status = Term.EStatus.Restoring;
				OnProgress?.Invoke(this, term);
				return true;
			}
			catch (Exception e)
			{
				// The exception is rethrown so that Download stops starting further terminals.
				AppCommon.Logger.Error(e, methodName);
				term.Status = Term.EStatus.Failed;
				OnProgress?.Invoke(this, term);
				throw;
			}
			finally
			{
				// Runs on every exit, so no template file is left behind in the temp directory,
				// whatever the outcome.
				if (File.Exists(templateFilePath))
				{
					MethodCommon.DeleteFile(templateFilePath);
				}
				AppCommon.Logger.Debug($"{methodName}: Download end(Status[{term.Status}]).");
			}
		}
	}
}
