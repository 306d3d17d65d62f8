/*
 * Connects the UI device selector to the modules linked around it. Each method except the three
 * route pass-throughs runs inside Shell.InCrossWorking, tagged with typeof(IDeviceSelector).
 * Several methods find the module linked to this one as a device data handler, create a shell
 * provider for it and hand the call over, returning null or false when no handler is linked. The
 * aggregating methods walk a chain of handler, then linked data bases, then linked device
 * providers, and merge what they return into one set. The route editing members forward to the
 * base class.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes.ModuleProviders;
using System;
using System.Collections.Generic;
using System.Linq;
using DeviceID = System.Guid;
using ChannelID = System.Guid;
using IDeviceDataHandler = GarraTix.IDeviceDataHandler;
using IDeviceProvider = GarraTix.IDeviceProvider;
using IDeviceSelectorProvider = GarraTix.UI.ModuleProviders.IDeviceSelectorProvider;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    /// <summary>
    /// Implements the UI and core selector interfaces on top of the shared base provider, which
    /// supplies Shell, InstalledModule and the route operations.
    /// </summary>
    public class DeviceSelectorProvider : ZennoDor.Classes.ModuleProviders.DeviceSelectorProvider, GarraTix.UI.ModuleProviders.IDeviceSelectorProvider, GarraTix.ModuleProviders.IDeviceSelectorProvider
    {
        /// <summary>
        /// All state is held by the base class, which gets the shell and this module's installation
        /// record.
        /// </summary>
        internal DeviceSelectorProvider(ZennoDor.ShellProvider shell, ZennoDor.InstalledModule installedModule) : base(shell, installedModule)
        {
        }

        /// <summary>
        /// The handler is called with a shell provider made for the handler's own installation, not
        /// with this module's Shell. The result is null when no handler is linked.
        /// </summary>
        public OnlineInfo[] GetOnlineInfoArray(DeviceID deviceID)
           => Shell.InCrossWorking(() =>
              {
                  var deviceDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                  return deviceDataHandler != null ?
                      ((IDeviceDataHandler)deviceDataHandler.Module).GetOnlineInfoArray(deviceDataHandler.CreateShellProvider(Shell), deviceID) : null;
              },
              typeof(IDeviceSelector));

        /// <summary>
        /// This is the batch form of the lookup above, with the same null result when no handler is
        /// linked.
        /// </summary>
        public Dictionary<DeviceID, OnlineInfo[]> GetOnlineInfoArray(IEnumerable<DeviceID> guids)
            => Shell.InCrossWorking(() =>
            {
                var deviceDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                return deviceDataHandler != null ?
                    ((IDeviceDataHandler)deviceDataHandler.Module).GetOnlineInfoArray(deviceDataHandler.CreateShellProvider(Shell), guids) : null;
            },
            typeof(IDeviceSelector));

        public HashSet<ChannelID> GetReceivingArray()
            => Shell.InCrossWorking(() =>
            {
                // The set removes duplicate channel IDs across providers. For example, results
                // {A,B} and {B,C} merge into {A,B,C}.
                HashSet<ChannelID> channelNumberList = new HashSet<ChannelID>();
                var installedModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                // Only linked modules that implement IDeviceDataBase are followed further, and
                // from those only modules that implement IDeviceProvider add channels. Modules
                // that fail either check are skipped without a warning.
                if (installedModule != null)
                    foreach (var installedModuleDeviceDataHandler in installedModule.GetLinkedModules(typeof(IDeviceDataHandler)))
                    {
                        if (installedModuleDeviceDataHandler.Module is IDeviceDataBase)
                            foreach (var installedModuleDeviceDataBase in installedModuleDeviceDataHandler.GetLinkedModules(typeof(IDeviceDataBase)))
                            {
                                if (installedModuleDeviceDataBase.Module is IDeviceProvider)
                                {
                                    var channelNumbers = ((IDeviceProvider)installedModuleDeviceDataBase.Module).GetReceivingArray(installedModuleDeviceDataBase.CreateShellProvider(Shell));
                                    // A null array from a provider is ignored rather than passed
                                    // to UnionWith.
                                    if (channelNumbers != null)
                                        channelNumberList.UnionWith(channelNumbers);
                                }
                            }
                    }
                else
                    Shell.Logger.LogWarn("Нет обработчика данных, связанного с модулем.",
                        new object[] { "Для получения массива номеров каналов обработчику данных нескольких устройств", typeof(IDeviceDataHandler), InstalledModule.Name });
                // An empty set is returned when no handler is linked, unlike the single-handler
                // lookups, which return null.
                return channelNumberList;
            },
            typeof(IDeviceSelector));

        public HashSet<ChannelID> GetMessageArray()
            => Shell.InCrossWorking(() =>
            {
                // The set merges and deduplicates the IDs from every chat module.
                HashSet<ChannelID> urlList = new HashSet<ChannelID>();
                // The search starts from modules linked to this one as selectors, not from the
                // data handler. Only those that are IChat contribute.
                foreach (var installedModule in InstalledModule.GetLinkedModules(typeof(IDeviceSelector)))
                {
                    if (installedModule.Module is IChat chatHandler)
                    {
                        // A null array from a chat module is skipped.
                        ChannelID[] urls = chatHandler.GetMessageArray(installedModule.CreateShellProvider(Shell));
                        if (urls != null)
                            urlList.UnionWith(urls);
                    }
                }
                return urlList;
            },
            typeof(IDeviceSelector));

        public void RequestDataForElements(GroupOrElementInfo[] elements)
            => Shell.InCrossWorking(() =>
            {
                // The chain handed to the base helper is the same handler, data base, provider
                // path that SetRouteStatus walks by hand.
                var deviceProviders = GetModulesByChain(typeof(IDeviceDataHandler), typeof(IDeviceDataBase), typeof(IDeviceProvider));
                if (deviceProviders.Any())
                {
                    // Each module found is cast to the UI provider interface, so it must implement
                    // GarraTix.UI.IDeviceProvider as well as the core interface used in the chain.
                    // The same elements array goes to every provider.
                    foreach (var provider in deviceProviders)
                    {
                        ((GarraTix.UI.IDeviceProvider)provider.Module).RequestDataForElements(provider.CreateShellProvider(Shell), elements);
                    }
                }
                else
                {
                    // The method logs this warning and returns only when the chain yields no
                    // provider at all.
                    Shell.Logger.LogWarn("Не найден обработчик данных устройства, связанный с модулем.",
                        new object[] { "Запроса данных на устройствах", typeof(IDeviceProvider), InstalledModule.Name });
                }
            },
            typeof(IDeviceSelector));

        public object GetStatusImages(ImagesSize imagesSize)
            => Shell.InCrossWorking(() =>
            {
                var deviceDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                // The as-cast turns a result that is not an ImageCollection into null, the same as
                // a missing handler.
                var images = deviceDataHandler != null ?
                    ((GarraTix.UI.IDeviceDataHandler)deviceDataHandler.Module).GetStatusImages(deviceDataHandler.CreateShellProvider(Shell), imagesSize) as GarraTix.Extenders.ImageCollection : null;
                // A non-null collection is passed through createCopy before it is returned. Null
                // stays null.
                return images == null ? null : Extenders.OtherExtenders.createCopy(images);
            },
            typeof(IDeviceSelector));

        bool IDeviceSelectorProvider.IsEnableAreaCalculation(DeviceID deviceID)
            => Shell.InCrossWorking(() =>
            {
                var deviceDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                // The result is false when no handler is linked, because && stops before the cast.
                return deviceDataHandler != null && ((IDeviceDataHandler)deviceDataHandler.Module).IsEnableAreaCalculation(deviceDataHandler.CreateShellProvider(Shell), deviceID); // в том случае, если устройство не поддерживает область расчёта
            },
            typeof(IDeviceSelector));

        /// <summary>
        /// The handler's dictionary is returned as it is, or null when no handler is linked.
        /// </summary>
        Dictionary<DeviceID, OnlineInfo[]> IDeviceSelectorProvider.GetChildrenOnlineInfoArrays(DeviceID deviceID)
            => Shell.InCrossWorking(() =>
            {
                var deviceDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                return deviceDataHandler != null ? ((IDeviceDataHandler)deviceDataHandler.Module).GetChildrenOnlineInfoArrays(deviceDataHandler.CreateShellProvider(Shell), deviceID) : null;
            },
            typeof(IDeviceSelector));

        /// <summary>
        /// The result is null when no handler is linked.
        /// </summary>
        SourceInfo[] IDeviceSelectorProvider.GetSourcesInfo(DeviceID deviceID)
            => Shell.InCrossWorking(() =>
            {
                var deviceDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                return deviceDataHandler != null ? ((IDeviceDataHandler)deviceDataHandler.Module).GetSourcesInfo(deviceDataHandler.CreateShellProvider(Shell), deviceID) : null;
            },
            typeof(IDeviceSelector));

        /// <summary>
        /// The device, parameter type and image size are passed to the handler unchanged. The
        /// result is null when no handler is linked.
        /// </summary>
        DevPrmTreeListNode[] IDeviceSelectorProvider.GetDevPrmsGroupInfoTreeListNodes(DeviceID deviceID, DevPrmsType devPrmsType, ImagesSize imagesSize)
            => Shell.InCrossWorking(() =>
            {
                var deviceDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                return deviceDataHandler != null ? ((IDeviceDataHandler)deviceDataHandler.Module).GetDevPrmsGroupInfoTreeListNodes(deviceDataHandler.CreateShellProvider(Shell), deviceID, devPrmsType, imagesSize) : null;
            },
            typeof(IDeviceSelector));

        /// <summary>
        /// Unlike the other members, the three route members below do not add an InCrossWorking
        /// wrapper here. They forward straight to the base implementation.
        /// </summary>
        void IDeviceSelectorProvider.DeleteDevPrmsRoutes(DeviceID deviceID, ChannelID[] channelIDArray)
            => base.DeleteDevPrmsRoutes(deviceID, channelIDArray);

        void IDeviceSelectorProvider.SetDevPrmsRoutes(DeviceID deviceID, DevPrmsRouteInfo[] devPrmsRouteInfoArray)
            => base.SetDevPrmsRoutes(deviceID, devPrmsRouteInfoArray);

        LookUpEditItem[] GarraTix.UI.ModuleProviders.IDeviceSelectorProvider.GetRouteTypeDescriptions()
            => base.GetRouteTypeDescriptions();

        void IDeviceSelectorProvider.SetRouteStatus(DeviceID deviceID, int status)
        => Shell.InCrossWorking(() =>
        {
            // The type pattern also rejects null, so a missing handler falls through to the
            // warning branch.
            if (InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler)) is InstalledModule installedDeviceDataHandler)
            {
                foreach (var installedModule in installedDeviceDataHandler.GetLinkedModules(typeof(IDeviceDataHandler)))
                {
                    if (installedModule.Module is IDeviceDataBase)
                        foreach (var installedModuleDeviceDataBase in installedModule.GetLinkedModules(typeof(IDeviceDataBase)))
                        {
                            // As in RequestDataForElements, a provider that passes the core
                            // interface check must also implement the UI interface for the cast to
                            // succeed. Every such provider gets the same device and status.
                            if (installedModuleDeviceDataBase.Module is IDeviceProvider)
                                ((GarraTix.UI.IDeviceProvider)installedModuleDeviceDataBase.Module).SetRouteStatus(installedModuleDeviceDataBase.CreateShellProvider(Shell),
                                    deviceID, status);
                        }
                }
            }
            else
                Shell.Logger.LogWarn("Нет обработчика данных, связанного с модулем.",
                    new object[] { "Для установки статуса расчетов для устройства", typeof(IDeviceDataHandler), InstalledModule.Name });
        },
        typeof(IDeviceSelector));
    }
}
