/*
 * Checks the group-level settings of one registry element and returns a list of error messages.
 * Validate loads two settings arrays from the shell provider: the module common settings, whose
 * property-name fields say which names carry a fixed meaning, and the element's group common
 * settings, whose properties are inspected. For each property it checks, according to the element
 * type, that known names have the expected PropType. It also runs numeric range checks, compares
 * the measure limit with the measurement period, and verifies that reference-typed properties
 * point at an existing element GUID. The helper checks read either a plain value or a
 * PropertyTable of dated entries, and look at the entry in force now or at every entry depending
 * on the OnlyActualPropValue flag given to the constructor.
 */
using GarraTix;
using ZennoDor.Classes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.PropertiesRegistry
{
    /// <summary>
    /// Keeps no per-call state beyond the list it builds, so every Validate call returns a fresh
    /// message list.
    /// </summary>
    public class GrpComSettingsValidator : ISettingsValidator
    {
        /// <summary>
        /// Supplies OnlyActualPropValue, which decides whether dated value tables are checked by
        /// their current entry only or by every entry.
        /// </summary>
        SettingsValidatorParams _validatorParams;
        /// <summary>
        /// Builds the message objects added to the result; created once in the constructor.
        /// </summary>
        SettingsValidatorMsgGenerator _msgGenerator;

        public string ValidatorName => "Валидатор групповых настроек";

        public GrpComSettingsValidator(SettingsValidatorParams validatorParams)
        {
            _validatorParams = validatorParams;
            // The generator is built from GlobalSettings.CommonFields at construction time, so it
            // uses whatever those shared fields hold when the validator is created.
            _msgGenerator = new SettingsValidatorMsgGenerator(ZennoDor.Classes.GlobalSettings.CommonFields);
        }


        /// <summary>
        /// Returns an empty list, never null, when either settings array is missing, empty or of
        /// the wrong type. Each property is checked on its own, and one property can yield more
        /// than one message: a named check and the reference check at the end of the loop both run
        /// on it.
        /// </summary>
        public IEnumerable<SettingsValidatorMessage> Validate(IZennoDor shellProvider, ElementType type, GroupOrElementInfo element)
        {
            List<SettingsValidatorMessage> msgs = new List<SettingsValidatorMessage>();

            // The module common settings hold the property names with a fixed meaning. Only the
            // first array element is used, and it must be a ModComSettings.
            var devices = shellProvider.GetMySettings(SettingsType.ModuleCommon, ElementType.Module, element.GUID, InheritType.None);

            // The properties to validate come from the first entry of the element's group common
            // settings, which must be a GrpComSettings.
            var currentSettings = shellProvider.GetMySettings(SettingsType.GroupCommon, type, element.GUID, InheritType.None);
            // There is nothing to validate when the array is null or empty, when its first item is
            // of another type, or when its properties are null. Each of these cases ends with an
            // empty result.
            if (currentSettings == null || currentSettings.Length == 0 || !(currentSettings[0] is GrpComSettings schemaSettings) || schemaSettings.properties == null)
            {
                return msgs;
            }

            // Without the module settings there are no reference names to compare against, so no
            // checks run at all.
            if (devices == null || devices.Length == 0 || !(devices[0] is ModComSettings as_devices))
            {
                return msgs;
            }

            var settings = schemaSettings.properties;
            for (int i = 0; i < settings.Length; i++)
            {
                var item = settings[i];
                // A property with a null or empty name is reported once and skipped, since every
                // later test compares by name.
                if (string.IsNullOrEmpty(item.name))
                {
                    msgs.Add(_msgGenerator.MsgIncorrectName(SettingsValidatorLevel.Error, item));
                    continue;
                }

                // Name matches use the current culture and ignore case, so "Channel" and "CHANNEL"
                // both match. The blocks are not exclusive: a name equal to two module fields is
                // checked against both.
                if (type == ElementType.Source)
                {
                    if (item.name.Equals(as_devices.DeviceTypeProp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (item.type != PropType.DeviceTypes)
                        {
                            msgs.Add(_msgGenerator.MsgIncorrectType(SettingsValidatorLevel.Error, item, PropType.DeviceTypes));
                        }
                    }

                    if (item.name.Equals(as_devices.OrderNameProp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (item.type != PropType.String)
                        {
                            msgs.Add(_msgGenerator.MsgIncorrectType(SettingsValidatorLevel.Error, item, PropType.String));
                        }
                    }

                    if (item.name.Equals(as_devices.InitScriptProp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (item.type != PropType.String)
                        {
                            msgs.Add(_msgGenerator.MsgIncorrectType(SettingsValidatorLevel.Error, item, PropType.String));
                        }
                    }

                    // The graph-building period must be strictly greater than zero, unlike the
                    // voltage and limit checks, which accept zero.
                    if (item.name.Equals(as_devices.GraphBuildingPeriodProp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (item.type != PropType.Double)
                        {
                            msgs.Add(_msgGenerator.MsgIncorrectType(SettingsValidatorLevel.Error, item, PropType.Double));
                        }
                        else
                        {
                            // Runs only when the type is already Double, so a wrongly typed
                            // property gets exactly one error and no range check.
                            CheckPositive(item, msgs);
                        }
                    }

                    if (item.name.Equals(as_devices.BinMapProp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (item.type != PropType.BinMap)
                        {
                            msgs.Add(_msgGenerator.MsgIncorrectType(SettingsValidatorLevel.Error, item, PropType.BinMap));
                        }
                    }

                    if (item.name.Equals(as_devices.GPSMapProp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (item.type != PropType.GpsMap)
                        {
                            msgs.Add(_msgGenerator.MsgIncorrectType(SettingsValidatorLevel.Error, item, PropType.GpsMap));
                        }
                    }
                }

                // For parsers, min and max values are only type-checked; their order against each
                // other is not compared.
                if (type == ElementType.Parser)
                {
                    if (item.name.Equals(as_devices.DataFileNameProp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (item.type != PropType.String)
                        {
                            msgs.Add(_msgGenerator.MsgIncorrectType(SettingsValidatorLevel.Error, item, PropType.String));
                        }
                    }

                    if (item.name.Equals(as_devices.InternalDataFileNameProp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (item.type != PropType.FileName)
                        {
                            msgs.Add(_msgGenerator.MsgIncorrectType(SettingsValidatorLevel.Error, item, PropType.FileName));
                        }
                    }

                    if (item.name.Equals(as_devices.MinValueProp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (item.type != PropType.Double)
                        {
                            msgs.Add(_msgGenerator.MsgIncorrectType(SettingsValidatorLevel.Error, item, PropType.Double));
                        }
                    }

                    if (item.name.Equals(as_devices.MaxValueProp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (item.type != PropType.Double)
                        {
                            msgs.Add(_msgGenerator.MsgIncorrectType(SettingsValidatorLevel.Error, item, PropType.Double));
                        }
                    }

                    if (item.name.Equals(as_devices.PowerVoltageProp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (item.type != PropType.Double)
                        {
                            msgs.Add(_msgGenerator.MsgIncorrectType(SettingsValidatorLevel.Error, item, PropType.Double));
                        }
                        else
                        {
                            // Power voltage must not be negative; zero passes.
                            CheckProp(item, msgs);
                        }
                    }
                }

                // Measurement period, battery voltage and measure limit are checked the same way
                // for parsers and device types.
                if (type == ElementType.Parser || type == ElementType.DeviceType)
                {
                    // The period's value is not range-checked here; it is read only by the
                    // measure-limit comparison below.
                    if (item.name.Equals(as_devices.MeasurementPeriodProp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (item.type != PropType.Double)
                        {
                            msgs.Add(_msgGenerator.MsgIncorrectType(SettingsValidatorLevel.Error, item, PropType.Double));
                        }
                    }

                    if (item.name.Equals(as_devices.BatteryVoltageProp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (item.type != PropType.Double)
                        {
                            msgs.Add(_msgGenerator.MsgIncorrectType(SettingsValidatorLevel.Error, item, PropType.Double));
                        }
                        else
                        {
                            CheckProp(item, msgs);
                        }
                    }

                    if (item.name.Equals(as_devices.MeasureLimitProp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (item.type != PropType.Double)
                        {
                            msgs.Add(_msgGenerator.MsgIncorrectType(SettingsValidatorLevel.Error, item, PropType.Double));
                        }
                        else
                        {
                            CheckProp(item, msgs);
                            // A dated table contributes its current value through GetCurrentValue,
                            // and a plain value is used directly. Only decimal values go on, so a
                            // value of any other runtime type skips the comparison without a
                            // message.
                            var valueLimit = (item.value is PropertyTable ? (((PropertyTable) item.value)).GetCurrentValue() : item.value);
                            if (valueLimit is decimal decValueLimit)
                            {
                                // A zero or negative limit skips the comparison. For example,
                                // limit 0 with period 60 gives no message here, and a negative
                                // limit has already been reported by CheckProp.
                                if (decValueLimit > decimal.Zero)
                                {
                                    // The period is the first property whose name matches and
                                    // whose type is Double. A wrongly typed period has already
                                    // received its own error and is ignored here.
                                    var periodProp = schemaSettings.properties.FirstOrDefault(p => string.Equals(p.name, as_devices.MeasurementPeriodProp, StringComparison.CurrentCultureIgnoreCase) && p.type == PropType.Double);
                                    if (periodProp != null)
                                    {
                                        var valuePeriod = periodProp.value is PropertyTable pt ? pt.GetCurrentValue() : periodProp.value;
                                        if (valuePeriod is decimal decValuePeriod)
                                        {
                                            // A zero or negative period is not compared, so it
                                            // never produces the period-versus-limit error.
                                            if (decValuePeriod > decimal.Zero)
                                            {
                                                // Period 60 with limit 30 adds one message naming
                                                // both properties and values. Period 30 with limit
                                                // 30 passes, because equality is allowed.
                                                if (decValuePeriod > decValueLimit)
                                                {
                                                    msgs.Add(_msgGenerator.MsgPropLargerThenProp2(SettingsValidatorLevel.Error, periodProp, decValuePeriod, item, decValueLimit));
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }

                // The channel name is shared by four element kinds and must always be a String
                // there.
                if (type == ElementType.GpsMap || type == ElementType.Parser || type == ElementType.BinMap || type == ElementType.DeviceType)
                {
                    if (item.name.Equals(as_devices.ChannelProp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (item.type != PropType.String)
                        {
                            msgs.Add(_msgGenerator.MsgIncorrectType(SettingsValidatorLevel.Error, item, PropType.String));
                        }
                    }
                }


                // Reference checks depend on the property's own type, not on the element type or
                // the property name, so they run for any property whose type refers to another
                // element.
                if (item.type == PropType.Parser || item.type == PropType.GpsMap || item.type == PropType.Source || item.type == PropType.BinMap || item.type == PropType.DeviceTypes)
                {
                    CheckReference(shellProvider, item, msgs);
                }
            }

            return msgs;
        }


        /// <summary>
        /// Maps the property type to the element kind it refers to, fetches the GUIDs of existing
        /// elements of that kind, and reports any referenced GUID that is absent. Guid.Empty counts
        /// as an unset reference and is not reported, and values that are not Guid are ignored.
        /// </summary>
        void CheckReference(IZennoDor shellProvider, RegistryProperty prop, List<SettingsValidatorMessage> msgs)
        {
            Dictionary<Guid, GroupOrElementInfo> dic = null;
            switch (prop.type)
            {
                case PropType.Source:
                    dic = shellProvider.GetElementGuids(ElementType.Source);
                    break;

                case PropType.Parser:
                    dic = shellProvider.GetElementGuids(ElementType.Parser);
                    break;

                case PropType.GpsMap:
                    dic = shellProvider.GetElementGuids(ElementType.GpsMap);
                    break;

                case PropType.DeviceTypes:
                    dic = shellProvider.GetElementGuids(ElementType.DeviceType);
                    break;

                case PropType.BinMap:
                    dic = shellProvider.GetElementGuids(ElementType.BinMap);
                    break;
            }

            // A property type with no case in the switch, or a provider returning null, leaves
            // nothing to check.
            if (dic == null)
            {
                return;
            }


            if (prop.value is PropertyTable pt)
            {
                // Only the entry in effect now is checked: the entry nearest to the current time
                // by start date is taken, then skipped if it starts later or has already ended.
                if (_validatorParams.OnlyActualPropValue)
                {
                    // An empty table has no current entry, so nothing is reported.
                    if (pt.Entries.Length == 0)
                    {
                        return;
                    }
                    var index = pt.GetNearestEntryIndex(DateTime.Now, PositionType.StartDate);
                    var item = pt.Entries[index];
                    // Nullable.Compare treats a null start as earlier than any date, so an entry
                    // without a start date counts as already begun.
                    if (Nullable.Compare<DateTime>(DateTime.Now, item.startDT) < 0)
                    {
                        return;
                    }

                    // A null end means the entry stays in force. An end equal to the current time
                    // already counts as expired.
                    if (item.endDT != null)
                    {
                        if (DateTime.Now >= item.endDT)
                        {
                            return;
                        }
                    }

                    var val = item.value;
                    if (!(val is Guid guidRef))
                    {
                        return;
                    }

                    if (dic.ContainsKey(guidRef))
                    {
                        return;
                    }

                    // A lookup miss on Guid.Empty means no reference was set, so it passes. Any
                    // other missing GUID is an error tied to this entry.
                    if (guidRef != Guid.Empty)
                    {
                        msgs.Add(_msgGenerator.MsgNotExist(SettingsValidatorLevel.Error, prop, item));
                    }
                }
                else
                {
                    // Every dated entry is checked, past and future alike, and each missing GUID
                    // gets its own message naming its entry. Two bad entries therefore give two
                    // messages.
                    var entries = pt.Entries;
                    for (int i = 0; i < entries.Length; i++)
                    {
                        var item = entries[i];
                        var val = item.value;
                        if (!(val is Guid guidRef))
                        {
                            continue;
                        }

                        if (dic.ContainsKey(guidRef))
                        {
                            continue;
                        }

                        if (guidRef != Guid.Empty)
                        {
                            msgs.Add(_msgGenerator.MsgNotExist(SettingsValidatorLevel.Error, prop, item));
                        }
                    }
                }
            }
            else
            {
                // A plain value has no entry, so the message names only the property.
                var val = prop.value;
                if (!(val is Guid guidRef))
                {
                    return;
                }

                if (dic.ContainsKey(guidRef))
                {
                    return;
                }

                if (guidRef != Guid.Empty)
                {
                    msgs.Add(_msgGenerator.MsgNotExist(SettingsValidatorLevel.Error, prop));
                }
            }
        }


        /// <summary>
        /// Reports negative decimal values of a numeric property; zero and positive values pass. It
        /// selects the current entry or all entries in the same way as CheckReference, and skips
        /// values of any other runtime type.
        /// </summary>
        void CheckProp(RegistryProperty prop, List<SettingsValidatorMessage> msgs)
        {

            if (prop.value is PropertyTable pt)
            {
                if (_validatorParams.OnlyActualPropValue)
                {
                    if (pt.Entries.Length == 0)
                    {
                        return;
                    }
                    // Same current-entry selection as in CheckReference: an entry that starts in
                    // the future or has already ended yields no message.
                    var index = pt.GetNearestEntryIndex(DateTime.Now, PositionType.StartDate);
                    var item = pt.Entries[index];
                    if (Nullable.Compare<DateTime>(DateTime.Now, item.startDT) < 0)
                    {
                        return;
                    }

                    if (item.endDT != null)
                    {
                        if (DateTime.Now >= item.endDT)
                        {
                            return;
                        }
                    }

                    var val = item.value;
                    if (!(val is decimal decimalValue))
                    {
                        return;
                    }
                    // Strictly below zero fails: -0.1 is reported, 0 is not.
                    if (decimalValue < decimal.Zero)
                    {
                        msgs.Add(_msgGenerator.MsgNonNegative(SettingsValidatorLevel.Error, prop, item));
                    }
                }
                else
                {
                    // Checks every entry regardless of its dates, one message for each negative
                    // value.
                    var entries = pt.Entries;
                    for (int i = 0; i < entries.Length; i++)
                    {
                        var item = entries[i];
                        var val = item.value;
                        if (!(val is decimal decimalValue))
                        {
                            continue;
                        }
                        if (decimalValue < decimal.Zero)
                        {
                            msgs.Add(_msgGenerator.MsgNonNegative(SettingsValidatorLevel.Error, prop, item));
                        }
                    }
                }
            }
            else
            {
                // A plain value is checked directly, and its message carries no entry.
                var val = prop.value;
                if (!(val is decimal decimalValue))
                {
                    return;
                }

                if (decimalValue < decimal.Zero)
                {
                    msgs.Add(_msgGenerator.MsgNonNegative(SettingsValidatorLevel.Error, prop));
                }
            }
        }

        /// <summary>
        /// Follows the same shape as CheckProp but is stricter: the value must be greater than
        /// zero. A period of 0 or -5 adds an error, while 0.5 passes.
        /// </summary>
        void CheckPositive(RegistryProperty prop, List<SettingsValidatorMessage> msgs)
        {

            if (prop.value is PropertyTable pt)
            {
                if (_validatorParams.OnlyActualPropValue)
                {
                    if (pt.Entries.Length == 0)
                    {
                        return;
                    }
                    var index = pt.GetNearestEntryIndex(DateTime.Now, PositionType.StartDate);
                    var item = pt.Entries[index];
                    if (Nullable.Compare<DateTime>(DateTime.Now, item.startDT) < 0)
                    {
                        return;
                    }

                    if (item.endDT != null)
                    {
                        if (DateTime.Now >= item.endDT)
                        {
                            return;
                        }
                    }

                    var val = item.value;
                    if (!(val is decimal decimalValue))
                    {
                        return;
                    }
                    // Zero fails here, unlike the non-negative check, because a zero period is not
                    // accepted.
                    if (decimalValue <= decimal.Zero)
                    {
                        msgs.Add(_msgGenerator.MsgPositive(SettingsValidatorLevel.Error, prop, item));
                    }
                }
                else
                {
                    // Checks all entries regardless of dates, one message for each entry that is
                    // zero or below.
                    var entries = pt.Entries;
                    for (int i = 0; i < entries.Length; i++)
                    {
                        var item = entries[i];
                        var val = item.value;
                        if (!(val is decimal decimalValue))
                        {
                            continue;
                        }
                        if (decimalValue <= decimal.Zero)
                        {
                            msgs.Add(_msgGenerator.MsgPositive(SettingsValidatorLevel.Error, prop, item));
                        }
                    }
                }
            }
            else
            {
                // A plain value is checked directly, and its message carries no entry.
                var val = prop.value;
                if (!(val is decimal decimalValue))
                {
                    return;
                }

                if (decimalValue <= decimal.Zero)
                {
                    msgs.Add(_msgGenerator.MsgPositive(SettingsValidatorLevel.Error, prop));
                }
            }
        }
    }

}
