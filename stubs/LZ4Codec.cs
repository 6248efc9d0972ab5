// Stand-in for lz4net's LZ4.LZ4Codec, which no registry here serves; hands the work on to K4os.Compression.LZ4.
using System;
using Codec = K4os.Compression.LZ4.LZ4Codec;

namespace LZ4
{
    public static class LZ4Codec
    {
        public static byte[] Encode(byte[] input, int inputOffset, int inputLength)
        {
            byte[] output = new byte[Codec.MaximumOutputSize(inputLength)];
            int length = Codec.Encode(input, inputOffset, inputLength, output, 0, output.Length);
            Array.Resize(ref output, length);
            return output;
        }

        public static int Decode(byte[] input, int inputOffset, int inputLength, byte[] output, int outputOffset, int outputLength, bool knownOutputLength)
        {
            int length = Codec.Decode(input, inputOffset, inputLength, output, outputOffset, outputLength);
            if (length < 0 || (knownOutputLength && length != outputLength))
                throw new ArgumentException("LZ4 block is corrupted, or output buffer is too small");
            return length;
        }
    }
}
