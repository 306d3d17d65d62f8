using System.IO;
using GarraTix;
using ZennoDor.SchemeStorage;
using ZennoDor.UI.SchemesSynchronization;
using Xunit;

namespace Tests.Part036.Start
{
    /// <summary>
    /// A settings group met both on the server and locally when a scheme is synchronized (SettingsSyncExt.Merge): an
    /// entry the server holds beyond the local ones is taken from the server.
    /// </summary>
    public class SchemeSyncMergeTests
    {
        sealed class Calc : IAutoGRAPHSettings
        {
            public string[] Descriptions => new string[0];
        }

        // the merged group is written back through the settings serializer; its bytes play no part here
        sealed class NoBytes : IElementSettingsSerializer
        {
            public void Serialize(Stream stream, AutoGRAPHSettings[] settings) { }
            public AutoGRAPHSettings[] Deserialize(Stream stream) => null;
        }

        [Fact]
        public void AServerEntryBeyondTheLocalOnes_IsTakenFromTheServer()
        {
            AutoGRAPHSettings first = new AutoGRAPHSettings(new Calc()), second = new AutoGRAPHSettings(new Calc());
            var group = new SettingsSyncExt("Handler", SettingsType.GroupCommon)
            {
                ServersSettings = new SettingsSync("Handler", SettingsType.GroupCommon) { NewSettings = new[] { first, second } },
                LocalSettings = new SettingsSync("Handler", SettingsType.GroupCommon) { NewSettings = new[] { first } },
            };

            group.Merge(new NoBytes());

            Assert.Equal(new[] { first, second }, group.NewSettings);
        }
    }
}
