using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GarraTix;
using GarraTix.Classes;
using GarraTix.ReportDynamicData;
using System.ComponentModel;
using ZennoDor.Classes;
using Xunit;

namespace Tests.Part001
{
    public class ModuleDescriptionTests
    {
        // The host takes a plug-in's module classes from its assembly by their [ModuleInfo] (the other
        // classes are skipped) and keeps each under its group and type name; without a type name the
        // module's settings are stored under the key of its name.
        [Fact]
        public void HostFindsAPluginsModulesByTheirModuleInfo()
        {
            var host = (GlobalSettingsConstructor)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(GlobalSettingsConstructor));
            var found = host.GetAvailableModulesFromAssembly(typeof(AutoGRAPHRSSReader.RSSReaderModule).Assembly);

            var rss = Assert.Single(found);
            Assert.Equal(typeof(AutoGRAPHRSSReader.RSSReaderModule), rss.Type);
            Assert.Equal(("RSSReader", "Additional", "Additional.RSSReader"), (rss.ModuleName, rss.GroupName, rss.TypeFullName));

            var simple = (ModuleInfoAttribute)Attribute.GetCustomAttribute(typeof(GarraTix.Modules.SimpleModule), typeof(ModuleInfoAttribute));
            Assert.Equal("Simplemodule", simple.TypeName);
        }
    }

    public class CoreRulesTests
    {
        // A stage's statuses come from the array its parameter's statuses are defined by.
        [Fact]
        public void StageStatusesComeFromTheArrayTheParameterIsDefinedBy()
        {
            var byValue = new[] { new DevSwitchPrmStatusInfo { description = "moving" } };
            var byGeoFence = new[] { new DevSwitchPrmStatusInfo { description = "in zone" } };
            var arrays = new DataArrays
            {
                valArrays = new SortedDictionary<string, DevSwitchPrmStatusInfo[]> { ["Speed"] = byValue },
                computeInfo = new InitComputeInfo { initInfo = new ExpressionBaseInitInfo { gfArray = byGeoFence } }
            };
            Assert.Same(byValue, new StageDataArrays(new DevPrmInfo { name = "Speed", onStatusesDefined = StatusesDefinedType.Value }, arrays, null).onStatusesInfo);
            Assert.Same(byGeoFence, new StageDataArrays(new DevPrmInfo { name = "Speed", onStatusesDefined = StatusesDefinedType.GeoFence }, arrays, null).onStatusesInfo);
            Assert.Null(new StageDataArrays(new DevPrmInfo { name = "Fuel", onStatusesDefined = StatusesDefinedType.Value }, arrays, null).onStatusesInfo);
        }

        // A report binds a data set's records by the fields the data set was made with; a value of
        // another type is refused, so the producer can convert it and set it again.
        [Fact]
        public void ReportDataSetRecordsShowTheirFieldsToTheReport()
        {
            var storage = new ReportDataStorage(new[] { new StageTypeGenerator(DevPrmsType.Area, new List<string> { "Area", "Table" },
                new Dictionary<string, Type> { ["Speed"] = typeof(double), ["Driver"] = typeof(string) }) });
            Assert.Equal(new[] { "Area", "Table" }, storage.Keys.OrderBy(k => k));

            var record = storage["Area"].AddNewRecord();
            record.SetPropertyValue("Driver", "Ivanov");
            Assert.Throws<InvalidCastException>(() => record.SetPropertyValue("Speed", 12));
            record.SetPropertyValue("Speed", 12.5);

            var row = storage["Area"].GetDataList().Single();
            var fields = TypeDescriptor.GetProperties(row);
            Assert.Equal(12.5, fields["Speed"].GetValue(row));
            Assert.Equal("Ivanov", fields["Driver"].GetValue(row));
            Assert.Empty(storage["Table"].GetDataList());
        }

        // Encrypted data decrypts to the same bytes, padded with zeros to the 32-byte block.
        [Fact]
        public void EncryptedDataDecryptsPaddedWithZeros()
        {
            var key = Enumerable.Range(1, 32).Select(i => (byte)i).ToArray();
            var iv = Enumerable.Range(100, 32).Select(i => (byte)i).ToArray();
            var data = new byte[] { 7, 1, 2, 3, 9 };
            var encrypted = AesCryptographer.Encrypt(data, key, iv);
            Assert.Equal(32, encrypted.Length);
            var decrypted = AesCryptographer.Decrypt(encrypted, key, iv);
            Assert.Equal(data, decrypted.Take(5));
            Assert.All(decrypted.Skip(5), b => Assert.Equal(0, b));
        }
    }

    public class FileWriteTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "coretests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        // Bytes are written into a folder that is created for them; the handler gets the file after it is closed.
        [Fact]
        public void BytesAreWrittenAndTheHandlerGetsTheFile()
        {
            var file = Path.Combine(dir, "a", "b.bin");
            var done = new ManualResetEventSlim();
            FileInfo written = null;
            new byte[] { 1, 2, 3 }.Write(file, fi => { written = fi; done.Set(); });
            Assert.True(done.Wait(5000));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(file));
            Assert.Equal(Path.GetFullPath(file), written.FullName);
        }

        // The program started with /uac does the moves it is given and exits with the result.
        [Fact]
        public void ElevatedCopyDoesTheMovesAfterUacArgument()
        {
            Directory.CreateDirectory(dir);
            var source = Path.Combine(dir, "temp.bin");
            var target = Path.Combine(dir, "sub", "target.bin");
            File.WriteAllBytes(source, new byte[] { 5, 6 });

            Assert.Null(UACOperations.GetUACCommandLineArguments(new[] { "AutoGRAPH.exe", "-scheme", "x" }));
            var operations = UACOperations.GetUACCommandLineArguments(new[] { "AutoGRAPH.exe", "/uac", "move", source, target });
            Assert.Equal(UACResult.Success, UACOperations.DoOperations(operations));
            Assert.Equal(new byte[] { 5, 6 }, File.ReadAllBytes(target));
            Assert.False(File.Exists(source));

            Assert.Equal(UACResult.Failed, UACOperations.DoOperations(new[] { "move", source, target }));
            Assert.Equal(UACResult.Failed, UACOperations.DoOperations(new[] { "copy", target }));
        }
    }
}
