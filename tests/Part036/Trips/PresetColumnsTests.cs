using System;
using System.Collections.Generic;
using DryIoc;
using System.Drawing;
using System.Reflection;
using DevExpress.XtraGrid.Views.BandedGrid;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Part036.Trips
{
    /// <summary>
    /// The trips grid's bands (a preset, as the module's default one) name each column's parameter by name and value kind; the
    /// panel's columns kept the preset's parameter (none for a preset made by name), so no column read a trip parameter.
    /// </summary>
    public class PresetColumnsTests : IDisposable
    {
        private readonly IContainer before = GlobalSettings.Container;

        public PresetColumnsTests()
        {
            // the bands' captions read the program's language
            var container = new Container();
            container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ModuleClassInfo>()));
            GlobalSettings.Container = container;
        }

        public void Dispose() => GlobalSettings.Container = before;

        [Fact]
        public void APresetColumnReadsTheTripParameterItNames()
        {
            var panel = new ZennoDor.UI.Modules.TripsSelector.TripsSelectorPanel();
            var total = new DevPrmInfo { name = "TotalDistance", creationIndex = 4 };
            typeof(ZennoDor.UI.Modules.TripsSelector.TripsSelectorPanel).GetField("DevPrmGroups", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(panel, new DevPrmsGroupInfo[] { new DevPrmsGroupInfo { name = "Main", devPrmInfoArray = new[] { total } } });
            var view = new BandedGridView();
            var bands = new List<AGFixedBandInfo> { new AGFixedBandInfo("RU", "Distance", "", "", "", "", new AGFixedColumnInfo("TotalDistance", null, default(AddValueType), 80)) };
            int rowCount = 1;
            var size = Size.Empty;
            var args = new object[] { view.Bands, view.Columns, bands, rowCount, size };
            typeof(ZennoDor.UI.Modules.TripsSelector.TripsSelectorPanel).GetMethod("AddFixedBandColumns", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, args);

            Assert.Same(total, ((ZennoDor.UI.Modules.TripsSelector.TagObject)Assert.Single(view.Columns).Tag).devPrmInfo);
        }
    }
}
