/*
 * Turns a packed input stream into a MemoryStream rewound to position zero. The input opens with a
 * length-prefixed header, masked by XOR with an IV that follows it. The unmasked header supplies
 * flags, an algorithm id and a key. When flag bit 2 is set, the remaining bytes pass through a
 * decryptor, and bit 1 then selects StreamUtility.ahk over the plain CopyStream. Without
 * decryption, only a flags value of exactly 1 selects ahk.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class StreamCrypto
{
    static StreamCrypto()
    {
    }

    public static Stream DecryptStream(Stream c)
    {
        BinaryReader binaryReader = new BinaryReader(c);

        // The header length is a two-byte unsigned prefix, so at most 65535 bytes.
        int headerLength = binaryReader.ReadUInt16();
        byte[] header = new byte[headerLength];
        binaryReader.Read(header, 0, headerLength);

        // The IV length is one byte, so at most 255.
        int ivLength = binaryReader.ReadByte();
        byte[] iv = new byte[ivLength];
        binaryReader.Read(iv, 0, iv.Length);

        // Unmasks the header by cycling through the IV: with a 16-byte IV, header index 17 is
        // XORed with iv[1].
        for (int index = 0; index < headerLength; index++)
            header[index] = (byte)(header[index] ^ iv[index % ivLength]);

        byte flags = 0;
        SymmetricAlgorithm symmetricAlgorithm = null;
        BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false));
        try
        {
            // The leading string is read only to step past it.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmId = headerReader.ReadByte();
            byte keyOffset = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();
            byte[] key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);

            // An offset of 64 or more takes the key from the executing assembly's 160-byte public
            // key instead, starting keyOffset + 12 bytes in: offset 64 starts the copy at byte 76.
            if (keyOffset >= 64)
            {
                byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null || publicKey.Length != 160)
                    throw new InvalidOperationException();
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
            // Calls the chosen type's public static Create through reflection to get an instance,
            // then applies the IV and key.
            symmetricAlgorithm = (SymmetricAlgorithm)algorithmType.InvokeMember("Create", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
            symmetricAlgorithm.IV = iv;
            symmetricAlgorithm.Key = key;
        }
        finally
        {
            if (headerReader != null)
                ((IDisposable)headerReader).Dispose();
        }

        Stream stream = new MemoryStream();
        if ((flags & 2) != 0)
        {
            // Decrypts whatever the reader's base stream still holds after the header and IV.
            CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream, symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read);
            try
            {
                if ((flags & 1) != 0)
                    StreamUtility.ahk(cryptoStream, stream);
                else
                    CopyStream(cryptoStream, stream);
            }
            finally
            {
                if (cryptoStream != null)
                    ((IDisposable)cryptoStream).Dispose();
            }
        }
        else if (flags == 1)
            StreamUtility.ahk(binaryReader.BaseStream, stream);
        else
            CopyStream(binaryReader.BaseStream, stream);
        // Rewinds so that callers read from the start.
        stream.Position = 0L;
        return stream;
    }

    public static void CopyStream(Stream c, Stream the)
    {
        byte[] buffer = new byte[81920];
        int count;
        // Loops until Read returns 0, writing only count bytes each pass so that a short final
        // read adds no stale buffer bytes.
        while ((count = c.Read(buffer, 0, buffer.Length)) > 0)
            the.Write(buffer, 0, count);
    }
}
