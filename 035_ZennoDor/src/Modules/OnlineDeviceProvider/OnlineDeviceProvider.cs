using GarraTix;

namespace ZennoDor.Modules.OnlineDeviceProvider;

[ModuleInfo("Online device provider", "", "Providing devices operations via remote server",
    "OnlineDeviceProvider", true)]
public abstract class OnlineDeviceProvider
{
    // the UI module (036) raises them: a device file its loaders wrote, its list of loaders before and after a change
    public abstract event FileWriteDelegate OnFileWrite;
    public abstract event LoadersChangedDelegate OnBeforeChanged;
    public abstract event LoadersChangedDelegate OnAfterChanged;
}
