namespace Renci.SshNet.Sftp
{

    /// <summary>
    /// Classifies listing entries. "." and ".." count as special so that recursion never revisits
    /// the current or parent folder.
    /// </summary>
    public static class SftpFileExtensions
    {
        /// <summary>
        /// Anything that is neither a regular file nor special counts as a directory, so symbolic
        /// links land here too.
        /// </summary>
        public static bool IsSimpleDirectory(this ISftpFile file)
        {
            return (!file.IsRegularFile) && (!IsSpecialFile(file));
        }
        public static bool IsSimpleFile(this ISftpFile file)
        {
            return file.IsRegularFile && !IsSpecialFile(file);
        }
        public static bool IsSpecialFile(this ISftpFile file)
        {
            return file.IsBlockDevice || file.IsCharacterDevice || file.IsNamedPipe || file.IsSocket || ((file.Name == @".") || (file.Name == @".."));
        }
    }
}
