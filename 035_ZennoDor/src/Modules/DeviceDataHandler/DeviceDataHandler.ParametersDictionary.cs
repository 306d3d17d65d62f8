/*
 * Builds the grid column and band layout and the name-to-type map for device parameters, and sorts
 * calculation variables into groups. addColumn is called once per parameter in display order, and
 * its ref arguments carry state from one call to the next. That state lets a first value and its
 * matching final value, or two stacked multi-row parameters, share one two-row band. Other
 * parameters get a band of their own. GetParametersDictionary inspects the parameter settings of
 * every calculation algorithm config, resolves a type for each parameter name and merges the
 * result with the fixed types in prmsInfoColumnNameTypes. addParemtersToList feeds variables to
 * add, which uses the previously placed group name as an anchor for where unnamed groups go.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using GarraTix;
using ZennoDor.Classes;
using Maler;
using ZennoDor.SchemeStorage;

using System.Runtime.InteropServices;



namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Модуль, производящий предварительную обработку получаемых от устройства пакетов
    /// </summary>
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        /// <summary>
        /// Добавляет колонку с info в массив columns
        /// </summary>
        /// <param name="info">информация о параметре устройства</param>
        /// <param name="bands">список всех бэндов грида</param>
        /// <param name="columns">список всех колонок грида</param>
        /// <param name="bandRowCount">количество строк бэндов в заголовке грида</param>
        /// <param name="lastAddValueType">тип добавленных значений предыдущего параметра</param>
        /// <param name="lastParamName">имя параметра предыдущей добавленной колонки</param>
        /// <param name="lastBandInfo">информация о последнем добавленном бэнде</param>
        void addColumn(DevPrmInfo info, List<AGBandInfo> bands, List<AGColumnInfo> columns, ref int bandRowCount
            , ref AddValueType lastAddValueType, ref string lastParamName
            , ref AGBandInfo lastBandInfo)
        {
            //параметр не отображается
            if (info.row == ValueRow.None)
                return;

            // The field name comes from getPrmName, so the first, final and difference values of
            // one parameter get distinct names, such as "Speed_FirstValue" and "Speed_FinalValue".
            var columnInfo = new AGColumnInfo(getPrmName(info));
            columns.Add(columnInfo);

            //выравнивание в колонке
            columnInfo.hAlignment =
                info.hAlignment == HAlignment.Auto ?
                info.returnType == ReturnType.ReturnAsDateTime ? HAlignment.center //это время или дата
                : info.returnType == ReturnType.ReturnAsDouble4 || info.returnType == ReturnType.ReturnAsDouble1 //это число
                || (!string.IsNullOrEmpty(info.format) && info.format.First() == '[' && info.format.Last() == ']') //или формат 
                ? HAlignment.right //число или формат - выравниваем по правому краю
                : HAlignment.left //текст без формата - выравниваем по левому краю
                :
                info.hAlignment;

            // arr_columnNameAdd is indexed by the numeric value of addValueType, so it needs an
            // entry for each AddValueType member that reaches this line.
            columnInfo.caption = info.caption + arr_columnNameAdd[(int)info.addValueType];

            //задается ширина колонки
            columnInfo.width = info.columnWidth;


            // определяется, как параметр будет отображаться в заголовке
            var row = ValueRow.Default;
            // A MultyRows parameter keeps its row mode here only when its name differs from the
            // previous column's name. The switch below still takes the row mode from info for
            // difference values and plain values.
            if (info.row == ValueRow.MultyRows && lastParamName != info.name)
            {
                row = info.row;
            }


            // Updates the pairing state in lastAddValueType. A FinalValue counts as paired only
            // right after a FirstValue with the same name, and a DiffValue only right after such a
            // paired FinalValue. Anything else falls back to OnlyFinalValue and is laid out as a
            // standalone column.
            switch(info.addValueType)
            {
                case AddValueType.FirstValue:

                    // For a first value the second switch takes its default branch, so its
                    // placement depends only on row.
                    lastAddValueType = info.addValueType;
                    break;


                case AddValueType.FinalValue:

                    {
                        // Example: Speed/FirstValue followed by Speed/FinalValue gives FinalValue.
                        // A FinalValue after a different parameter, or one with no first value,
                        // becomes OnlyFinalValue.
                        lastAddValueType =
                            (lastAddValueType == AddValueType.FirstValue
                            && lastParamName == info.name //таких параметров должно быть два - начальное и конечное значения
                            ) ?

                            info.addValueType : AddValueType.OnlyFinalValue;

                        break;
                    }

                case AddValueType.DiffValue:

                    {
                        // Example: Speed first, final, then diff gives DiffValue. If Speed's final
                        // value had no first value before it, the state is OnlyFinalValue, so the
                        // diff falls back to OnlyFinalValue too.
                        lastAddValueType =
                            (lastAddValueType == AddValueType.FinalValue
                            && lastParamName == info.name //таких параметров должно быть два - конечное значение и разница
                            ) ?

                            info.addValueType : AddValueType.OnlyFinalValue;
                        row = info.row;

                        break;
                    }
                default:

                    {
                        // Any other value kind resets the pairing state and uses its own row mode.
                        lastAddValueType = AddValueType.OnlyFinalValue;
                        row = info.row;
                        break;
                    }
            }


            // Stays true unless the column is merged into the previous band. The bands list and
            // lastBandInfo are replaced only while it stays true.
            bool bCreateNewBand = true;

            switch (lastAddValueType)
            {
                // lastBandInfo here is the band that received the matching first value in the
                // previous call, so it is not null. The first value stays on header row 0 and the
                // final value goes to row 1.
                case AddValueType.FinalValue:

                    {
                        // начальное и конечное значения объединяются под общим бэндом
                        lastBandInfo.name = "<|3|" + info.name;
                        lastBandInfo.caption = info.caption;
                        columnInfo.rowIndex = 1;
                        bandRowCount = 2;
                        bCreateNewBand = false;

                        break;
                    }

             
                case AddValueType.DiffValue:

                    {
                        // A paired difference column spans both header rows. It still goes through
                        // the new-band path below.
                        columnInfo.rowCount = 2;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }


            if (bCreateNewBand)
            {
                switch (row)
                {
                    case ValueRow.OneRow:

                        {
                            //параметр в колонке занимает всё доступное пространство по высоте
                            columnInfo.rowCount = 2;
                            break;
                        }

                    case ValueRow.MultyRows:

                        {
                            // если предыдущая колонка это параметр, который имеет 2 значения Min \ Max - надо его объединить с текущим
                            if (lastBandInfo != null)
                            {
                                // The band's last column is the previous call's column, because
                                // every call ends by adding its column to lastBandInfo. A merge is
                                // allowed only when that column sits alone on the top header row:
                                // index 0 and one row high.
                                AGColumnInfo prevInfo = lastBandInfo.columns.Last();

                                // проверяем условия объединения:
                                if (prevInfo.rowIndex == 0 && prevInfo.rowCount == 1)
                                {
                                    DevPrmInfo prevPrm = prevInfo.prmInfo;

                                    //будем объединять текущий столбец с предыдущим, подгоним для этого бэнд и колонку
                                    lastBandInfo.name = "<|3|" + prevInfo.fieldName + columnInfo.fieldName;
                                    // Example: previous caption "Min" and current caption "Max"
                                    // give the band caption "Min" plus its suffix, the separator,
                                    // then "Max" plus its suffix. The band name joins both field
                                    // names.
                                    lastBandInfo.caption = string.Format("{0}{1}{2}",
                                        prevPrm.caption + arr_columnNameAdd[(int)prevPrm.addValueType],
                                        str_columnNameSeparator,
                                        info.caption + arr_columnNameAdd[(int)info.addValueType]);
                                    // The current column goes on the second header row under the
                                    // previous one, and the header grows to two band rows.
                                    columnInfo.rowIndex = 1;
                                    bandRowCount = 2;
                                    bCreateNewBand = false;
                                }
                            }

                            break;
                        }

                    default:
                        {
                            break;
                        }
                }
            }


            // если слить столбцы не получилось, то создаём отдельный бэнд
            if (bCreateNewBand)
            {
                // The band name is the field name with the same "<|3|" prefix used for merged
                // bands. The band caption is the full column caption, suffix included.
                lastBandInfo = new AGBandInfo("<|3|" + columnInfo.fieldName, columnInfo.caption);
                bands.Add(lastBandInfo);
            }


            // Stored for the next call's pairing check and MultyRows check.
            lastParamName = info.name;

            columnInfo.prmInfo = info; //Чтобы потом проще было
            // lastBandInfo is either the band just created or the previous band this column was
            // merged into.
            lastBandInfo.columns.Add(columnInfo);

        }

        /// <summary>
        /// Returns a map from column name to .NET type for every parameter produced by the calc
        /// configs, plus the fixed columns.
        /// </summary>
        public Dictionary<string, Type> GetParametersDictionary(IZennoDor shellProvider, DevPrmsType type)
        {
            var variableNamesAndTypes = new Dictionary<string, ReturnType>();
            var calcConfigs = shellProvider.GetElementNodes(ElementType.calcAlgorithmConfig);
            // The common settings are the first element of the application-level result, cast, so
            // that element has to be a ModComSettings.
            var settings = (ModComSettings)shellProvider.GetMySettings(SettingsType.modCommonSettings,
                ElementType.application)[0];


            foreach (var calcConfig in calcConfigs)
            {
                var prmSettings = shellProvider.GetMySettings(SettingsType.calcPrmsSettings, ElementType.calcAlgorithmConfig,
                    calcConfig.GUID, InheritType.justThis);

                // Configs with no settings, fewer than two entries or a null first entry are
                // skipped. Only the first entry is used below.
                if (prmSettings is null || prmSettings.Length < 2 || prmSettings.First() is null) continue;

                // Only the first item of the tuple from inspect is used, and it is iterated below.
                var devPrmInfo = inspect(calcConfig.GUID, type, settings,
                    (CalcPrmsSettings)prmSettings[0], null).Item1;

                if (devPrmInfo is null) continue;

                foreach (var prm in devPrmInfo)
                {
                    // An element that is not a DevPrmInfo is expanded through its devPrmInfoArray,
                    // so nested parameters are flattened into the same map.
                    if (prm is DevPrmInfo p)
                        addDevePrm(variableNamesAndTypes, p);
                    else
                        foreach (var d in prm.devPrmInfoArray)
                            addDevePrm(variableNamesAndTypes, d);
                }
            }

            // The fixed column types come first. addDevePrm skips their names, so ToDictionary
            // never meets a duplicate key. Each ReturnType is turned into a Type by passing its
            // enum name to DataLoader.Converter.StringToType.
            return prmsInfoColumnNameTypes.Concat(variableNamesAndTypes)
                .ToDictionary(i => i.Key, i => DataLoader.Converter.StringToType(i.Value.ToString()));
        }

        static void addDevePrm(Dictionary<string, ReturnType> dic, DevPrmInfo d)
        {
            var name = getPrmName(d);
            // The names of fixed columns keep their predefined type.
            if (prmsInfoColumnNameTypes.ContainsKey(name)) return;

            calculateRealType(d, out var type, out var updatedType, out var unsafeResult);
            // A name met again, for example from another calc config, gets the entry of
            // typesCastTable at its stored type and the new type. A new name gets the diagonal
            // entry for its own type.
            if (dic.ContainsKey(name))
                dic[name] = DevPrmInfo.typesCastTable[(int)dic[name], (int)updatedType];
            else
                dic.Add(name, DevPrmInfo.typesCastTable[(int)updatedType, (int)updatedType]);
        }


        /// <summary>
        /// For a difference value, type comes from arithmReturnTypes indexed by the return type;
        /// otherwise it is the return type itself. newType is forced to ReturnAsDouble4 whenever
        /// unsafeResult is set.
        /// </summary>
        static void calculateRealType(DevPrmInfo thisDevPrmInfo, out ReturnType type, out ReturnType newType,
            out bool unsafeResult)
        {
            //Вот что здесь.. для того, что бы правильно на конечном этапе указать тип данного параметра.


            //если прибавляется перепад, то тип перепада
            var finalType = thisDevPrmInfo.addValueType == AddValueType.DiffValue
                ? DevPrmInfo.arithmReturnTypes[(int)thisDevPrmInfo.returnType]
                : thisDevPrmInfo.returnType;
            // DateTime parameters are never marked unsafe. Others are unsafe when their format is
            // wrapped in square brackets, the same test addColumn uses for right alignment, or
            // when the value is defined by status value or by any status 1–9 value.
            unsafeResult = thisDevPrmInfo.returnType != ReturnType.ReturnAsDateTime
                && (
                //формат - или
                (!string.IsNullOrEmpty(thisDevPrmInfo.format)
                    && thisDevPrmInfo.format.First() == '[' && thisDevPrmInfo.format.Last() == ']')
                //значение определяется по статусам
                || thisDevPrmInfo.onStatusesDefined == StatusesDefinedType.byStatusValue
                || thisDevPrmInfo.onStatusesDefined == StatusesDefinedType.byStatus1Value
                || thisDevPrmInfo.onStatusesDefined == StatusesDefinedType.byStatus2Value

                || thisDevPrmInfo.onStatusesDefined == StatusesDefinedType.byStatus3Value
                || thisDevPrmInfo.onStatusesDefined == StatusesDefinedType.byStatus4Value
                || thisDevPrmInfo.onStatusesDefined == StatusesDefinedType.byStatus5Value
                || thisDevPrmInfo.onStatusesDefined == StatusesDefinedType.byStatus6Value
                || thisDevPrmInfo.onStatusesDefined == StatusesDefinedType.byStatus7Value
                || thisDevPrmInfo.onStatusesDefined == StatusesDefinedType.byStatus8Value
                || thisDevPrmInfo.onStatusesDefined == StatusesDefinedType.byStatus9Value
                );

            type = finalType;
            // Example: a ReturnAsDouble1 parameter with format "[x]" gets type ReturnAsDouble1 but
            // newType ReturnAsDouble4.
            newType = unsafeResult
                ? ReturnType.ReturnAsDouble4
                : finalType;   //Всё безопасно?
        }



        /// <summary>
        /// Возвращает имя параметра для DevPrmInfo
        /// </summary>
        /// <param name="info">Объект DevPrmInfo</param>
        /// <returns>Имя параметра или имя параметра + значение AddValueType.ToString() если параметр
        /// является сложным</returns>
        static string getPrmName(DevPrmInfo info) => info.addValueType == AddValueType.OnlyFinalValue
                ? info.name
                : $"{info.name}_{info.addValueType.ToString()}";


        /// <summary>
        /// Вспомогательная функция для добавления параметров в список.
        /// </summary>
        /// <param name="parameters">параметры для добавления</param>
        /// <param name="variablesList">список, в котором будут лежать параметры</param>
        /// <param name="addFilter">фильтр</param>
        /// <param name="prevParamName">Имя предыдущего параметра, который содержит в себе
        /// два значения (минимальное - максимальное, начальное - конечное, или другой...)</param>
        static void addParemtersToList(IEnumerable<DeviceParameter> parameters, List<CalcVariableGroupInfo> variablesList,
            ParametersAddFilter addFilter, ref string prevParamName)
        {
            // The filter decides which value kinds each parameter contributes. prevParamName is
            // threaded through every add call, so each variable is placed relative to where the
            // previous one went.
            switch (addFilter)
            {
                case ParametersAddFilter.UsingInTrip:

                    {

                        foreach (var v in parameters)
                        {
                            // For each parameter the order first, final, difference is kept, so
                            // its up to three values are added one after another.
                            if (v.isAddedToTrip(AddToTotal.FirstVal))
                                prevParamName = add(
                                    new CalcVariableInfo(v, addFilter, GarraTix.AddValueType.FirstValue),
                                    variablesList, prevParamName);

                            if (v.isAddedToTrip(AddToTotal.LastVal))
                                prevParamName = add(
                                    new CalcVariableInfo(v, addFilter, GarraTix.AddValueType.FinalValue),
                                    variablesList, prevParamName);

                            if (v.isAddedToTrip(AddToTotal.DiffVal))
                                prevParamName = add(
                                    new CalcVariableInfo(v, addFilter, GarraTix.AddValueType.DiffValue),
                                    variablesList, prevParamName);
                        }

                        break;
                    }

                case ParametersAddFilter.UsingInFinal:

                    {
                        // Only parameters added to the final result by last value contribute, each
                        // as a FinalValue.
                        foreach (var v in parameters.Where(i => i.isAddedToFinal(AddToTotal.LastVal)))
                            prevParamName = add(
                                new CalcVariableInfo(v, addFilter, GarraTix.AddValueType.FinalValue),
                                variablesList, prevParamName);

                        break;
                    }

                default:

                    {
                        // Any other filter adds each parameter once as OnlyFinalValue.
                        foreach (var v in parameters)
                            prevParamName = add(
                                new CalcVariableInfo(v, addFilter,  GarraTix.AddValueType.OnlyFinalValue),
                                variablesList, prevParamName);

                        break;
                    }
            }
        }

        /// <summary>
        /// Puts the variable into the group named by its Desc.groupName. If no such group exists,
        /// it goes into an unnamed group right after the anchor group named prevPrmName. Returns
        /// the anchor for the next call.
        /// </summary>
        static string add(CalcVariableInfo variable, List<CalcVariableGroupInfo> list, string prevPrmName)
        {
            int index = -1;
            int insertIndex = -1;

            // One pass finds the first matching group and the first anchor, comparing names
            // case-insensitively. Null entries and entries without a Desc are skipped, and the
            // loop stops once both are found.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i]?.Desc != null)
                {
                    if (index == -1)
                    {
                        if (string.Compare(variable.Desc.groupName, list[i].Desc.name, true) == 0)
                            index = i;
                    }

                    if (insertIndex == -1)
                    {
                        if (string.Compare(prevPrmName, list[i].Desc.name, true) == 0)
                            insertIndex = i;
                    }


                    if (insertIndex != -1 && index != -1)
                        break;
                }
            }


            CalcVariableGroupInfo group = null;
            if (index >= 0)
            {
                group = list[index];
                // If the anchor is missing (-1) or comes before the target group, the target group
                // becomes the new anchor. Example: list [A, unnamed, B] with groupName B and prev
                // A gives index 2 and insertIndex 0, so the anchor becomes B.
                if (insertIndex < index)
                    prevPrmName = group.Desc.name;
            }
            else
            {
                // With no named group, the slot right after the anchor is used, and a missing
                // anchor (-1) becomes 0, the front of the list. An unnamed group already in that
                // slot is reused, but a named one is not. Example: [A, unnamed, B] with prev A
                // reuses index 1, and the anchor stays A.
                if (++insertIndex < list.Count)
                {
                    group = list[insertIndex];
                    if (group.Desc != null)
                        group = null;
                }

                if (group == null)
                {
                    group = new CalcVariableGroupInfo(null);
                    // insertIndex may equal list.Count, as with an empty list or an anchor at the
                    // end. Insert then appends.
                    list.Insert(insertIndex, group);
                }
            }

            // The variables list is created on first use.
            if (group.Variables == null)
                group.Variables = new List<CalcVariableInfo>(list.Count);


            group.Variables.Add(variable);

            // The returned anchor is meant to be passed as prevPrmName to the next add call.
            return prevPrmName;
        }
    }
}
