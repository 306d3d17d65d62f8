using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;

namespace Tests.Part036.Trips
{
    /// <summary>
    /// The time span panel announces its period as RefreshUserInterface, which its provider hands to the trips selector:
    /// the trips selector reruns on the period under the name TimeZone (no sender check: the time span module is no
    /// device selector). After a run the trips selector tells its viewers DevicesInitInfo, and the records list reruns on
    /// a run done as Connect. Both pairs were distinct values, so a period never reached the trips selector's run nor the
    /// records list. A device picked in Monitoring objects is announced by the selector's panel as DeviceSelectionChanged
    /// and handed on by the selector's provider to the trips selector, which reruns on its main selector's device
    /// (SelectedDevice): the two names stood for different values, so a pick never reached the trips selector either.
    /// </summary>
    public class PeriodReachesRecordsTests
    {
        // the host's shell whose trips selector provider notes each time it is asked for the current device
        private static GarraTix.UI.IZennoDor TripsSelectorShell(List<string> asked)
        {
            var providerFake = Fake<GarraTix.UI.ModuleProviders.ITripsSelectorProvider>.Create(new Dictionary<string, Func<object[], object>>
                { ["GetCurrentDeviceAndSourceInfo"] = a => { asked.Add("device"); return Guid.Empty; } });
            return Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_TripsSelector"] = a => providerFake });
        }

        [Fact]
        public void APick_MakesTheTripsSelectorAskForTheCurrentDevice()
        {
            var asked = new List<string>();
            var shell = TripsSelectorShell(asked);
            var module = new ZennoDor.UI.Modules.TripsSelector.TripsSelector();
            typeof(ZennoDor.UI.Modules.TripsSelector.TripsSelector).GetField("schemeLoaded", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(module, true);
            try { module.InvalidSources(shell, SourceChangeType.DeviceSelectionChanged, Guid.Empty); }
            catch (NullReferenceException) { } // the rest of the run needs the host's data handler
            Assert.Contains("device", asked);
        }

        [Fact]
        public void ThePeriod_MakesTheTripsSelectorRunForTheCurrentDevice()
        {
            var asked = new List<string>();
            var shell = TripsSelectorShell(asked);
            var module = new ZennoDor.UI.Modules.TripsSelector.TripsSelector();
            typeof(ZennoDor.UI.Modules.TripsSelector.TripsSelector).GetField("schemeLoaded", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(module, true);
            try { module.InvalidSources(shell, SourceChangeType.RefreshUserInterface, Guid.NewGuid()); }
            catch (NullReferenceException) { } // the rest of the run needs the host's data handler
            Assert.Contains("device", asked);
        }

        [Fact]
        public void TheSchemesLoad_StartsTheTripsSelectorsRuns()
        {
            // the host's last step of a scheme's load is AfterLink at the device list; the trips selector waited for
            // SchemeLoaded at Module, which nothing fires, so it never ran
            var asked = new List<string>();
            var shell = TripsSelectorShell(asked);
            var module = new ZennoDor.UI.Modules.TripsSelector.TripsSelector();
            try { module.FireChanges(shell, SettingsType.AfterLink, ElementType.Device, null, Guid.Empty); }
            catch (NullReferenceException) { } // the rest of the run needs the host's data handler
            Assert.Contains("device", asked);
        }

        [Fact]
        public void ALinkChange_MakesTheRecordsListReadItsSourcesAgain()
        {
            // the constructor fires ModuleLinks at Module when a module's links change; the records list filled its list
            // of sources (which its run reads) on MyModule, which nothing fires, so its source stayed empty
            int asked = 0;
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["GetMyPanels"] = a => { asked++; return null; } });
            new ZennoDor.UI.Modules.DataViewer.DataViewer().FireChanges(shell, SettingsType.ModuleLinks, ElementType.Module, null, Guid.Empty);
            Assert.Equal(2, asked); // its files and its source list
        }

        [Fact]
        public void TheTripsSelectorsRun_MakesTheRecordsListRerun()
        {
            var asked = new List<string>();
            var viewer = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
                { ["GetCurrentTSGroupOrDevice"] = a => { asked.Add("device"); return Guid.Empty; } });
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_Viewer"] = a => viewer });
            var module = new ZennoDor.UI.Modules.DataViewer.DataViewer();
            try { module.InvalidSources(shell, SourceChangeType.DevicesInitInfo, Guid.Empty); }
            catch (NullReferenceException) { } // showing the (empty) result needs the module's panel
            Assert.Contains("device", asked);
        }

        [Fact]
        public void TheTripsSelectorsRunWithNewComputeSettings_MakesTheRecordsListRerun()
        {
            // announced as ComputeSettings, which the records list knew under no name; its Reset reruns with them changed
            var asked = new List<string>();
            var viewer = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
                { ["GetCurrentTSGroupOrDevice"] = a => { asked.Add("device"); return Guid.Empty; } });
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_Viewer"] = a => viewer });
            try { new ZennoDor.UI.Modules.DataViewer.DataViewer().InvalidSources(shell, SourceChangeType.ComputeSettings, Guid.Empty); }
            catch (NullReferenceException) { } // showing the (empty) result needs the module's panel
            Assert.Contains("device", asked);
        }
    }
}