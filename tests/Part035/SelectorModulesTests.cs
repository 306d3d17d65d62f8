using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using Xunit;
using ZennoDor.Modules.ElementSelector;

namespace Tests.Part035
{
    public class SelectorModulesTests
    {
        // The geo-fence selector turns the group's joined settings into the images and cursor settings it stores,
        // and its appearance settings always hide the geo-fence numbers.
        [Fact]
        public void GeoFenceSelectorSplitsGroupSettingsAndHidesNumbers()
        {
            IAutoGRAPHModule selector = new GeoFenceSelector();
            var back = new[] { new ElementImageProps() };
            var joined = new GrpElmComSettings { backgroundImages = back };

            var result = selector.SettingsObjectValidate(null, new IAutoGRAPHSettings[] { joined }, new List<string>(), Guid.Empty);
            var split = Assert.IsType<IAutoGRAPHSettings[]>(result.settingsArray);
            Assert.Same(back, Assert.IsType<BackForeImagesSettings>(split[0]).backgroundImages);
            Assert.Same(joined.cursorColoring, Assert.IsType<CursorColouringSettings>(split[1]).cursorColoring);

            var look = new ModIndSettings { hideNumber = false };
            selector.SettingsObjectValidate(null, new IAutoGRAPHSettings[] { look }, new List<string>(), Guid.Empty);
            Assert.True(look.hideNumber);
        }

        // The data viewer takes older settings with fewer colours: the colours given stay, the ones added since get
        // their defaults, and a longer list is cut to the colours it has.
        [Fact]
        public void DataViewerFillsMissingColoursWithDefaults()
        {
            IAutoGRAPHModule viewer = new ZennoDor.Modules.DataViewer.DataViewer();
            var defaults = new ZennoDor.Modules.DataViewer.ModComSettings().colors;
            var old = new ZennoDor.Modules.DataViewer.ModComSettings { colors = new[] { 1, 2 } };

            viewer.SettingsObjectValidate(null, new IAutoGRAPHSettings[] { old }, new List<string>(), Guid.Empty);
            Assert.Equal(new[] { 1, 2 }.Concat(defaults.Skip(2)), old.colors);

            var longer = new ZennoDor.Modules.DataViewer.ModComSettings { colors = new int[defaults.Length + 3] };
            viewer.SettingsObjectValidate(null, new IAutoGRAPHSettings[] { longer }, new List<string>(), Guid.Empty);
            Assert.Equal(defaults.Length, longer.colors.Length);
        }

        // Which settings the geo-fence selector offers: its view settings, and its module settings where the host asks them.
        [Fact]
        public void GeoFenceSelectorOffersItsModuleSettingsWhereTheHostAsks()
        {
            IAutoGRAPHModule selector = new GeoFenceSelector();

            Assert.IsType<ModComSettings>(Assert.Single(selector.GetSettingsObject(null, SettingsType.Common, ElementType.Module)));
            Assert.Null(selector.GetSettingsObject(null, SettingsType.Properties, ElementType.GeoFence));
            Assert.IsType<ViewSettings>(Assert.Single(selector.GetSettingsObject(null, SettingsType.View, ElementType.Module)));
        }
    }
}
