using System;
using System.IO;

namespace DravoDex.Net.System.IO.FileSystem
{
    /// <summary>
    /// A work directory that is created empty and deleted with its contents on Dispose.
    /// </summary>
    public sealed class TemporaryDirectoryWork : IDisposable
    {
        public string Path { get; }

        /// <param name="path">Work directory; an existing one is emptied</param>
        /// <param name="hidden">Create it with the hidden attribute</param>
        public TemporaryDirectoryWork(string path, bool hidden)
        {
            Path = path;
            if (Directory.Exists(path)) Directory.Delete(path, true);
            var info = Directory.CreateDirectory(path);
            // Mono on Linux has no hidden attribute for folders.
            if (hidden) try { info.Attributes |= FileAttributes.Hidden; } catch (ArgumentException) { }
        }

        public void Dispose()
        {
            if (Directory.Exists(Path)) Directory.Delete(Path, true);
        }
    }
}
