using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

/// <summary>
/// Reads a masked header naming the cipher, options and key source, then returns the payload
/// decrypted, decompressed or copied into a new MemoryStream.
/// </summary>
internal class PayloadDecryptor
{
	public static Stream DecryptStream(Stream i)
	{
		BinaryReader binaryReader = new BinaryReader(i);
		int headerLength = binaryReader.ReadUInt16();
		byte[] header = new byte[headerLength];
		binaryReader.Read(header, 0, headerLength);
		// The mask doubles as the cipher IV, so its length must suit the chosen algorithm's block
		// size.
		int maskLength = binaryReader.ReadByte();
		byte[] initVector = new byte[maskLength];
		binaryReader.Read(initVector, 0, initVector.Length);
		// Unmasks the header by cycling through the mask, e.g. a 16-byte mask applies byte 3 to
		// header bytes 3, 19 and 35.
		for (int index = 0; index < headerLength; index++)
		{
			header[index] ^= initVector[index % maskLength];
		}
		byte options = 0;
		SymmetricAlgorithm symmetricAlgorithm = null;
		BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false));
		try
		{
			// The leading string is read only to advance past it.
			headerReader.ReadString();
			options = headerReader.ReadByte();
			byte algorithmId = headerReader.ReadByte();
			// Offsets of 64 or more take the key from the assembly public key rather than the
			// header.
			byte keyOffset = headerReader.ReadByte();
			int keyLength = headerReader.ReadByte();
			byte[] key = new byte[keyLength];
			headerReader.Read(key, 0, keyLength);
			if (keyOffset >= 64)
			{
				byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				// Only a 160-byte public key is accepted, and the copy starts at keyOffset + 12.
				if (publicKey == null || publicKey.Length != 160)
				{
					throw new InvalidOperationException();
				}
				Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
			}
			else
			{
				headerReader.Read(key, 0, keyLength);
			}
			Type algorithmType = null;
			switch (algorithmId)
			{
			case 1:
				algorithmType = typeof(DES);
				break;
			case 2:
				algorithmType = typeof(Aes);
				break;
			case 3:
				algorithmType = typeof(TripleDES);
				break;
			case 4:
				algorithmType = typeof(Rijndael);
				break;
			case 5:
				algorithmType = typeof(RC2);
				break;
			}
			// An algorithm id outside 1 to 5 leaves algorithmType null, so this call throws.
			symmetricAlgorithm = (SymmetricAlgorithm)algorithmType.InvokeMember("Create", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, null);
			symmetricAlgorithm.IV = initVector;
			symmetricAlgorithm.Key = key;
		}
		finally
		{
			if (headerReader != null)
			{
				((IDisposable)headerReader).Dispose();
			}
		}
		MemoryStream memoryStream = new MemoryStream();
		// Bit 2 means decrypt, and bit 1 then also decompresses the plaintext. Without bit 2, only
		// an options value of exactly 1 decompresses.
		if ((options & 2) != 0)
		{
			CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream, symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read);
			try
			{
				if ((options & 1) != 0)
				{
					StreamTransfer.Decompress(cryptoStream, memoryStream);
				}
				else
				{
					CopyChunked(cryptoStream, memoryStream);
				}
			}
			finally
			{
				if (cryptoStream != null)
				{
					((IDisposable)cryptoStream).Dispose();
				}
			}
		}
		else if (options == 1)
		{
			StreamTransfer.Decompress(binaryReader.BaseStream, memoryStream);
		}
		else
		{
			CopyChunked(binaryReader.BaseStream, memoryStream);
		}
		// Rewinds so callers read from the start.
		memoryStream.Position = 0L;
		return memoryStream;
	}

	/// <summary>
	/// Copies in 81920-byte chunks until Read returns zero or less. It does not reset either
	/// stream's position.
	/// </summary>
	public static void CopyChunked(Stream i, Stream s)
	{
		byte[] buffer = new byte[81920];
		while (true)
		{
			int total = i.Read(buffer, 0, buffer.Length);
			if (total <= 0)
			{
				return;
			}
			s.Write(buffer, 0, total);
		}
	}
}
