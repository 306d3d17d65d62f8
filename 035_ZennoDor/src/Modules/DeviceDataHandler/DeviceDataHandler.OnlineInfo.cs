/*
 * Serves per-element online state, settings validators and filtered time ranges for the device
 * data handler. Every guid lookup goes through getHandlerOnlineInfo against handlerOnlineInfoDict,
 * so a guid with no entry maps to null instead of failing. The single, batch and group-children
 * queries differ only in which guids they ask for and in how they report empty results. The two
 * time methods run a time filter over draft or loader data. They then set first and last times
 * only where those are still unset, and store or return the filtered time array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MsgPack.Serialization;
using Polenter.Serialization;
using GarraTix;
using System.Drawing.Imaging;
using System.Diagnostics;
using DryIoc;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        /// <summary>
        /// Keeps the input order, and each entry is created as a Switch status with a trailing zero
        /// argument. Null or empty input gives null, not an empty array.
        /// </summary>
        private DevSwitchPrmStatusInfo[] toDevSwitchPrmStatusInfoArray(List<SwitchStatusProps> list)
        {
            if ((list == null) || (list.Count == 0)) return null;
            var index = 0;
            var array = new DevSwitchPrmStatusInfo[list.Count];
            foreach (SwitchStatusProps p in list)
            {
                array[index++] = CreateDevSwitchPrmStatusInfoFunc(p.caption, p.color, StatusesDefinedType.Switch, p.oper, p.value, p.image, 0);
            }

            return array;
        }

        /// <summary>
        /// Group elements get four validators and data tasks get one. Any other type gets an empty
        /// sequence, never null, so callers can enumerate the result directly.
        /// </summary>
        public IEnumerable<ISettingsValidator> GetValidators(ElementType elementType, SettingsValidatorParams validatorPrm)
        {
            switch (elementType)
            {
                case ElementType.Group:
                    return new ISettingsValidator[]
                    {
                        new CorrByPrmsSettingsValidator(validatorPrm),
                        new TrackColoringSettingsValidator(validatorPrm),
                        new RoutesSettingsValidator(validatorPrm),
                        new CalcPrmsSettingsValidator(validatorPrm)
                    };
                case ElementType.DataTask:
                    return new ISettingsValidator[]
                    {
                        new TasksSettingsValidator(validatorPrm)
                    };
            }
            return Enumerable.Empty<ISettingsValidator>();
        }

        /// <summary>
        /// A null dictionary and a missing guid both give null.
        /// </summary>
        public static HandlerOnlineInfo getHandlerOnlineInfo(Dictionary<Guid, HandlerOnlineInfo> handlerOnlineInfoDict, Guid guid)
        {
            if ((handlerOnlineInfoDict != null) &&
                handlerOnlineInfoDict.TryGetValue(guid, out var handlerOnlineInfo)) return handlerOnlineInfo;

            return null;
        }

        public OnlineInfo[] GetOnlineInfoArray(IZennoDor shellProvider, Guid guid)
        {
            var handlerOnlineInfo = getHandlerOnlineInfo(handlerOnlineInfoDict, guid);
            return handlerOnlineInfo == null ? null : handlerOnlineInfo.onlineInfoArray;
        }

        public Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(IZennoDor shellProvider, IEnumerable<Guid> guids)
        {
            // Null or empty input gives null. Otherwise every guid becomes a key, with a null
            // value when it has no online info. A guid repeated in the input makes Dictionary.Add
            // throw ArgumentException.
            if ((guids == null) || (!guids.Any())) return null;
            var dict = new Dictionary<Guid, OnlineInfo[]>();
            foreach (var guid in guids)
            {
                var handlerOnlineInfo = getHandlerOnlineInfo(handlerOnlineInfoDict, guid);
                dict.Add(guid, handlerOnlineInfo == null ? null : handlerOnlineInfo.onlineInfoArray);
            }
            return dict;
        }

        public Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(IZennoDor shellProvider, Guid guid)
        {
            var groupInfo = shellProvider.GetElementNodeInfo(ElementType.Group, guid);

            if ((groupInfo == null) || (groupInfo.Children == null) || (groupInfo.Children.Length == 0)) return null;

            var dict = new Dictionary<Guid, OnlineInfo[]>();

            // Only children of type DataLoadingTask are collected. A group with none of them
            // yields null rather than an empty dictionary.
            foreach (var childInfo in groupInfo.Children.Where(i => i.type == ElementType.DataLoadingTask))
            {
                var handlerOnlineInfo = getHandlerOnlineInfo(handlerOnlineInfoDict, childInfo.GUID);
                dict.Add(childInfo.GUID, handlerOnlineInfo == null ? null : handlerOnlineInfo.onlineInfoArray);
            }

            return dict.Count <= 0 ? null : dict;
        }

        [MessagePackIgnore, ExcludeFromSerialization]
        internal string currentLocale => GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale;

        ITimeFiltrationSettings IDeviceDataHandler.GetAffectTimeSettings(IZennoDor shellProvider, Guid guid)
        {
            var settings = shellProvider.GetMySettings(SettingsType.Correction, ElementType.Group, guid, InheritType.FromGroup);
            // Reads the first correction settings entry, inherited from the group. The cast throws
            // if that entry is not a FltrCorrSettings.
            return settings == null ? null : ((FltrCorrSettings)settings[0]).timeFiltrationSettings;
        }
        void IDeviceDataHandler.SetDTArrayFromDraft(LoaderDraftInfo loaderDraftInfo, object settings)
        {
            DateTime[] dtArray = FilterDraftTimes((TimeFiltrationSettings)settings, loaderDraftInfo, out var firstIndex, out var lastIndex);

            // A negative firstIndex means no time passed the filter, so firstDT and lastDT stay as
            // they are. The filtered array is still stored below in every case.
            if (firstIndex >= 0)
            {
                if (!loaderDraftInfo.firstDT.HasValue)
                {
                    loaderDraftInfo.firstDT = dtArray[firstIndex];
                }
                if (!loaderDraftInfo.lastDT.HasValue)
                {
                    loaderDraftInfo.lastDT = dtArray[lastIndex];
                }
            }

            loaderDraftInfo.udt = dtArray;
        }
        Tuple<DateTime[], HandlerArrays, TimeSpan> IDeviceDataHandler.SetTimeDependentValues(IZennoDor shellProvider, LoaderInfo[] loaderInfoArray, object settings)
        {
            var totalCount = loaderInfoArray.Sum(i => i.count);
            // Zero records across all loaders returns null before anything is allocated. Otherwise
            // HandlerArrays is sized to the summed counts; for example, counts 3 and 5 give 8.
            if (totalCount == 0) return null;

            var sw = new Stopwatch();
            sw.Start();

            var harr = new HandlerArrays(totalCount);
            DateTime[] udtArray = FiltrationDT((TimeFiltrationSettings)settings, loaderInfoArray, harr);

            // The first filtered time goes only to the first loader and the last time only to the
            // last loader, and values already set are kept.
            if (harr.firstIndex >= 0)
            {
                if (!loaderInfoArray.First().firstDT.HasValue)
                {
                    loaderInfoArray.First().firstDT = udtArray[harr.firstIndex];
                }
                if (!loaderInfoArray.Last().lastDT.HasValue)
                {
                    loaderInfoArray.Last().lastDT = udtArray[harr.lastIndex];
                }
            }

            sw.Stop();
            return new Tuple<DateTime[], HandlerArrays, TimeSpan>(udtArray, harr, sw.Elapsed);
        }
        /// <summary>
        /// The base version reports no image format, and a derived handler can override it to
        /// supply one.
        /// </summary>
        public virtual ImageFormat GetImageFormat(DevPrmInfoExpData devPrmsInfo) => null;
    }
}
