using System;
using System.Collections.Generic;
using GarraTix;
using GarraTix.ModuleProviders;
using Xunit;

namespace Tests.Part036.DataHandler
{
    /// <summary>
    /// On a scheme's load the host fires UpdateElements at the device list (036 GlobalSettingsConstructor); 035's device
    /// data handler took it for no change of its sources, and 036's handler built its devices' online info only on
    /// GrpList, a name nothing fires: the list stayed null and the device selector's status timer
    /// (RefreshOnlineParams) then threw a NullReferenceException that ended the program.
    /// </summary>
    public class OnlineInfoListTests
    {
        [Fact]
        public void TheLoadsElementUpdate_BuildsTheOnlineInfoList_SoTheStatusTimerRuns()
        {
            var invalidated = new List<SourceChangeType>();
            var provider = Fake<IDeviceDataHandlerProvider>.Create(new Dictionary<string, Func<object[], object>>
                { ["InvalidSources"] = a => { invalidated.Add((SourceChangeType)a[0]); return null; } });
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
                { ["get_DeviceDataHandler"] = a => provider, ["GetElementNodes"] = a => new GroupOrElementInfo[0] });
            var handler = new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler();

            handler.FireChanges(shell, SettingsType.UpdateElements, ElementType.Device, null, Guid.Empty);

            Assert.NotNull(handler.handlerOnlineInfoDict);
            Assert.Contains(SourceChangeType.PrmProps, invalidated);
            handler.RefreshOnlineParams(shell);
        }
    }
}
