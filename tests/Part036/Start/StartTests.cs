using System;
using System.IO;
using ZennoDor.Classes;
using Xunit;

namespace Tests.Part036.Start
{
    public class UacModeTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "start-uac-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        // "/uac move a b delete c" (what Move and Delete hand to the elevated copy): each operation in turn;
        // a delete without its path stops them as failed.
        [Fact]
        public void ElevatedCopyDoesMovesAndDeletesInTurn()
        {
            Directory.CreateDirectory(dir);
            var source = Path.Combine(dir, "temp.bin");
            var target = Path.Combine(dir, "scheme.bin");
            var old = Path.Combine(dir, "old.bin");
            File.WriteAllBytes(source, new byte[] { 7 });
            File.WriteAllBytes(old, new byte[] { 8 });

            var operations = UACOperations.GetUACCommandLineArguments(new[] { "ZennoDor.exe", "/uac", "move", source, target, "delete", old });
            Assert.Equal(UACResult.Success, UACOperations.DoOperations(operations));
            Assert.Equal(new byte[] { 7 }, File.ReadAllBytes(target));
            Assert.False(File.Exists(source));
            Assert.False(File.Exists(old));

            Assert.Equal(UACResult.Failed, UACOperations.DoOperations(new[] { "delete" }));
        }
    }
}
