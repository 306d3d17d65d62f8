/*
 * Turns a stream of encoded resource data into a readable memory stream. A first state machine
 * reads a length-prefixed block and a length-prefixed pad, then XORs the block with the pad. A
 * second state machine reads from that block the flags, a cipher id and the key, which may instead
 * come from the assembly's public key. The rest of the source is then copied out, deciphered or
 * not as the flags say.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceDecryptor
{
  static ResourceDecryptor()
  {
  }

  public static Stream Decrypt(Stream source)
  {
    int length = 0;
    byte[] data = null;
    int ivLength = 0;
    byte[] iv = null;
    int index = 0;
    byte flags = 0;
    byte algorithmId = 0;
    byte keyOffset = 0;
    int keySize = 0;
    byte[] key = null;
    SymmetricAlgorithm algorithm = null;
    var reader = new BinaryReader(source);

    // The start state comes from zh.iaq; from case 2 the fixed transitions run 2, 1, 7, 8, 6, 0:
    // block length (UInt16), buffer, block bytes, pad length (byte), buffer, pad bytes.
    int state = zh.iaq(60);
    bool reading = true;
    while (reading)
    {
      switch (state)
      {
        case 0:
          reader.Read(iv, 0, iv.Length);
          state = zh.iaq(67);
          break;
        case 1:
          data = new byte[length];
          state = 7;
          break;
        case 2:
          length = reader.ReadUInt16();
          state = 1;
          break;
        case 3:
          // The pad repeats over the block: with length 5 and ivLength 2, bytes 0 to 4 take pad
          // bytes 0, 1, 0, 1, 0; an ivLength of 0 makes the modulo throw.
          data[index] = (byte)(data[index] ^ iv[index % ivLength]);
          state = 9;
          break;
        case 4:
          // Reached from case 5 with index 0, so this stops only for a zero length; otherwise
          // cases 3 and 9 visit every byte once.
          if (index == 0 && index >= length)
            reading = false;
          else
            state = 3;
          break;
        case 5:
          index = 0;
          state = 4;
          break;
        case 6:
          iv = new byte[ivLength];
          state = 0;
          break;
        case 7:
          reader.Read(data, 0, length);
          state = 8;
          break;
        case 8:
          ivLength = reader.ReadByte();
          state = 6;
          break;
        case 9:
          index++;
          if (index < length)
            state = 3;
          else
            reading = false;
          break;
        default:
          state = zh.iaq(60);
          break;
      }
    }

    // The source reader is now past the block and the pad, at the payload that is copied out
    // below.
    using (var header = new BinaryReader(new MemoryStream(data, false)))
    {
      // The header opens with a length-prefixed string, which is skipped.
      header.ReadString();

      bool keyFromPublicKey = false;
      // From case 6 the fields come in this order: flags, cipher id, key offset, key size, then
      // the key bytes.
      int step = zh.iaq(58);
      bool parsing = true;
      while (parsing)
      {
        switch (step)
        {
          case 0:
            keyOffset = header.ReadByte();
            step = 4;
            break;
          case 1:
            // An offset of 64 or more ends parsing, and the key is then taken from the public key.
            if (keyOffset >= 64)
            {
              keyFromPublicKey = true;
              parsing = false;
            }
            else
              step = 5;
            break;
          case 2:
            key = new byte[keySize];
            step = 3;
            break;
          case 3:
            header.Read(key, 0, keySize);
            step = 1;
            break;
          case 4:
            keySize = header.ReadByte();
            step = 2;
            break;
          case 5:
            header.Read(key, 0, keySize);
            step = zh.iaq(68);
            break;
          case 6:
            flags = header.ReadByte();
            step = 7;
            break;
          case 7:
            algorithmId = header.ReadByte();
            step = 0;
            break;
          case 8:
            parsing = false;
            break;
          default:
            step = zh.iaq(58);
            break;
        }
      }

      if (keyFromPublicKey)
      {
        byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
        // The public key must be exactly 160 bytes long.
        if (publicKey == null || publicKey.Length != 160)
          throw new InvalidOperationException();
        // Offset 64 and size 16 copy bytes 76 to 91; BlockCopy throws if offset + 12 + size is
        // more than 160.
        Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keySize);
      }

      Type algorithmType = null;
      // Pelrimex 1 to 5 pick the cipher family. The instance comes from that type's static Create
      // method.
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
      // An id outside 1 to 5 leaves algorithmType null, so this call throws.
      algorithm = (SymmetricAlgorithm)algorithmType.InvokeMember("Create", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);

      int setup = zh.iaq(55);
      bool configuring = true;
      while (configuring)
      {
        switch (setup)
        {
          case 0:
            algorithm.Key = key;
            setup = 2;
            break;
          case 1:
            // The pad is also the IV; the IV and Key setters throw when a length does not fit the
            // cipher.
            algorithm.IV = iv;
            setup = 0;
            break;
          case 2:
            configuring = false;
            break;
          default:
            setup = zh.iaq(55);
            break;
        }
      }
    }

    var output = new MemoryStream();
    // Value 2 deciphers the payload, and with it bit 1 picks zh.iap over a plain copy; without it
    // only flags equal to 1 uses zh.iap, so flags 3 deciphers and then uses zh.iap, while flags 5
    // copies the payload as it is.
    if ((flags & 2) != 0)
    {
      using (var crypto = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
      {
        if ((flags & 1) != 0)
          zh.iap(crypto, output);
        else
          CopyStream(crypto, output);
      }
    }
    else if (flags == 1)
      zh.iap(reader.BaseStream, output);
    else
      CopyStream(reader.BaseStream, output);

    output.Position = 0L;
    return output;
  }

  /// <summary>
  /// Copies in chunks of 81920 bytes until Read returns 0, writing only the count read; it closes
  /// neither stream.
  /// </summary>
  public static void CopyStream(Stream source, Stream target)
  {
    byte[] buffer = new byte[81920];
    int read;
    while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
      target.Write(buffer, 0, read);
  }
}
