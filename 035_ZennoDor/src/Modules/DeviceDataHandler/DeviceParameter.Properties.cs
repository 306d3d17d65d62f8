/*
 * Exposes a device parameter's settings as properties, most backed by private fields, along with
 * read-only views derived from those fields. The return type is not stored as-is: its getter calls
 * effectiveReturnType, so IsNumericType, defaultChartType and hasDynamicStatuses all see the
 * effective value rather than the one last assigned. The settings object is polymorphic; derived
 * properties cast it to SwitchSettings, ModifiableSettings or SpecificSettings and fall back to
 * defaults when it is another type or null. The ordinate and unit captions each have two JSON
 * faces: the multi-language caption object, and a single string that reads and writes only the
 * current-language entry. A static helper runs a filtration expression over the first and last
 * positions of a trip and toggles the update flags of a value the expression rejects.
 */
#region

using MsgPack.Serialization;
using Newtonsoft.Json;
using Polenter.Serialization;
using DryIoc;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;

#endregion

namespace ZennoDor.Modules.DeviceDataHandler;

    /// <summary>
    /// Список с параметрами конкретных устройств
    /// </summary>
    public sealed partial class DeviceParameter : DeviceParametersGroup
{
    /// <summary>
    /// Создан в Дизайнере?
    /// </summary>
    public bool byDesigner
    {
        get
        {
            return _byDesigner;
        }
        set
        {
            _byDesigner = value;
        }
    }

    /// <summary>
    /// Псевдоним
    /// </summary>
    public string alias
    {
        get
        {
            return _alias;
        }
        set
        {
            _alias = value;
        }
    }

    /// <summary>
    /// Название группы
    /// </summary>
    public string groupName
    {
        get
        {
            return _groupName;
        }
        set
        {
            _groupName = value;
        }
    }

    /// <summary>
    /// Выражение, по которому вычисляется параметр
    /// </summary>
    public string expression
    {
        get
        {
            return _expression;
        }
        set
        {
            _expression = value;
        }
    }

    /// <summary>
    /// Формат вывода параметра
    /// </summary>
    public string format
    {
        get
        {
            return _format;
        }
        set
        {
            _format = value;
        }
    }

    /// <summary>
    /// Тип параметра
    /// </summary>
    public GarraTix.DeviceParameterType type
    {
        get
        {
            return _type;
        }
        set
        {
            _type = value;
        }
    }

    /// <summary>The list, the return type and the name under the names 035's online track sheet reads them by; a number: a
    /// value of one of the number types.</summary>
    [Newtonsoft.Json.JsonIgnore] public GarraTix.DevPrmsType ParameterType => list;
    /// <summary>
    /// Reads returnType, so it yields the result of effectiveReturnType, not the raw value stored
    /// by the returnType setter.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore] public GarraTix.ReturnType JudgedReturnType => returnType;
    [Newtonsoft.Json.JsonIgnore] public string Name => name;
    /// <summary>
    /// Also goes through the effective return type and accepts exactly ten numeric kinds; every
    /// other kind gives false, including the On* event kinds and Other.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore] public bool IsNumericType => returnType is GarraTix.ReturnType.Single or GarraTix.ReturnType.Float or GarraTix.ReturnType.Double or GarraTix.ReturnType.Int32
        or GarraTix.ReturnType.UInt32 or GarraTix.ReturnType.Int16 or GarraTix.ReturnType.UInt16 or GarraTix.ReturnType.Byte or GarraTix.ReturnType.SByte or GarraTix.ReturnType.Int64;

    /// <summary>
    /// Тип сгруппированных данных
    /// </summary>
    public GarraTix.DevPrmsType list
    {
        get
        {
            return _list;
        }
        set
        {
            _list = value;
        }
    }

    /// <summary>
    /// Тип сгруппированных данных
    /// </summary>
    public GarraTix.DevPrmsType sepList
    {
        get
        {
            return _sepList;
        }
        set
        {
            _sepList = value;
        }
    }

