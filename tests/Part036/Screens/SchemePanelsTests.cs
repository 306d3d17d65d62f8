using System;
using System.Drawing;
using System.IO;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.SchemeStorage;

namespace Tests.Part036.Screens
{
    // The panels' settings a scheme keeps (control bars, status bar...) come back when the scheme is
    // saved by the scheme serializer and reopened (its settings copied by CloneObject, as the opening controller does).
    public class SchemePanelsTests
    {
        [Fact]
        public void SchemeSavedAndReopened_KeepsTheControlBarsShown()
        {
            var serializer = new SharpSchemeSerializer(GlobalSettings.serializerXmlSettings);
            var saved = new SchemeStore
            {
                GUID = Guid.NewGuid(),
                Settings = new SchemeSettingsStore(ZennoDor.FormWindowState.Normal, new Rectangle(10, 20, 800, 600),
                    new PanelsSettings(true, false, true, false, true, true, false), new BarStore(), new OptionsFormViewSettings())
            };

            SchemeStore reopened;
            using (var ms = new MemoryStream(serializer.Serialize(saved)))
                reopened = serializer.Deserialize<SchemeStore>(ms);
            var panels = reopened.Settings.CloneObject<SchemeSettingsStore>().panelsSettings;

            Assert.True(panels.showControlBars);
            Assert.True(panels.showStatusBar);
            Assert.True(panels.showCaptions);
            Assert.False(panels.dragAndDrop);
        }
    }
}
