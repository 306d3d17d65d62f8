/*
 * Extension methods that wrap a byte array in an AES stream and unwrap it again. Encrypt writes a
 * framed message through the cipher: a 4-byte length, then the data, then a SHA-1 hash of the
 * data. Decrypt reads the three parts back in the same order. It rejects lengths outside 1 to
 * 10,000,000 and any hash mismatch. The framing and the shared Key, IV and HashSize must change in
 * both methods together.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace ZennoDor.UI.Classes
{
	public static class EncryptHandler
	{
		static readonly byte[] Key =
		{
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
		};

		static readonly byte[] IV =
		{
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
		};

		/// <summary>
		/// Matches the 20-byte SHA-1 output that Encrypt appends; Decrypt reads exactly this many
		/// trailing bytes.
		/// </summary>
		const int HashSize = 20;

		public static byte[] Encrypt(this byte[] data)
		{
			byte[] result;

			var ms = new MemoryStream();
			using (var aes = Aes.Create())
			using (var cs = new CryptoStream(ms, aes.CreateEncryptor(Key, IV), CryptoStreamMode.Write))
			{
				/* Write first the length of data */
				var dataLength = BitConverter.GetBytes(data.Length);
				cs.Write(dataLength, 0, 4);

				/* Write then the data */
				cs.Write(data, 0, data.Length);

				/* Write finally the hash of input data */
				var hash = SHA1.Create().ComputeHash(data);
				cs.Write(hash, 0, hash.Length);
				// Pads and writes the last block so ms holds the whole ciphertext before it is
				// copied out.
				cs.FlushFinalBlock();
				result = ms.ToArray();
			}
			return result;
		}

		public static byte[] Decrypt(this byte[] data)
		{
			using (var aes = Aes.Create())
			using (CryptoStream cs = new CryptoStream(new MemoryStream(data), aes.CreateDecryptor(Key, IV), CryptoStreamMode.Read))
			{
				byte[] dataBuffer = new byte[4];
				int n, i = dataBuffer.Length;
				// Read may return fewer bytes than asked, so loop until the buffer is full or the
				// stream ends.
				while (i > 0)
				{
					n = cs.Read(dataBuffer, dataBuffer.Length - i, i);
					if (n == 0)
					{
						/* Not completed reading */
						break;
					}
					i -= n;
				}

				var length = BitConverter.ToInt32(dataBuffer, 0);

				/* Check if data size is logic */
				if (length <= 0)
				{
					throw new InvalidDataException("Invalid length of data.");
				}
				if (length > 10000000) /*  > 10 Mbt */
				{
					throw new InvalidDataException("Invalid length of data.");
				}


				dataBuffer = new byte[length];
				i = dataBuffer.Length;
				while (i > 0)
				{
					n = cs.Read(dataBuffer, dataBuffer.Length - i, i);
					if (n == 0)
					{
						/* Not completed reading */
						break;
					}
					i -= n;
				}

				var hash = new byte[HashSize];
				i = hash.Length;
				while (i > 0)
				{
					n = cs.Read(hash, hash.Length - i, i);
					if (n == 0)
					{
						break;
					}
					i -= n;
				}

				if (Enumerable.SequenceEqual(SHA1.Create().ComputeHash(dataBuffer), hash) == false)
				{
					throw new InvalidDataException("Wrong hash, data has been intercepted.");
				}

				return dataBuffer;
			}
		}
	}
}
