/*
 * Holds a flag for skipping the internet connection check and an integer view mode, and exposes
 * two description entries.
 */
using GarraTix;

namespace ZennoDor.Modules.OnlineDeviceProvider
{
    public sealed class ModComSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new string[]
        {
            "Servers|Internet connection checking",
            "Appearance|Download panels view",
        };

        public bool dontCheckInternet { get; set; }

        public int viewMode { get; set; }
    }
}
