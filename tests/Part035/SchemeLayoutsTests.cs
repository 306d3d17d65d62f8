using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Part035
{
    // The scheme saved with the desktop's current layout under a caption its list does not hold yet (036's
    // StoreExtensions passes the desktop it builds): the new layout keeps the desktop's settings and documents.
    public class SchemeLayoutsTests
    {
        [Fact]
        public void NewLayout_KeepsTheDesktopsSettingsAndDocuments()
        {
            var settings = new GlobalSettings();
            var module = Common.InstalledModules.Install(new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler(), settings);
            var modules = new List<InstalledModule> { module };
            var desktop = new DesktopStore { Settings = new SchemeSettingsStore(), Modules = new[] { new CustomStoreModule { ModuleName = "Handler" } } };
            var caption = new StoreMultiCaption { UseIndividualCaption = true, IndividualCaption = "Day shift" };

            var store = new SchemeStore(new AGScheme("Fleet", Guid.NewGuid()), new SchemeSettingsStore(), modules, modules, false,
                new List<Layout>(), "<layout/>", "<maximized/>", null, caption, desktop);

            var layout = Assert.Single(store.LayoutList);
            Assert.NotNull(layout.Settings);
            Assert.Equal("Handler", Assert.Single(layout.Modules).ModuleName);
        }
    }
}
