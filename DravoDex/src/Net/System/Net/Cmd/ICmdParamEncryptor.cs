/*
 * Pairs a byte-array Encrypt step with its Decrypt inverse for command parameters.
 */
namespace DravoDex.Net.System.Net.Cmd
{
    public interface ICmdParamEncryptor
    {
        byte[] Encrypt(byte[] plainBytes);

        byte[] Decrypt(byte[] encryptedBytes);
    }
}
