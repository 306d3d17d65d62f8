using GarraTix;

namespace ZennoDor.Modules.OnlineDeviceProvider;

[ModuleInfo("Online device provider", "", "Providing devices operations via remote server",
    "OnlineDeviceProvider", true)]
public class OnlineDeviceProvider
{
}
