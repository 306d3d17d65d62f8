using System.Linq;
using System.Runtime.Serialization;
using Xunit;

namespace Tests.Part035.Host
{
    public class ModuleScanTests
    {
        // The program's scan of a plug-in assembly takes each module class with a full [ModuleInfo], a core one
        // (018's map viewer, 011's data loader, 040's tacho viewer) as well as a UI one, and skips the plug-in's other
        // classes; a core module class found with its UI subclass (005 and 006) is listed once, as the UI one.
        [Fact]
        public void ProgramScanFindsThePlugInsCoreModuleClassesOnce()
        {
            var host = (ZennoDor.UI.Classes.GlobalSettingsConstructor)FormatterServices.GetUninitializedObject(typeof(ZennoDor.UI.Classes.GlobalSettingsConstructor));
            var found = ZennoDor.Classes.GlobalSettingsConstructor.availableModules;
            var before = found.ToList();
            found.Clear();
            try
            {
                var map = Assert.Single(host.GetAvailableModulesFromAssembly(typeof(JallaDex.MapsViewer).Assembly));
                Assert.Equal(("MapsViewer", "Basic"), (map.Type.Name, map.GroupName));
                Assert.Equal(typeof(RennoNo.Module.DeviceDataLoaderModule),
                    Assert.Single(host.GetAvailableModulesFromAssembly(typeof(RennoNo.Module.DeviceDataLoaderModule).Assembly)).Type);
                Assert.Equal(new[] { "TachoViewer" },
                    host.GetAvailableModulesFromAssembly(typeof(TeltaTix.TachoViewer).Assembly).Select(m => m.Type.Name).ToArray());

                found.AddRange(host.GetAvailableModulesFromAssembly(typeof(IxdeLin.ChartsViewer).Assembly));
                found.AddRange(host.GetAvailableModulesFromAssembly(typeof(IxdeLin.UI.ChartsViewer).Assembly));
                Assert.Equal(typeof(IxdeLin.UI.ChartsViewer), Assert.Single(found).Type);
                Assert.Empty(host.GetAvailableModulesFromAssembly(typeof(IxdeLin.ChartsViewer).Assembly));
            }
            finally
            {
                found.Clear();
                found.AddRange(before);
            }
        }
    }
}
