/*
 * Compresses or decompresses one whole file with the LZ4 codec, holding all of it in memory. Main
 * takes the action, input path and output path from the first three arguments and hands the two
 * paths to Compress or Decompress, which each read the input, transform it and write the output
 * file.
 */
using System;
using System.IO;
using System.Linq;
using LZ4;


namespace LZ4_CLI_CLIENT
{
    class Program
    {


        static void Main(string[] args)
        {
            // With fewer than three arguments this indexing throws before any action is checked.
            string action = args[0];
            string inputFilename = args[1];
            string outputFilename = args[2];

            if (action == "compress")
            {
                Compress(inputFilename, outputFilename);
                return;
            }
            if (action == "decompress")
            {
                Decompress(inputFilename, outputFilename);
                return;
            }

            // The action must match exactly, so "Compress" with a capital letter ends here.
            throw new Exception("Unknow action '" + action + "'");
        }

        static void Compress(string inputFilename, string outputFilename)
        {
            byte[] inputBytes = File.ReadAllBytes(inputFilename);
            byte[] outputBytes = LZ4Codec.Encode(inputBytes, 0, inputBytes.Length);
            File.WriteAllBytes(outputFilename, outputBytes);
        }

        static void Decompress(string inputFilename, string outputFilename)
        {
            byte[] inputBytes = File.ReadAllBytes(inputFilename);
            // Output size is not stored by Encode, so the buffer is guessed at ten times the
            // input and doubled until the data fits; LZ4 expands at most 255-fold.
            byte[] decodedBuffer = new byte[inputBytes.Length * 10];
            int size;
            // Each ArgumentException doubles the buffer until it reaches 255 times the input; for
            // a 100-byte input it grows 1000, 2000, 4000, 8000, 16000, 32000, and a failure at
            // 32000 is rethrown.
            while (true)
                try { size = LZ4Codec.Decode(inputBytes, 0, inputBytes.Length, decodedBuffer, 0, decodedBuffer.Length, false); break; }
                catch (ArgumentException) when (decodedBuffer.Length < inputBytes.Length * 255L) { decodedBuffer = new byte[decodedBuffer.Length * 2]; }
            // Decode returns the count of bytes written, so only that prefix of the oversized
            // buffer is kept.
            byte[] outputBytes = decodedBuffer.Take(size).ToArray();
            File.WriteAllBytes(outputFilename, outputBytes);
        }
    }
}