    public int sepIndex
    {
        get
        {
            return _sepIndex;
        }
        set
        {
            _sepIndex = value;
        }
    }

    public GarraTix.ReturnType returnType
    {
        get
        {
            // The getter returns effectiveReturnType() while the setter stores _returnType, so a
            // value read back can differ from the one just assigned; code that needs the effective
            // type should read this property, not the field.
            return effectiveReturnType();
        }
        set
        {
            _returnType = value;
        }
    }

    /// <summary>
    /// Вид параметра
    /// </summary>
    public GarraTix.DeviceParameterKind kind
    {
        get
        {
            return _kind;
        }
        set
        {
            _kind = value;
        }
    }

    /// <summary>
    /// Передаётся не изменение, а полное обновление?\n
    /// Использовать обновления вместо изменений?
    /// </summary>
    public GarraTix.PackageUpdate packageUpdate
    {
        get
        {
            return _packageUpdate;
        }
        set
        {
            _packageUpdate = value;
        }
    }

    /// <summary>
    /// Ширина колонки
    /// </summary>
    public int columnWidth
    {
        get
        {
            return _columnWidth;
        }
        set
        {
            _columnWidth = value;
        }
    }

    /// <summary>
    /// Ось ординат для синхрограммы
    /// </summary>
    [JsonProperty("_ordinate")]
    public GarraTix.StoreMultiCaption ordinate
    {
        // In JSON this caption object is written under "_ordinate", while the string property
        // named _ordinate below is written under "ordinate"; the two names are crossed on purpose
        // and must stay paired.
        get
        {
            return _ordinateCaption;
        }
        set
        {
            _ordinateCaption = value;
        }
    }

    /// <summary>
    /// Ось ординат для синхрограммы\n
    /// блок для сериализации
    /// </summary>
    [ExcludeFromSerialization][JsonProperty("ordinate")]
    public string _ordinate
    {
        get
        {
            // Returns the caption entry stored under the empty key for currentLanguage; a null
            // caption or a null lookup result both come back as "", so this JSON value is never
            // null.
            GarraTix.StoreMultiCaption caption = ordinate;
            string a = caption == null ? null : GarraTix.MultiCaptionExtenders.get(caption, "", currentLanguage);
            return a ?? "";
        }
        set
        {
            // The caption is created lazily, so the string form can be assigned when no caption
            // object exists yet; only the entry for currentLanguage is overwritten, and entries
            // for other languages stay as they were.
            if (ordinate == null)
            {
                ordinate = new GarraTix.StoreMultiCaption();
            }
            GarraTix.MultiCaptionExtenders.set(ordinate, "", value, currentLanguage);
        }
    }

    /// <summary>
    /// Внутреннее выравнивание колонки
    /// </summary>
    public GarraTix.HAlignment hAlignment
    {
        get
        {
            return _hAlignment;
        }
        set
        {
            _hAlignment = value;
        }
    }

    /// <summary>
    /// Тип итогового значения за поездку
    /// </summary>
    public GarraTix.TotalValueType totalValueType
    {
        get
        {
            return _totalValueType;
        }
        set
        {
            _totalValueType = value;
        }
    }

    /// <summary>
    /// Определяет ряд первого значения данного параметра в таблице AutoGRAPH
    /// </summary>
    public GarraTix.ValueRow row
    {
        get
        {
            return _row;
        }
        set
        {
            _row = value;
        }
    }

    /// <summary>
    /// Настройки параметра для синхрограммы
    /// </summary>
    [MessagePackRuntimeType]
    public TotalSettings settings
    {
        get
        {
            return _settings;
        }
        set
        {
            _settings = value;
        }
    }

    /// <summary>
    /// Единица измерения для графика?
    /// </summary>
    [JsonProperty("_unit")]
    public GarraTix.StoreMultiCaption unit
    {
        get
        {
            return _unitCaption;
        }
        set
        {
            _unitCaption = value;
        }
    }

