/*
 * Reloads the address base collection and registers it in the container, but skips the reload when
 * the previous and current ModComSettings both exist and their addrSettings lists hold the same
 * Aga2Location at every index. If either settings object is missing, the reload always happens.
 */
using System;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using AddressBaseAga2;
using GarraTix;
using DryIoc;

namespace ZennoDor.UI.Classes
{
    public class AddressBaseLoader : IAddressBaseLoader
    {
        public void Load(IZennoDor shellProvider,
            PrevSettingsDelegates previousSettings)
        {
            var curMeasDevSettings = (shellProvider.GetMySettings(SettingsType.ModComSettings, ElementType.Unknown, Guid.Empty, InheritType.All)[0] as ModComSettings);
            // A null or empty previous array is treated as having no previous settings.
            var prevSettingsArray = previousSettings.getMyPrevSettings(SettingsType.ModComSettings, ElementType.Unknown, Guid.Empty, InheritType.All);
            var prevMeasDevSettings = prevSettingsArray == null || prevSettingsArray.Length == 0
                ? null
                : (prevSettingsArray[0] as ModComSettings);

            if (curMeasDevSettings != null && prevMeasDevSettings != null)
            {
                bool isSettingsChange = false;
                // Runs once; the loop exists only so break can jump straight to the decision.
                for (; ; )
                {
                    if (prevMeasDevSettings.addrSettings.Count != curMeasDevSettings.addrSettings.Count)
                    {
                        isSettingsChange = true;
                        break;
                    }

                    for (int i = 0; i < curMeasDevSettings.addrSettings.Count; i++)
                    {
                        // Compared by index, so the same locations in another order count as a
                        // change.
                        if (prevMeasDevSettings.addrSettings[i].Aga2Location == curMeasDevSettings.addrSettings[i].Aga2Location)
                            continue;

                        isSettingsChange = true;
                        break;
                    }
                    break;
                }

                if (!isSettingsChange)
                {
                    return;
                }
            }

            // Without current settings the paths are null and the adapter wraps a null collection.
            var addressBasePaths = curMeasDevSettings?.GetArrayPathAddrBase(shellProvider);
            // Replace overwrites any earlier registration, so later resolves get this adapter.
            GlobalSettings.Container.RegisterInstance<IAddressBaseCollectionAdapter>(new AddressBaseCollectionAdapter(
                addressBasePaths != null
                    ? BaseLoader.LoadBaseCollectionAga2Web(
                    addressBasePaths, null)
                    : null), IfAlreadyRegistered.Replace);
        }
    }
}
