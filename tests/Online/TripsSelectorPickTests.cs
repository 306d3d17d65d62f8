using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;

namespace Tests.Online
{
    /// <summary>
    /// A device picked in Monitoring objects is announced by the selector's panel as DeviceSelectionChanged and handed on
    /// by the selector's provider to the trips selector, which reruns on its main selector's device (SelectedDevice): it
    /// then asks the host for that selector's current device. The two names stood for different values, so a pick
    /// never reached the trips selector (nor the viewers reading its period).
    /// </summary>
    public class TripsSelectorPickTests
    {
        [Fact]
        public void APick_MakesTheTripsSelectorAskForTheCurrentDevice()
        {
            var asked = new List<string>();
            var providerFake = Fake<GarraTix.UI.ModuleProviders.ITripsSelectorProvider>.Create(new Dictionary<string, Func<object[], object>>
                { ["GetCurrentDeviceAndSourceInfo"] = a => { asked.Add("device"); return Guid.Empty; } });
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_TripsSelector"] = a => providerFake });
            var module = new ZennoDor.UI.Modules.TripsSelector.TripsSelector();
            typeof(ZennoDor.UI.Modules.TripsSelector.TripsSelector).GetField("schemeLoaded", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(module, true);
            try { module.InvalidSources(shell, SourceChangeType.DeviceSelectionChanged, Guid.Empty); }
            catch (NullReferenceException) { } // the rest of the run needs the host's data handler
            Assert.Contains("device", asked);
        }
    }
}
