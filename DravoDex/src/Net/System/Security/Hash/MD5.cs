/*
 * Returns a file's MD5 digest as 32 lowercase hex characters, two per byte, reading the file as a
 * stream rather than loading it whole.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace DravoDex.Net.System.Security.Hash
{
    public class MD5
    {
        public static string ComputeFile(string path)
        {
            // global:: is needed because inside this namespace the name MD5 refers to this class.
            using(var md5 = global::System.Security.Cryptography.MD5.Create())
            using (var fileStream = File.OpenRead(path))
            {
                return string.Concat(
                    md5
                        .ComputeHash(fileStream)
                        .Select(x => string.Format("{0:x2}", x))
                    );
            }
        }
    }
}
