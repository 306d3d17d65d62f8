using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class StreamDecryptor
{
	static StreamDecryptor()
	{
	}

	public static Stream Decrypt(Stream p)
	{
		BinaryReader binaryReader = new BinaryReader(p);
		// Layout: a 16-bit header length, the header, a one-byte IV length, the IV, then the
		// payload read from where these end.
		int headerLength = binaryReader.ReadUInt16();
		byte[] header = new byte[headerLength];
		binaryReader.Read(header, 0, headerLength);
		int ivLength = binaryReader.ReadByte();
		byte[] iv = new byte[ivLength];
		binaryReader.Read(iv, 0, iv.Length);
		// The header is masked with the IV repeated; with a 16-byte IV, header byte 16 uses IV
		// byte 0 again.
		for (int i = 0; i < headerLength; i++)
		{
			header[i] = (byte)(header[i] ^ iv[i % ivLength]);
		}

		byte flags = 0;
		SymmetricAlgorithm algorithm = null;
		using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
		{
			headerReader.ReadString();
			flags = headerReader.ReadByte();
			byte algorithmId = headerReader.ReadByte();
			byte keyOffset = headerReader.ReadByte();
			int keySize = headerReader.ReadByte();
			byte[] key = new byte[keySize];
			headerReader.Read(key, 0, keySize);
			// Offsets of 64 or more take the key from the assembly's 160-byte public key, starting
			// 12 bytes past the offset, so signing with another key changes the result.
			if (keyOffset >= 64)
			{
				byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (publicKey == null || publicKey.Length != 160)
				{
					throw new InvalidOperationException();
				}
				Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keySize);
			}
			else
			{
				headerReader.Read(key, 0, keySize);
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
			// Pelrimex 1 to 5 pick the algorithm through its static Create method.
			algorithm = (SymmetricAlgorithm)algorithmType.InvokeMember("Create", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
			algorithm.IV = iv;
			algorithm.Key = key;
		}

		MemoryStream output = new MemoryStream();
		// Bit 2 marks an encrypted payload; bit 1 sends it through ActivityCodes.tc.
		if ((flags & 2) != 0)
		{
			using (CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
			{
				if ((flags & 1) != 0)
				{
					ActivityCodes.tc(cryptoStream, output);
				}
				else
				{
					CopyStream(cryptoStream, output);
				}
			}
		}
		else if (flags == 1)
		{
			ActivityCodes.tc(binaryReader.BaseStream, output);
		}
		else
		{
			CopyStream(binaryReader.BaseStream, output);
		}
		// Rewound so callers read from the start.
		output.Position = 0L;
		return output;
	}

	public static void CopyStream(Stream p, Stream stream)
	{
		byte[] buffer = new byte[81920];
		int count;
		while ((count = p.Read(buffer, 0, buffer.Length)) > 0)
		{
			stream.Write(buffer, 0, count);
		}
	}
}

internal struct Point2
{
	public int X;

	public int Y;
}
