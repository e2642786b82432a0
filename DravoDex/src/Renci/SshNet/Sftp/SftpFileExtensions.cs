namespace Renci.SshNet.Sftp
{

    /// <summary>
    /// Classifies listing entries. "." and ".." count as special so that recursion never revisits
    /// the current or parent folder.
    /// </summary>
    public static class SftpFileExtensions
    {
        /// <summary>
        /// Only a directory that is not special counts; a symbolic link is neither this nor a
        /// simple file, so recursion never follows it out of the tree.
        /// </summary>
        public static bool IsSimpleDirectory(this ISftpFile file)
        {
            return file.IsDirectory && (!IsSpecialFile(file));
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
