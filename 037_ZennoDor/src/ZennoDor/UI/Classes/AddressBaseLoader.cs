/*
 * Registers an IAddressBaseCollectionAdapter in the container, replacing any earlier one, from the
 * current module-level device settings. When the current settings are not ModComSettings, the
 * adapter wraps null. Otherwise the address base is loaded again only if there are no previous
 * settings, the count of address settings differs, or some Aga2Location differs; in every other
 * case the existing registration is kept.
 */
using System;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Classes;
using ZennoDor.Classes;
using GarraTix;
using AddressBaseAga2;
using DryIoc;

namespace ZennoDor.UI.Classes
{
    public class AddressBaseLoader : IAddressBaseLoader
    {
        public void Load(IZennoDor shellProvider, PrevSettingsDelegates previousSettings)
        {
            ModComSettings settings = shellProvider.GetMySettings(SettingsType.Module, ElementType.Device, Guid.Empty, InheritType.CopyFrom)[0] as ModComSettings;
            IAutoGRAPHSettings[] previousArray = previousSettings.getMyPrevSettings(SettingsType.Module, ElementType.Device, Guid.Empty, InheritType.CopyFrom);
            // Null when the previous array is null or empty or its first entry is not
            // ModComSettings, which forces a reload below.
            ModComSettings previous = previousArray != null && previousArray.Length > 0 ? previousArray[0] as ModComSettings : null;
            if (settings == null)
            {
                Registrator.RegisterInstance(GlobalSettings.Container, typeof(IAddressBaseCollectionAdapter), new AddressBaseCollectionAdapter((IAddressBaseCollection)null), IfAlreadyRegistered.Replace);
                return;
            }

            //Если есть разница между путями базы Аga2 pДобавочного устройства ModCom предыдущей и текущей настроек, перезаписываем
            if ((previous == null) ||
                (previous != null && settings.addrSettings.Count != previous.addrSettings.Count) ||
                (previous != null && settings.addrSettings.Count == previous.addrSettings.Count && (!CompareAga2Location(previous, settings))))
            {
                string[] s = settings.GetArrayPathAddrBase(shellProvider);
                // When the settings yield no paths, the adapter wraps null instead of a loaded
                // collection.
                Registrator.RegisterInstance(GlobalSettings.Container, typeof(IAddressBaseCollectionAdapter), new AddressBaseCollectionAdapter(s != null ? BaseLoader.LoadBaseCollectionAga2(s) : null), IfAlreadyRegistered.Replace);
            }
        }
        /// <summary>
        /// Compares locations index by index and stops at the first mismatch; it uses current's
        /// count, so the caller checks that both counts match first. For example, [a, b] against
        /// [a, c] returns false at index 1.
        /// </summary>
        private bool CompareAga2Location(ModComSettings previous, ModComSettings current)
        {
            for (int i = 0; i < current.addrSettings.Count; i++)
            {
                if (previous.addrSettings[i].Aga2Location != current.addrSettings[i].Aga2Location)
                    return false;
            }
            return true;
        }
    }
}
