using System.Collections.Generic;
using GarraTix;
using GarraTix.Classes;
using GarraTix.Extenders;
using ZennoDor;
using ZennoDor.UI;
using Xunit;

namespace Tests.Part036.Start
{
    public class ScreensTests
    {
        // The option and element editors' search: a text matches when it holds every word searched for, in any order
        // and case; an empty search matches everything, a missing text nothing.
        [Fact]
        public void SearchMatchesOnlyTextsHoldingEveryWord()
        {
            Assert.True("Fuel sensor settings".ComplexTextSearching(new[] { "SENSOR", "fuel" }));
            Assert.False("Fuel sensor settings".ComplexTextSearching(new[] { "fuel", "speed" }));
            Assert.True("anything".ComplexTextSearching(""));
            Assert.False(((string)null).ComplexTextSearching("fuel"));
        }

        // A module's settings are shown to roles that are not restricted on them, or that hold any level above None;
        // they are hidden when every level the roles hold there is None; other roles' levels do not count.
        [Fact]
        public void SettingsHiddenOnlyWhenEveryLevelOfTheRolesIsNone()
        {
            var levels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>
            {
                { new SettingsSheetInfo("operator", ElementType.Device, SettingsType.DeviceGeneral, "a"), SecurityLevel.None },
                { new SettingsSheetInfo("admin", ElementType.Device, SettingsType.DeviceGeneral, "a"), SecurityLevel.FullAccess },
            };

            Assert.False(levels.CheckVisibility(new[] { "operator" }, ElementType.Device, SettingsType.DeviceGeneral, SettingsType.DeviceFirmware));
            Assert.True(levels.CheckVisibility(new[] { "operator", "admin" }, ElementType.Device, SettingsType.DeviceGeneral));
            Assert.True(levels.CheckVisibility(new[] { "guest" }, ElementType.Device, SettingsType.DeviceGeneral));
            Assert.True(levels.CheckVisibility(new[] { "operator" }, ElementType.Device, SettingsType.DeviceFirmware));
        }
    }
}
