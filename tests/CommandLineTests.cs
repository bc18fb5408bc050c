/*
 * Runs the built program as a separate process under mono, encrypting a file into a temporary
 * folder and decrypting it back.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace RainDoll.Tests
{
    public class CommandLineTests : IDisposable
    {
        readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        void Run(params string[] args)
        {
            // Arguments are joined with spaces and not quoted, so none may contain a space;
            // relative file names resolve against the temporary folder.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RainDoll.exe") + "\" " + string.Join(" ", args));
            info.UseShellExecute = false;
            info.WorkingDirectory = folder;
            using (var process = Process.Start(info))
            {
                // A process still running after 60 seconds is killed and the test fails.
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                    Assert.Fail("RainDoll did not exit");
                }
            }
        }

        [Fact]
        public void EncryptsAndDecryptsBack()
        {
            var plain = new byte[40000];
            new Random(1).NextBytes(plain);
            File.WriteAllBytes(Path.Combine(folder, "plain.bin"), plain);
            Run("/start", "/q", "plain.bin", "plain.bin.rdoll", "secret");
            Run("/q", "/start", "plain.bin.rdoll", "out.bin", "secret");
            var encrypted = File.ReadAllBytes(Path.Combine(folder, "plain.bin.rdoll"));
            // The file begins with the salt length as four bytes and then the salt, so with 8 salt
            // bytes the ciphertext starts at offset 12.
            Assert.Equal(8, BitConverter.ToInt32(encrypted, 0));
            Assert.NotEqual(plain, new ArraySegment<byte>(encrypted, 12, plain.Length));
            Assert.Equal(plain, File.ReadAllBytes(Path.Combine(folder, "out.bin")));
        }
    }
}
