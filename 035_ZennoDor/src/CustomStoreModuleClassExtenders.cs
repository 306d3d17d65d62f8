using System.Linq;
using GarraTix;

namespace ZennoDor
{
    public static class CustomStoreModuleClassExtenders
    {
        /// <summary>
        /// The settings of type T that a store holds for the module class of that name (a built-in module's class is
        /// stored under its name, as ElementStore stores DeviceDataHandler's); default when the class or such settings are not there.
        /// </summary>
        public static T GetSettingsByClass<T>(this CustomStoreModuleClass[] classes, string className) where T : class, IAutoGRAPHSettings
        {
            var moduleClass = classes?.FirstOrDefault(c => c?.ClassName == className);
            return moduleClass?.NewSettings?.Select(s => s?.Settings).OfType<T>().FirstOrDefault();
        }
    }
}
