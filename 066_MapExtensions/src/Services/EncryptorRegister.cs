/*
 * Encrypts and decrypts strings and byte arrays with a Rijndael cipher using one static key and
 * IV, and registers this as the single IEncryptor in the container. The string methods encode text
 * with the system default encoding, encrypt it, then hex-encode the result; decryption reverses
 * the chain. Text therefore round-trips only where the default encoding is the same.
 */
using DryIoc;
using DBLayer.Interfaces;
using Shared;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Map.Extensions.Services
{
  internal sealed class Encryptor : IEncryptor
  {
    // Placeholder key material; supply the real values from configuration.
    private static readonly byte[] T_Key = new byte[16];

    private static readonly byte[] T_IV = new byte[16];

    string ByteArrayToString(byte[] buff)
    {
      return buff.ToHex();
    }

    byte[] IEncryptor.EncryptAsBytes(string raw)
    {
      return Encrypt(Encoding.Default.GetBytes(raw));
    }

    string IEncryptor.Encrypt(string raw)
    {
      return ByteArrayToString((this as IEncryptor).EncryptAsBytes(raw));
    }

    public byte[] Encrypt(byte[] buff)
    {
      using (MemoryStream msEncrypt = new MemoryStream())
      using (RijndaelManaged rmEncryptor = new RijndaelManaged())
      using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, rmEncryptor.CreateEncryptor(T_Key, T_IV), CryptoStreamMode.Write))
      {
        csEncrypt.Write(buff, 0, buff.Length);
        // FlushFinalBlock writes the padded last block before the buffer is read; without it the
        // output would lack that block.
        csEncrypt.FlushFinalBlock();
        return msEncrypt.ToArray();
      }
    }

    string IEncryptor.DecryptFromBytes(byte[] buff)
    {
      return Encoding.Default.GetString(Decrypt(buff));
    }

    string IEncryptor.Decrypt(string raw)
    {
      return (this as IEncryptor).DecryptFromBytes(raw.FromHex());
    }

    public byte[] Decrypt(byte[] buff)
    {
      using (MemoryStream csDecryptStream = new MemoryStream(buff))
      using (RijndaelManaged rmDecryptor = new RijndaelManaged())
      using (CryptoStream csDecrypt = new CryptoStream(csDecryptStream, rmDecryptor.CreateDecryptor(T_Key, T_IV), CryptoStreamMode.Read))
      using (MemoryStream msResult = new MemoryStream())
      {
        int read;
        // Reads the decrypted stream in 1024-byte chunks until Read returns 0, so plaintext of any
        // length is collected; bad padding raises CryptographicException.
        do
        {
          byte[] buffer = new byte[1024];
          read = csDecrypt.Read(buffer, 0, buffer.Length);
          if (read > 0)
          {
            msResult.Write(buffer, 0, read);
          }
        }
        while (read > 0);

        return msResult.ToArray();
      }
    }
  }

  public static class EncryptorRegister
  {
    public static IContainer UseEncryptor(this IContainer c)
    {
      // A singleton is fine here because the class keeps no per-instance state.
      c.Register<IEncryptor, Encryptor>(Reuse.Singleton);

      return c;
    }
  }
}
