/*
 * Encrypts and decrypts byte arrays with a key and IV supplied by the caller. Encrypt and the
 * three-argument Decrypt use RijndaelManaged with its defaults (AES, 128-bit block, CBC, PKCS7
 * padding), so each reverses the other. The four-argument Decrypt tries that path first. If it
 * throws, it falls back to DecryptOld, which reads with a 256-bit Rijndael block and zero-byte
 * padding.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace GarraTix.UI.Classes
{
	public static class AesCryptographer
	{
		public static byte[] Encrypt(byte[] data, byte[] key, byte[] iv)
		{
			using (var memoryStream = new MemoryStream())
			{
				using (var rijndaelManaged = new RijndaelManaged())
				using (var cryptoStream = new CryptoStream(memoryStream, rijndaelManaged.CreateEncryptor(key, iv), CryptoStreamMode.Write))
				using (var cryptoStreamWriter = new BinaryWriter(cryptoStream))
				{
					cryptoStreamWriter.Write(data);
				}

				// ToArray is called only after the crypto stream is disposed, because disposal
				// writes the final padded block. MemoryStream.ToArray still works once the stream
				// is closed.
				return memoryStream.ToArray();
			}
		}

		public static byte[] Decrypt(byte[] data, byte[] key, byte[] iv)
		{
			using (var dataMemoryStream = new MemoryStream(data))
			{
				using (var rijndaelManaged = new RijndaelManaged())
				using (var cryptoStreamData = new CryptoStream(dataMemoryStream, rijndaelManaged.CreateDecryptor(key, iv), CryptoStreamMode.Read))
				using (var binaryReaderDecryptedData = new BinaryReader(cryptoStreamData))
				{
					int last;
					var buffer = new byte[65536];
					var memoryStreamDecryptedData = new MemoryStream();
					// Copies decrypted bytes in 64 KB chunks until Read returns 0. The padding is
					// checked at the end of the data, so a wrong key or IV typically throws here.
					while ((last = binaryReaderDecryptedData.Read(buffer, 0, buffer.Length)) > 0)
					{
						memoryStreamDecryptedData.Write(buffer, 0, last);
					}
					return memoryStreamDecryptedData.ToArray();
				}
			}
		}

		public static byte[] Decrypt(byte[] data, byte[] key, byte[] iv, byte[] ivOld)
		{
			try
			{
				return Decrypt(data, key, iv);
			}
			catch (System.Exception)
			{
				// Any exception from the current format triggers the fallback. With no old IV, the
				// original exception is rethrown unchanged.
				if (ivOld == null)
					throw;
				return DecryptOld(data, key, ivOld);
			}
		}

		public static byte[] DecryptOld(byte[] data, byte[] key, byte[] iv)
		{
			var cipher = new Org.BouncyCastle.Crypto.Paddings.PaddedBufferedBlockCipher(
				new Org.BouncyCastle.Crypto.Modes.CbcBlockCipher(
					new Org.BouncyCastle.Crypto.Engines.RijndaelEngine(256)), new Org.BouncyCastle.Crypto.Paddings.ZeroBytePadding());
			// Takes 32 bytes of the IV from offset 0 to match the 256-bit block, so iv must hold
			// at least 32 bytes.
			var cipherKeyParams = new Org.BouncyCastle.Crypto.Parameters.ParametersWithIV(new Org.BouncyCastle.Crypto.Parameters.KeyParameter(key), iv, 0, 32);
			//Decryption
			cipher.Init(false, cipherKeyParams);
			// The buffer is sized for the largest possible output, so bytes that ProcessBytes and
			// DoFinal do not write stay zero and are removed by the trim below.
			var comparisonBytes = new byte[cipher.GetOutputSize(data.Length)];
			var length = cipher.ProcessBytes(data, comparisonBytes, 0);
			cipher.DoFinal(comparisonBytes, length);
			//Trim результата
			var i = comparisonBytes.Length - 1;
			// Strips every trailing 0x00 byte, whether it is padding, unused buffer or data. For
			// example, 41 42 00 00 becomes 41 42, and an all-zero result becomes empty because i
			// ends at -1.
			while (i >= 0 && comparisonBytes[i] == 0) { i--; }
			comparisonBytes = comparisonBytes.Take(i + 1).ToArray();
			return comparisonBytes;
		}
	}
}
