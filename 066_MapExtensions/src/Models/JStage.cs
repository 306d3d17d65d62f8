/*
 * Builds one stage of a trip for the client: its name, caption, parent group, display image, one
 * JStageItem row per entry of the stage arrays, and a row of totals. The constructor reads the
 * stage parameter info and the trip's module list and resolves the image through getImage. It then
 * creates each row by passing the same trip parameters, status info, trip start time, address base
 * and notes down to JStageItem. The parameterless constructor is for serialization.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Builders;
using DBLayer;
using Map.Extensions.Extenders;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Map.Extensions.Models
{
    public sealed class JStage
    {
        /// <summary>
        /// Pairs an image name with a flag that tells whether it is the empty placeholder.
        /// </summary>
        private class GetImageResult
        {
            readonly internal bool Empty;
            readonly internal string Image;
            internal GetImageResult(string image, bool isEmpty)
            {
                Empty = isEmpty;
                Image = image;
            }
        }
        /// <summary>
        /// Название этапа
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Отображаемое название
        /// </summary>
        public string Caption { get; set; }
        /// <summary>
        /// Путь к изображению
        /// </summary>
        public string Image { get; set; }
        /// <summary>
        /// Изображение отсутствует
        /// </summary>
        public bool ImageEmpty { get; set; }
        /// <summary>
        /// Псевдоним этапа для использования в правилах валидации
        /// </summary>
        public string Alias { get; set; }
        public int StatusDefinedBy { get; set; }
        /// <summary>
        /// Родительская группа
        /// </summary>
        public string Parent { get; set; }
        /// <summary>
        /// Родительская группа
        /// </summary>
        public string ParentCaption { get; set; }
        /// <summary>
        /// Если этот флаг установлен в 'true', то этап содержит данные по значениям тех же параметров, что хранятся в корневом трипе.
        /// В клиенте можно открыть столбцы с этими данными, но они будут считываться из корневого трипа
        /// </summary>
        public bool ColumnsInherited { get; set; }
        /// <summary>
        /// Строки этапа
        /// </summary>
        public JStageItem[] Items { get; set; }
        /// <summary>
        /// Итоговые значения
        /// </summary>
        public object[] Total { get; set; }
        [Obsolete("ONLY FOR SERIALIZATION")]
        public JStage() { }
        /// <summary>
        /// Module info is matched by the stage parameter's name, falling back to the parent group's
        /// name when nothing matches and a parent exists; smi may still be null, which getImage
        /// handles.
        /// </summary>
        internal JStage(string name, StageArrays stageArrays, DevPrmInfo stagePrmInfo, TrackStatusesInfo tsi, DateTime tripSDUTC, TripInitParms tip, AddressBaseAga2.SettingsFindAddressCollection addrBase, DBNote[] notes)
        {
            Name = name;
            Alias = stagePrmInfo.alias;
            var smi = tip.modules.FirstOrDefault(w => w.Parameter == stagePrmInfo.name);
            if (smi == null && stagePrmInfo.parentGroup != null)
            { smi = tip.modules.FirstOrDefault(w => w.Parameter == stagePrmInfo.parentGroup.name); }
            StatusDefinedBy = (int)stagePrmInfo.onStatusesDefined;
            var img = getImage(smi, stagePrmInfo);
            Image = img.Image;
            ImageEmpty = img.Empty;
            Caption = stagePrmInfo.param ?? stagePrmInfo.caption;
            // Parent becomes an empty string when there is no parent group, while ParentCaption
            // stays null in that case.
            Parent = stagePrmInfo.parentGroup?.name ?? "";
            ParentCaption = stagePrmInfo.parentGroup?.caption;
            var items = new List<JStageItem>();
            for (int i = 0; i < stageArrays.stagesInfoArray.Length; i++)
            {
                // The object initializer runs after the JStageItem constructor, so Index and
                // IndexDesc end up as the 1-based position i + 1, replacing item.index set inside;
                // the row's Label was already built from item.index and keeps that value.
                items.Add(new JStageItem(Name, tip, tsi, stageArrays, i, tripSDUTC, addrBase, notes) { Index = i + 1, IndexDesc = (i + 1).ToString() });
            }
            Items = items.ToArray();
            // Totals are computed over the whole stage arrays, then formatted with the same trip
            // parameters and address base as the row values.
            Total = CarTrackExtenders.GetTotalStage(stageArrays, tip.initComputeInfo).ConvertValues(tip, addrBase);
        }
        /// <summary>
        /// Picks the stage image in this order: the module's image, else the first image name of
        /// the first status info, else a fixed image chosen by how statuses are defined. Only the
        /// final default case marks the image as empty, so route-type and driver stages get a real
        /// picture.
        /// </summary>
        private GetImageResult getImage(StageModuleInfo smi, DevPrmInfo stagePrmInfo)
        {
            var result = "";
            if (smi != null)
            { result = smi.Image; }
            else
            { result = stagePrmInfo.onStatusesInfo?.FirstOrDefault()?.imageNames?.FirstOrDefault() ?? ""; }
            if (string.IsNullOrEmpty(result))
            {
                switch (stagePrmInfo.onStatusesDefined)
                {
                    case StatusesDefinedType.RouteType:
                        return new GetImageResult("Geo zone 2.png", false);
                    case StatusesDefinedType.Driver:
                        return new GetImageResult("Driver check 1.png", false);
                    default:
                        return new GetImageResult("Empty.png", true);
                }
            }
            else
                return new GetImageResult(result, false);
        }
    }
}
