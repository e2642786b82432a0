/*
 * Extends the SSH.NET SftpClient with Task wrappers over its Begin/End listing and upload calls, a
 * logged single-file download, a directory download and a directory delete. DownloadAll finds the
 * "." entry of the remote path. _DownloadAll then lists each directory, creates the local folder
 * and downloads plain files in name order, descending into plain subdirectories when recursive is
 * set. DeleteDirectory works bottom-up: subdirectories first when recursive, then files, then the
 * directory itself. Entries classed as special, such as "." and "..", devices, pipes and sockets,
 * are skipped by both walks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DravoDex.Net.Application;
using Renci.SshNet.Sftp;

namespace Renci.SshNet
{
    public static class SftpClientExtensions
    {
        public static System.Threading.Tasks.Task<IEnumerable<Renci.SshNet.Sftp.ISftpFile>> ListDirectoryAsync(this SftpClient sftp, string path, Action<int> listCallback = null, System.Threading.Tasks.TaskFactory<IEnumerable<Renci.SshNet.Sftp.ISftpFile>> taskFactory = null, System.Threading.Tasks.TaskCreationOptions taskCreationOptions = System.Threading.Tasks.TaskCreationOptions.None, System.Threading.Tasks.TaskScheduler taskScheduler = null)
        {
            // With no factory given, the shared Task<T>.Factory is used. The scheduler is the one
            // passed in, else the factory's own, else the current one.
            taskFactory = taskFactory ?? System.Threading.Tasks.Task<IEnumerable<Renci.SshNet.Sftp.ISftpFile>>.Factory;
            // BeginListDirectory runs at once, so the listing is already under way when the Task
            // is returned. listCallback is passed through to SSH.NET for progress.
            return taskFactory.FromAsync(sftp.BeginListDirectory(path, null, null, listCallback), sftp.EndListDirectory, taskCreationOptions, taskScheduler ?? taskFactory.Scheduler ?? System.Threading.Tasks.TaskScheduler.Current);
        }
        public static System.Threading.Tasks.Task UploadFileAsync(this SftpClient sftp, Stream inputStream, string remoteFilePath, System.Threading.Tasks.TaskFactory taskFactory = null, System.Threading.Tasks.TaskCreationOptions taskCreationOptions = System.Threading.Tasks.TaskCreationOptions.None, System.Threading.Tasks.TaskScheduler taskScheduler = null)
        {
            taskFactory = taskFactory ?? System.Threading.Tasks.Task.Factory;
            // This overload uses the default form of BeginUploadFile, with no overwrite flag and
            // no progress callback.
            return taskFactory.FromAsync(sftp.BeginUploadFile(inputStream, remoteFilePath), sftp.EndUploadFile, taskCreationOptions, taskScheduler ?? taskFactory.Scheduler ?? System.Threading.Tasks.TaskScheduler.Current);
        }
        public static System.Threading.Tasks.Task UploadFileAsync(this SftpClient sftp, Stream inputStream, string remoteFilePath, bool canOverwrite, Action<ulong> uploadCallback = null, System.Threading.Tasks.TaskFactory taskFactory = null, System.Threading.Tasks.TaskCreationOptions taskCreationOptions = System.Threading.Tasks.TaskCreationOptions.None, System.Threading.Tasks.TaskScheduler taskScheduler = null)
        {
            taskFactory = taskFactory ?? System.Threading.Tasks.Task.Factory;
            // canOverwrite and uploadCallback go straight to BeginUploadFile. The callback
            // receives uploaded byte counts.
            return taskFactory.FromAsync(sftp.BeginUploadFile(inputStream, remoteFilePath, canOverwrite, null, null, uploadCallback), sftp.EndUploadFile, taskCreationOptions, taskScheduler ?? taskFactory.Scheduler ?? System.Threading.Tasks.TaskScheduler.Current);
        }

        public static void DownloadFile(this SftpClient sftp, string remoteFilePath, string localFilePath)
        {
            var logPrefix = $"SFTP Download: Host[{sftp.ConnectionInfo.Host}]: ";
            AppCommon.Logger.Debug($"{logPrefix}CREATE: {localFilePath}");
            // File.Create creates or truncates the local file before the transfer starts, so a
            // download that fails leaves that file behind.
            using (var localFileStream = File.Create(localFilePath))
            {
                AppCommon.Logger.Debug($"{logPrefix}START: {remoteFilePath} → {localFilePath}");
                // Because the second argument is a Stream, this resolves to SSH.NET's own
                // overload, not to this string extension.
                sftp.DownloadFile(remoteFilePath, localFileStream);
                var localFileSize = localFileStream.Length;
                // The size is read while the stream is still open. For example, 1234567 bytes is
                // logged as "1,234,567 bytes".
                AppCommon.Logger.Debug($"{logPrefix}END: {localFileSize:#,0} bytes");
            }
        }

        /// <summary>
        /// Listing the given path must yield exactly one "." entry, which is then used as the root.
        /// Any other count throws DirectoryNotFoundException.
        /// </summary>
        public static void DownloadAll(this SftpClient sftp, string remoteDirPath, string localDirPath, bool recursive)
        {
            // The FullName of the "." entry is the directory that the recursive walk lists next.
            var remoteDirInfos = sftp.ListDirectory(remoteDirPath).Where(x => x.Name == ".").ToArray();
            if (remoteDirInfos.Length != 1)
            {
                throw new DirectoryNotFoundException(remoteDirPath);
            }
            _DownloadAll(sftp, remoteDirInfos.First(), localDirPath, recursive);
        }
        /// <summary>
        /// Lists remoteDir by its FullName and copies its plain files into localDirPath. It then
        /// recurses into plain subdirectories, but only when recursive is true.
        /// </summary>
        static void _DownloadAll(this SftpClient sftp, ISftpFile remoteDir, string localDirPath, bool recursive)
        {
            var remoteDirName = remoteDir.FullName;
            var remoteTreeInfos = sftp.ListDirectory(remoteDirName).OrderBy(x => x.Name).ToList();
            // The local folder is created even when the remote directory has no files, so empty
            // directories still appear locally.
            if (!Directory.Exists(localDirPath))
            {
                Directory.CreateDirectory(localDirPath);
            }
            var fileList = remoteTreeInfos.Where(x => x.IsSimpleFile());
            foreach (var file in fileList)
            {
                // Path.GetFileName keeps only the last segment of the entry name before it is
                // joined to the local folder.
                var localFile = Path.Combine(localDirPath, Path.GetFileName(file.Name));
                // Remote paths are joined with "/". For example, "/data" and "a.txt" give
                // "/data/a.txt".
                var remoteFile = string.Join("/", remoteDirName, file.Name);
                // Both arguments are strings, so this call goes to the logged DownloadFile
                // extension above.
                sftp.DownloadFile(remoteFile, localFile);
            }
            var dirList = remoteTreeInfos.Where(x => x.IsSimpleDirectory());
            foreach (var dir in dirList)
            {
                var localChildDir = Path.Combine(localDirPath, dir.Name);
                // When recursive is false this loop does nothing, and no local subfolders are
                // created.
                if (recursive)
                {
                    sftp._DownloadAll(dir, localChildDir, recursive);
                }
            }
        }

        public static void DeleteDirectory(this SftpClient sftp, string path, bool recursive)
        {
            // The directory is listed once, and the array serves both the subdirectory pass and
            // the file pass.
            var remoteTreeInfo = sftp.ListDirectory(path).ToArray();
            // Sub-Directory
            var remoteDirList = remoteTreeInfo.Where(x => x.IsSimpleDirectory());
            if (recursive)
            {
                foreach (var remoteDir in remoteDirList)
                {
                    // Recursion clears the deepest directories first, so each parent is empty of
                    // its subdirectories and files by the time its own Delete runs.
                    sftp.DeleteDirectory(remoteDir.FullName, recursive);
                }
            }
            // File
            var remoteFileList = remoteTreeInfo.Where(x => x.IsSimpleFile());
            foreach (var remoteFile in remoteFileList)
            {
                sftp.DeleteFile(remoteFile.FullName);
            }
            // Self
            sftp.Delete(path);
        }
    }
}
