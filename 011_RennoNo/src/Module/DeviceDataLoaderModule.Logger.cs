using NLog;

namespace RennoNo.Module
{
    public partial class DeviceDataLoaderModule
    {
        /// <summary>The module's log, where its loading tasks trace their steps (NLog's configuration routes it).</summary>
        public static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
