using System.IO;
using System.Security.Cryptography;

internal static class AesHelper
{
    private static readonly byte[] InitVector = new byte[16];

    private static readonly byte[] Key = new byte[16];

    internal static byte[] Decrypt(this byte[] data, int length)
    {
        byte[] result = default(byte[]);
        MemoryStream memoryStream = new MemoryStream(data);
        try
        {
            RijndaelManaged rijndaelManaged = new RijndaelManaged();
            try
            {
                CryptoStream cryptoStream = new CryptoStream(memoryStream, rijndaelManaged.CreateDecryptor(Key, InitVector), CryptoStreamMode.Read);
                try
                {
                    byte[] array = new byte[length];
                    cryptoStream.Read(array, 0, array.Length);
                    result = array;
                }
                finally
                {
                    if (cryptoStream != null)
                    {
                        cryptoStream.Dispose();
                    }
                }
            }
            finally
            {
                if (rijndaelManaged != null)
                {
                    rijndaelManaged.Dispose();
                }
            }
        }
        finally
        {
            if (memoryStream != null)
            {
                memoryStream.Dispose();
            }
        }
        return result;
    }
}
