/*
 * Checks that EncryptString changes the text and that DecryptString turns the cipher back into the
 * original.
 */
using QuaviLin.Security;
using Xunit;

namespace SupportTool.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void EncryptDecryptRoundTrip()
        {
            string cipher = IxCmdEncryptor.EncryptString("admin-pass");
            Assert.NotEqual("admin-pass", cipher);
            Assert.Equal("admin-pass", IxCmdEncryptor.DecryptString(cipher));
        }
    }
}
