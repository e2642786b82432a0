// Stand-in for the code's hidden-string table (Security.RandomObfuscator), which is not in the tree.
// It holds none of the hidden values: every answer is computed by one rule from the id, a
// 16-character list of comma-separated byte values, which each caller of IxCmdEncryptor accepts
// (as DPAPI entropy bytes, and as the UTF-8 bytes of a 16-byte AES key and IV).
using System.Text;

namespace Security
{
    public static class RandomObfuscator
    {
        public static string Obfuscate(int id)
        {
            var text = new StringBuilder();
            uint seed = unchecked((uint)id);
            while (text.Length < 16)
            {
                seed = unchecked(seed * 1103515245u + 12345u);
                text.Append((seed >> 16) % 256).Append(',');
            }
            string result = text.ToString(0, 16);
            return result.EndsWith(",") ? result.Substring(0, 15) + "0" : result;
        }
    }
}
