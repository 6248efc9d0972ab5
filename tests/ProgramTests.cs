/*
 * Runs the LZ4_CLI_CLIENT program's entry point in-process with command-line style arguments, then
 * checks that compressing and decompressing a file restores its bytes and that an unrecognised
 * action fails with the expected message.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public class ProgramTests
{
    /// <summary>
    /// MethodInfo.Invoke wraps anything the entry point throws in a TargetInvocationException,
    /// which is why the unknown-action test reads InnerException.
    /// </summary>
    static void Run(params string[] args) => Assembly.Load("LZ4_CLI_CLIENT").EntryPoint.Invoke(null, new object[] { args });

    [Fact]
    public void CompressThenDecompressGivesTheFileBack()
    {
        string text = Path.GetTempFileName(), packed = text + ".lz4", back = text + ".out";
        File.WriteAllText(text, string.Concat(Enumerable.Repeat("The quick brown fox jumps over the lazy dog. ", 5)));
        Run("compress", text, packed);
        // Five copies of the 45-character sentence make 225 bytes of repeated text, so the
        // compressed file should come out smaller.
        Assert.True(new FileInfo(packed).Length < new FileInfo(text).Length);
        Run("decompress", packed, back);
        Assert.Equal(File.ReadAllBytes(text), File.ReadAllBytes(back));
        // Reuses the same three paths with a 4096-byte single-character input, overwriting the
        // earlier files.
        File.WriteAllText(text, new string('a', 4096));
        Run("compress", text, packed);
        Run("decompress", packed, back);
        Assert.Equal(File.ReadAllBytes(text), File.ReadAllBytes(back));
    }

    [Fact]
    public void UnknownActionThrows()
    {
        var e = Assert.Throws<TargetInvocationException>(() => Run("pack", "a", "b"));
        Assert.Equal("Unknow action 'pack'", e.InnerException.Message);
    }
}
