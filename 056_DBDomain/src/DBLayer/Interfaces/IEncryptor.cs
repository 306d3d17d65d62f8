/*
 * Encrypts and decrypts strings and byte arrays, with pairs that cross between the two.
 */
namespace DBLayer.Interfaces
{
    public interface IEncryptor
    {
        byte[] EncryptAsBytes(string raw);
        string Encrypt(string raw);
        byte[] Encrypt(byte[] buff);
        string DecryptFromBytes(byte[] buff);
        string Decrypt(string raw);
        byte[] Decrypt(byte[] buff);
    }
}
