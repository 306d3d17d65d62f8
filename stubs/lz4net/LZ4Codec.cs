// Stand-in for lz4net's LZ4Codec (not served by NuGet here): the two block calls its callers make.
// The block format is plain LZ4 (no header), encoded and decoded by K4os.Compression.LZ4.
using System;
using System.IO;
using K4os.Compression.LZ4;

namespace LZ4
{
    public static class LZ4Codec
    {
        /// <summary>Encodes a part of the input as one LZ4 block and returns the block.</summary>
        public static byte[] Encode(byte[] input, int inputOffset, int inputLength)
        {
            var output = new byte[K4os.Compression.LZ4.LZ4Codec.MaximumOutputSize(inputLength)];
            int length = K4os.Compression.LZ4.LZ4Codec.Encode(input, inputOffset, inputLength, output, 0, output.Length);
            if (length < 0)
                throw new InvalidOperationException("LZ4 block could not be encoded");
            Array.Resize(ref output, length);
            return output;
        }

        /// <summary>
        /// Decodes one LZ4 block into the output; returns the length decoded. With knownOutputLength
        /// the block must fill exactly outputLength bytes.
        /// </summary>
        public static int Decode(byte[] input, int inputOffset, int inputLength, byte[] output, int outputOffset, int outputLength, bool knownOutputLength)
        {
            int length = K4os.Compression.LZ4.LZ4Codec.Decode(input, inputOffset, inputLength, output, outputOffset, outputLength);
            if (length < 0 || (knownOutputLength && length != outputLength))
                throw new InvalidDataException("LZ4 block is corrupted");
            return length;
        }
    }
}