    /// <summary>
    /// Единица измерения для графика?
    /// блок для сериализации
    /// </summary>
    [JsonProperty("unit")][ExcludeFromSerialization]
    public string _unit
    {
        get
        {
            // Same scheme as _ordinate: a null unit caption or a null lookup result yields "" for
            // the current language.
            GarraTix.StoreMultiCaption caption = unit;
            string a = caption == null ? null : GarraTix.MultiCaptionExtenders.get(caption, "", currentLanguage);
            return a ?? "";
        }
        set
        {
            // Creates the unit caption on first assignment, then overwrites only the
            // current-language entry under the empty key.
            if (unit == null)
            {
                unit = new GarraTix.StoreMultiCaption();
            }
            GarraTix.MultiCaptionExtenders.set(unit, "", value, currentLanguage);
        }
    }

    /// <summary>
    /// The filter runs only for ModifiableSettings with valuesFiltration on, which supply
    /// correctAsm; otherwise a fresh AssemblyContainer is used, and the method acts only if its asm
    /// is non-null. fvci and lvci are passed by ref so that the caller keeps the first- and
    /// last-position evaluators across calls; each is built once, on the first call that finds it
    /// null. Both evaluators get identical construction arguments, and their sizes come from
    /// trip.Length.
    /// </summary>
    private static void fillTripArray_Modifiable_Filtration(int startPos, int endPos, DeviceParameter prm, GarraTix.DataArrays arrays, System.Array[] trip, int index, System.Array[][] usingInTripValues, GarraTix.ValInfoLists tripValLists, GarraTix.ValInfoLists tripUpdLists, int id, ref ValuatorInstance<GarraTix.TripFields> fvci, ref ValuatorInstance<GarraTix.TripFields> lvci, GarraTix.ParameterInitInfo prmInitInfo, GarraTix.TripFieldsParams firstTripFieldsParams, GarraTix.TripFieldsParams lastTripFieldsParams)
    {
        // The slot right after index must hold a ValueUpdateType[] indexed by id; these are the
        // flags the filter may change.
        GarraTix.ValueUpdateType[] updateTypes = trip[index + 1] as GarraTix.ValueUpdateType[];
        // A one-element array lets the invoked expression write its verdict back. It starts false,
        // so if the expression returns without setting it, the value is treated as rejected.
        bool[] proceed = new bool[1];
        ModifiableSettings modifiableSettings = prm.settings as ModifiableSettings;
        AssemblyContainer expasm = modifiableSettings != null && modifiableSettings.valuesFiltration ? modifiableSettings.correctAsm : new AssemblyContainer();
        if (expasm.asm != null)
        {
            if (fvci == null)
            {
                fvci = new ValuatorInstance<GarraTix.TripFields>
                    (
                        expasm, arrays, new GarraTix.ParameterInitInfo(prm.format), arrays.tabularValLists, arrays.tabularUpdLists, GarraTix.ReturnType.OnCommon, prm.UsedParams, trip.Length, tripValLists, tripUpdLists, arrays.usingInTripUpdatedIndexes);
            }
            // The first-position fields get the record before their values load, and are later
            // passed as the argument of the last-position evaluator, so one expression can see
            // both ends of the trip.
            GarraTix.TripFields firstFields = fvci.instance as GarraTix.TripFields;
            // The record must be set before devForDevHandler fills the fields, because devForDevHandler reads the record
            // while it loads values at startPos.
            firstFields.setRecord(firstTripFieldsParams);
            // Values at startPos are loaded only when the expression reads tabular values or
            // updates; otherwise the fields keep only the record just set.
            if (fvci.usesTabularValues || fvci.usesTabularUpdates)
            {
                fvci.setValues(startPos, id, trip, usingInTripValues);
            }
            if (lvci == null)
            {
                lvci = new ValuatorInstance<GarraTix.TripFields>
                    (
                        expasm, arrays, new GarraTix.ParameterInitInfo(prm.format), arrays.tabularValLists, arrays.tabularUpdLists, GarraTix.ReturnType.OnCommon, prm.UsedParams, trip.Length, tripValLists, tripUpdLists, arrays.usingInTripUpdatedIndexes);
            }
            (lvci.instance as GarraTix.TripFields).setRecord(lastTripFieldsParams);
            // Mirrors the first-position load at endPos, for the last-position evaluator.
            if (lvci.usesTabularValues || lvci.usesTabularUpdates)
            {
                lvci.setValues(endPos, id, trip, usingInTripValues);
            }
            // Filtering applies only when this id already carries the Value flag.
            if ((updateTypes[id] & GarraTix.ValueUpdateType.Value) == GarraTix.ValueUpdateType.Value)
            {
                // An exception from the expression is swallowed before proceed is checked, so the
                // flags stay unchanged in that case.
                try
                {
                    lvci.instance.___Invoke(proceed, 0, firstFields);
                    if (!proceed[0])
                    {
                        // XOR flips both bits. Value is known to be set here, so it is always
                        // cleared, while ByExpression is toggled: Value|ByExpression becomes
                        // neither, and Value alone becomes ByExpression.
                        updateTypes[id] ^= GarraTix.ValueUpdateType.ByExpression | GarraTix.ValueUpdateType.Value;
                    }
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Derived from the effective return type, type, kind, lineThickness and hasStatuses, with
    /// OnlyTable as the fallback for every unhandled combination. Example: OnCommon,
    /// Synchro_Numeric_Line, lineThickness 2 and Linear_measure1 give Area, and the same with
    /// lineThickness 0 gives OnlyTable.
    /// </summary>
    [JsonIgnore]
    public GarraTix.ChartType defaultChartType
    {
        get
        {
            GarraTix.ReturnType currentReturnType = returnType;
            switch (currentReturnType)
            {
            case GarraTix.ReturnType.OnCommon:
            case GarraTix.ReturnType.OnTable:
            case GarraTix.ReturnType.OnAddingToTable:
            case GarraTix.ReturnType.OnChanged:
            case GarraTix.ReturnType.OnTrip:
            case GarraTix.ReturnType.OnMinMaxTable:
            case GarraTix.ReturnType.OnMinMaxTableChanged:
            case GarraTix.ReturnType.Other:
                switch (type)
                {
                case GarraTix.DeviceParameterType.Synchro_Numeric_Dots:
                    // For dot-type parameters only the thickness matters; kind is not consulted.
                    if (lineThickness <= 0)
                    {
                        return GarraTix.ChartType.OnlyTable;
                    }
                    return GarraTix.ChartType.Dots;
                case GarraTix.DeviceParameterType.Synchro_Numeric_Mixed:
                    // With statuses, Mixed parameters get status-style charts by kind, unless the
                    // return type is OnTrip with positive thickness. That case, or a parameter
                    // with no statuses, falls through to the shared thickness/kind switch: OnTrip,
                    // thickness 1 and Signal2 give Line.
                    if (!(currentReturnType == GarraTix.ReturnType.OnTrip && lineThickness > 0) && hasStatuses)
                    {
                        switch (kind)
                        {
                        case GarraTix.DeviceParameterKind.Signal1:
                        case GarraTix.DeviceParameterKind.Signal2:
                        case GarraTix.DeviceParameterKind.Signal3:
                            return GarraTix.ChartType.Lines_Area;
                        case GarraTix.DeviceParameterKind.Value_measure1:
                        case GarraTix.DeviceParameterKind.Value_measure2:
                            return GarraTix.ChartType.Lines;
                        case GarraTix.DeviceParameterKind.Linear_measure1:
                        case GarraTix.DeviceParameterKind.Linear_measure2:
                            return GarraTix.ChartType.StackedArea;
                        default:
                            return GarraTix.ChartType.OnlyTable;
                        }
                    }
                    // Leaves the inner switch and continues with the shared thickness and kind
                    // checks below.
                    break;
                case GarraTix.DeviceParameterType.Synchro_Bit_Polygon_Not_Statuses:
                case GarraTix.DeviceParameterType.Synchro_Bit_Line_Not_Statuses:
                case GarraTix.DeviceParameterType.Synchro_Numeric_Line:
                case GarraTix.DeviceParameterType.Synchro_Numeric_Area:
                    // These four types have no type-specific rule and go straight to the shared
                    // checks.
                    break;
                default:
                    return GarraTix.ChartType.OnlyTable;
                }
                // A non-positive line thickness means nothing is drawn, whatever the kind.
                if (lineThickness <= 0)
                {
                    return GarraTix.ChartType.OnlyTable;
                }
                switch (kind)
                {
                case GarraTix.DeviceParameterKind.Signal1:
                case GarraTix.DeviceParameterKind.Signal2:
                case GarraTix.DeviceParameterKind.Signal3:
                    return GarraTix.ChartType.Line;
                case GarraTix.DeviceParameterKind.Value_measure1:
                case GarraTix.DeviceParameterKind.Value_measure2:
                    return GarraTix.ChartType.Dots;
                case GarraTix.DeviceParameterKind.Linear_measure1:
                case GarraTix.DeviceParameterKind.Linear_measure2:
                    return GarraTix.ChartType.Area;
                default:
                    return GarraTix.ChartType.OnlyTable;
                }
            // Level-change return types chart only Mixed parameters that have statuses, and
            // lineThickness is not checked here. Signal kinds get OnlyTable here, unlike the
            // branch above.
            case GarraTix.ReturnType.OnLevelChanged:
            case GarraTix.ReturnType.OnLevelChanging:
                if (!hasStatuses || type != GarraTix.DeviceParameterType.Synchro_Numeric_Mixed)
                {
                    return GarraTix.ChartType.OnlyTable;
                }
                switch (kind)
                {
                case GarraTix.DeviceParameterKind.Value_measure1:
                case GarraTix.DeviceParameterKind.Value_measure2:
                    return GarraTix.ChartType.Lines;
                case GarraTix.DeviceParameterKind.Linear_measure1:
                case GarraTix.DeviceParameterKind.Linear_measure2:
                    return GarraTix.ChartType.StackedArea;
                default:
                    return GarraTix.ChartType.OnlyTable;
                }
            // Plain numeric return types such as Int32 or Double are not in the cases above, so
            // they land here.
            default:
                return GarraTix.ChartType.OnlyTable;
            }
        }
    }

    public int lineThickness
    {
        get
        {
            return _lineThickness;
        }
        set
        {
            _lineThickness = value;
        }
    }

    /// <summary>
    /// Any statuses mode other than none and inListItems counts as having statuses on its own. For
    /// those two modes, a non-empty onStatuses or offStatus list is required. Settings that are not
    /// SwitchSettings, including null, give false.
    /// </summary>
    [JsonIgnore]
    public bool hasStatuses
    {
        get
        {
            SwitchSettings switchSettings = settings as SwitchSettings;
            if (switchSettings == null)
            {
                return false;
            }
            if (switchSettings.onStatusesDefined != GarraTix.StatusesDefinedType.none && switchSettings.onStatusesDefined != GarraTix.StatusesDefinedType.dataAndEqualityForStatuses_inListItems)
            {
                return true;
            }
            List<SwitchStatusProps> onStatuses = switchSettings.onStatuses;
            List<SwitchStatusProps> offStatus = switchSettings.offStatus;
            if (onStatuses != null && onStatuses.Count > 0)
            {
                return true;
            }
            return offStatus != null && offStatus.Count > 0;
        }
    }

    /// <summary>
    /// For none and inListItems, a status in either list with a non-empty image suffices. In image
    /// mode, the switch's own image or an off-status image counts, and onStatuses is not examined.
    /// Every other mode reports true without checking any image.
    /// </summary>
    [JsonIgnore]
    public bool hasStatusesWithImage
    {
        get
        {
            SwitchSettings switchSettings = settings as SwitchSettings;
            if (switchSettings == null)
            {
                return false;
            }
            switch (switchSettings.onStatusesDefined)
            {
            case GarraTix.StatusesDefinedType.none:
            case GarraTix.StatusesDefinedType.dataAndEqualityForStatuses_inListItems:
                {
                    if (switchSettings.onStatuses != null && switchSettings.onStatuses.Any(s => !string.IsNullOrEmpty(s.image)))
                    {
                        return true;
                    }
                    return switchSettings.offStatus != null && switchSettings.offStatus.Any(s => !string.IsNullOrEmpty(s.image));
                }
            case GarraTix.StatusesDefinedType.image:
                {
                    if (!string.IsNullOrEmpty(switchSettings.image))
                    {
                        return true;
                    }
                    return switchSettings.offStatus != null && switchSettings.offStatus.Any(s => !string.IsNullOrEmpty(s.image));
                }
            default:
                {
                    return true;
                }
            }
        }
    }

    /// <summary>
    /// Gives none whenever settings is not SwitchSettings, including null, so callers can compare
    /// without casting.
    /// </summary>
    [JsonIgnore]
    public GarraTix.StatusesDefinedType onStatusesDefined => (
        (settings is SwitchSettings) ? ((SwitchSettings)(settings)).onStatusesDefined : GarraTix.StatusesDefinedType.none);

    /// <summary>
    /// Each statuses mode allows a fixed set of effective return types. Example: image mode with
    /// OnLevelChanged gives true, while dataAndEqualityForStatuses with OnChanged gives false. Mode
    /// none and non-switch settings give false.
    /// </summary>
    [JsonIgnore]
    public bool hasDynamicStatuses
    {
        get
        {
            SwitchSettings switchSettings = settings as SwitchSettings;
            if (switchSettings == null)
            {
                return false;
            }
            switch (switchSettings.onStatusesDefined)
            {
            case GarraTix.StatusesDefinedType.image:
                {
                    return returnType == GarraTix.ReturnType.OnAddingToTable
                        || returnType == GarraTix.ReturnType.OnChanged
                        || returnType == GarraTix.ReturnType.OnMinMaxTableChanged
                        || returnType == GarraTix.ReturnType.OnLevelChanged
                        || returnType == GarraTix.ReturnType.OnAtLevelChange;
                }
            case GarraTix.StatusesDefinedType.dataAndEqualityForStatuses_inListItems:
                {
                    return returnType == GarraTix.ReturnType.OnTable || returnType == GarraTix.ReturnType.OnAddingToTable || returnType == GarraTix.ReturnType.OnChanged;
                }
            case GarraTix.StatusesDefinedType.dataAndEqualityForStatuses_inSegment:
            case GarraTix.StatusesDefinedType.dataAndEqualityForStatuses:
                {
                    return returnType == GarraTix.ReturnType.OnMinMaxTableChanged || returnType == GarraTix.ReturnType.Other;
                }
            case GarraTix.StatusesDefinedType.summing_by_equalityForStatuses_inSegment:
            case GarraTix.StatusesDefinedType.summing_by_equalityForStatuses_inAllSamples:
            case GarraTix.StatusesDefinedType.summing_by_equalityForSameStatuses_inAllSamples:
            case GarraTix.StatusesDefinedType.full_by_equalityForStatuses_inAllSamples:
                {
                    return returnType == GarraTix.ReturnType.OnMinMaxTableChanged;
                }
            case GarraTix.StatusesDefinedType.layers_byEqualityForStatus_inAllSamples_inOneImage:
            case GarraTix.StatusesDefinedType.layers_byEqualityForStatus_inAllSamples_inSeparateImages:
            case GarraTix.StatusesDefinedType.layers_byEqualityForStatus_amongAllSamples_inOneImage:
                {
                    return returnType == GarraTix.ReturnType.OnAddingToTable || returnType == GarraTix.ReturnType.OnChanged || returnType == GarraTix.ReturnType.OnTable;
                }
            default:
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// Параметр зависит от
    /// </summary>
    [JsonIgnore]
    public AssemblyContainer asm
    {
        get
        {
            return _asm;
        }
        set
        {
            _asm = value;
        }
    }

    /// <summary>
    /// Reads through asm, so asm must be assigned before this is read.
    /// </summary>
    [JsonIgnore]
    public bool hasRefs => asm.hasRefs;

    /// <summary>
    /// Checked in order: any list other than Common, then kind Signal2, then SpecificSettings of
    /// type пробег, where propToDistance decides. Null or other settings reach the final false.
    /// </summary>
    public bool crdsDepBySettings
    {
        get
        {
            if (list != GarraTix.DevPrmsType.Common)
            {
                return true;
            }
            if (kind == GarraTix.DeviceParameterKind.Signal2)
            {
                return true;
            }
            if (settings is SpecificSettings specificSettings && specificSettings.type == SpecificType.пробег)
            {
                return specificSettings.propToDistance;
            }
            return false;
        }
    }

    /// <summary>
    /// Requires usingInTotal and every bit of addType in addToTrip; for a combined mask such as
    /// A|B, both bits must be present. settings must be non-null.
    /// </summary>
    internal bool isAddedToTrip(AddToTotal addType)
    {
        return settings.usingInTotal &&
         (settings.addToTrip & addType) == addType;
    }

    /// <summary>
    /// Same rule as isAddedToTrip, applied to addToFinal instead of addToTrip.
    /// </summary>
    internal bool isAddedToFinal(AddToTotal addType)
    {
        return settings.usingInTotal &&
         (settings.addToFinal & addType) == addType;
    }

    /// <summary>
    /// One slot plus one per additional type, so three entries in addTypes give 4. It depends on
    /// settings through addTypes.
    /// </summary>
    [MessagePackIgnore][JsonIgnore]
    public int length => 1 + addTypes.Length;

    /// <summary>
    /// The row is selected by (int)type, so every parameter type value must be a valid index into
    /// both static tables. The NoMap table is used when level-change detection is on and raising or
    /// lowering detection is Excessive.
    /// </summary>
    [MessagePackIgnore][JsonIgnore]
    public GarraTix.ReturnType[] addReturnTypes
    {
        get
        {
            ModifiableSettings modifiableSettings = settings as ModifiableSettings;
            bool excessive = modifiableSettings != null && modifiableSettings.detectionOfLevelChange
                && (modifiableSettings.raisingDetectionType == ChangesDetectionType.Excessive || modifiableSettings.loweringDetectionType == ChangesDetectionType.Excessive);
            GarraTix.ReturnType[][] returnTypes = excessive ? DeviceParameter.returnTypesNoMap : DeviceParameter.returnTypes;
            return returnTypes[(int)type];
        }
    }

    /// <summary>
    /// Uses the same selection rule as addReturnTypes, so both arrays come from the NoMap tables or
    /// both from the regular ones, for the same type row.
    /// </summary>
    [MessagePackIgnore][JsonIgnore]
    public System.Type[] addTypes
    {
        get
        {
            ModifiableSettings modifiableSettings = settings as ModifiableSettings;
            bool excessive = modifiableSettings != null && modifiableSettings.detectionOfLevelChange
                && (modifiableSettings.raisingDetectionType == ChangesDetectionType.Excessive || modifiableSettings.loweringDetectionType == ChangesDetectionType.Excessive);
            System.Type[][] types = excessive ? parameterTypesNoMap : parameterTypes;
            return types[(int)type];
        }
    }
}
