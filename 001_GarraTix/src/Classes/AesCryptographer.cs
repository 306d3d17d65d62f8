/*
 * Encrypts and decrypts byte arrays with Rijndael using a 256-bit block and zero padding,
 * streaming through a CryptoStream over a MemoryStream. Both methods need the same key and a
 * 32-byte IV for data to round-trip.
 */
using System.IO;
using System.Security.Cryptography;

namespace GarraTix.Classes
{
	public static class AesCryptographer
	{
		public static byte[] Encrypt(byte[] data, byte[] key, byte[] iv)
		{
			byte[] array;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (RijndaelManaged rijndaelManaged = new RijndaelManaged()
				{
					Padding = PaddingMode.Zeros,
					BlockSize = 256
				})
				{
					// Disposing the CryptoStream writes the final zero-padded block, so the output
					// is a multiple of 32 bytes and can only be read after these usings close.
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, rijndaelManaged.CreateEncryptor(key, iv), CryptoStreamMode.Write))
					{
						using (BinaryWriter binaryWriter = new BinaryWriter(cryptoStream))
						{
							binaryWriter.Write(data);
						}
					}
				}
				array = memoryStream.ToArray();
			}
			return array;
		}

		public static byte[] Decrypt(byte[] data, byte[] key, byte[] iv)
		{
			using (MemoryStream memoryStream = new MemoryStream(data))
			{
				using (RijndaelManaged rijndaelManaged = new RijndaelManaged()
				{
					Padding = PaddingMode.Zeros,
					BlockSize = 256
				})
				{
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, rijndaelManaged.CreateDecryptor(key, iv), CryptoStreamMode.Read))
					{
						using (BinaryReader binaryReader = new BinaryReader(cryptoStream))
						{
							int num = 0;
							// Reads decrypted output in 64 KB chunks until Read returns 0.
							// Trailing zero padding is not stripped, so 5 input bytes come back as
							// 32.
							byte[] numArray = new byte[65536];
							MemoryStream memoryStream1 = new MemoryStream();
							while (true)
							{
								num = binaryReader.Read(numArray, 0, (int)numArray.Length);
								if (num <= 0)
								{
									break;
								}
								memoryStream1.Write(numArray, 0, num);
							}
							return memoryStream1.ToArray();
						}
					}
				}
			}
		}
	}
}
