/*
 * Checks global settings for conflicts and collects the results into SettingsValidatorScheme
 * objects. The public Validate overloads choose which element kinds, or which single element, to
 * check, always with only current property values and long identifiers. They hand the work to
 * ValidateModulesSettings, which runs validators supplied by installed modules, and to
 * ValidateElementsSettings, which finds elements whose AGRO property identifiers are in use over
 * overlapping periods. GetPartitionsSkipDefaultValue reads that property's periods from each
 * element's registry settings, and TemporalProp holds one element's period for sorting and overlap
 * tests. No state is shared between calls, since each result is built from new collections.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.PropertiesRegistry;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace ZennoDor;

public static partial class SettingsValidatorRunner
{
    /// <summary>
    /// Full run over all five element kinds. Only devices also get the four-argument Validate
    /// check, whose results become the scheme's config error array. Each kind always gets an
    /// element entry and a module entry, even if that entry is an empty array.
    /// </summary>
    public static SettingsValidatorScheme Validate(GlobalSettings settings)
    {
        var thisValidatorParams = new SettingsValidatorParams
        { OnlyActualPropValue = true, OnlyLongIdentifier = true };

        var devValidationErrors = Validate(settings, ElementType.Devices, settings.Devices.Nodes, thisValidatorParams);
        var elementErrors = new Dictionary<ElementType, SettingsValidatorElements[]>
        {
            { ElementType.Devices, ValidateElementsSettings(settings,ElementType.Devices, settings.Devices.Nodes, thisValidatorParams).ToArray() },
            { ElementType.Drivers, ValidateElementsSettings(settings,ElementType.Drivers,settings.Drivers.Nodes,thisValidatorParams).ToArray() },
            { ElementType.GeoFences, ValidateElementsSettings(settings,ElementType.GeoFences,settings.GeoFences.Nodes,thisValidatorParams).ToArray() },
            { ElementType.Implements, ValidateElementsSettings(settings,ElementType.Implements,settings.Implements.Nodes,thisValidatorParams).ToArray() },
            { ElementType.Tasks, ValidateElementsSettings(settings,ElementType.Tasks,settings.Tasks.Nodes,thisValidatorParams).ToArray() }
        };
        var moduleErrors = new Dictionary<ElementType, SettingsValidatorModules[]>
        {
            { ElementType.Devices, ValidateModulesSettings(settings, ElementType.Devices, settings.Devices.Nodes, thisValidatorParams).ToArray() },
            { ElementType.Drivers, ValidateModulesSettings(settings, ElementType.Drivers, settings.Drivers.Nodes, thisValidatorParams).ToArray() },
            { ElementType.GeoFences, ValidateModulesSettings(settings, ElementType.GeoFences, settings.GeoFences.Nodes, thisValidatorParams).ToArray() },
            { ElementType.Implements, ValidateModulesSettings(settings, ElementType.Implements, settings.Implements.Nodes, thisValidatorParams).ToArray() },
            { ElementType.Tasks, ValidateModulesSettings(settings, ElementType.Tasks, settings.Tasks.Nodes, thisValidatorParams).ToArray() }
        };
        return new SettingsValidatorScheme(elementErrors, moduleErrors, devValidationErrors.ToArray());
    }

    /// <summary>
    /// Runs the same checks as the full run, limited to one kind. Devices also get the config
    /// check. A kind outside the five listed gets a scheme whose dictionaries and config array are
    /// all empty.
    /// </summary>
    public static SettingsValidatorScheme Validate(GlobalSettings settings, ElementType type)
    {
        var thisValidatorParams = new SettingsValidatorParams
        { OnlyActualPropValue = true, OnlyLongIdentifier = true };
        var configErrors = new List<ValidatorReturnedTypeParameters>();
        var elementErrors = new Dictionary<ElementType, SettingsValidatorElements[]>();
        var moduleErrors = new Dictionary<ElementType, SettingsValidatorModules[]>();
        if (type == ElementType.Devices)
        {
            configErrors.AddRange(Validate(settings, ElementType.Devices, settings.Devices.Nodes, thisValidatorParams));
            elementErrors.Add(ElementType.Devices, ValidateElementsSettings(settings, ElementType.Devices, settings.Devices.Nodes, thisValidatorParams).ToArray());
            moduleErrors.Add(ElementType.Devices, ValidateModulesSettings(settings, ElementType.Devices, settings.Devices.Nodes, thisValidatorParams).ToArray());
        }
        else if (type is ElementType.Drivers or ElementType.GeoFences or ElementType.Implements or ElementType.Tasks)
        {
            elementErrors.Add(type, ValidateElementsSettings(settings, type, settings.GetElements(type).Nodes, thisValidatorParams).ToArray());

            moduleErrors.Add(type, ValidateModulesSettings(settings, type, settings.GetElements(type).Nodes, thisValidatorParams).ToArray());
        }

        return new SettingsValidatorScheme(elementErrors, moduleErrors, configErrors.ToArray());
    }

    /// <summary>
    /// Runs only the module validators for one element or group found by guid. The element
    /// dictionary and the config array are left empty, and an unknown guid or a non-ElementNode
    /// entry gives an empty module dictionary.
    /// </summary>
    public static SettingsValidatorScheme Validate(GlobalSettings settings, ElementType type, Guid elemGuid)
    {
        var thisValidatorParams = new SettingsValidatorParams
        { OnlyActualPropValue = true, OnlyLongIdentifier = true };
        var moduleErrors = new Dictionary<ElementType, SettingsValidatorModules[]>();
        if (settings.GetElements(type).ElementGuids.TryGetValue(elemGuid, out var info))
        {
            if (info is ElementNode node)
            {
                ElementNode[]? nodes = null;
                // A group node is replaced by the ElementNode items that Flatten yields for it, so
                // selecting a group validates everything beneath it.
                if (node.Type != GroupNodeType.Element)
                {
                    nodes = [.. node.Flatten().OfType<ElementNode>()];
                }
                else
                {
                    nodes = [node];
                }
                if (nodes != null && nodes.Any())
                {
                    moduleErrors.Add(type, ValidateModulesSettings(settings, ElementType.Devices, nodes, thisValidatorParams).ToArray());
                }
            }
        }
        var emptyErrorArray = new ValidatorReturnedTypeParameters[0];
        return new SettingsValidatorScheme(new(), moduleErrors, emptyErrorArray);
    }

    /// <summary>
    /// For each installed module that implements ISettingsValidators, runs every validator it
    /// offers for this kind on every element, passing the module's ShellProvider. A module appears
    /// in the result only if at least one element produced messages.
    /// </summary>
    public static List<SettingsValidatorModules> ValidateModulesSettings(GlobalSettings settings,
        ElementType elementType, ElementNode[] elements, SettingsValidatorParams validatorParams)
    {
        var retVal = new List<SettingsValidatorModules>();

        foreach (var mItem in settings.installedModules)
        {
            if (mItem.Module is not ISettingsValidators valid) continue;
            var vals = valid.GetValidators(elementType, validatorParams);
            // A module with no validators for this kind is skipped before any per-element work.
            if (!vals.Any()) continue;

            var elementVals = new List<SettingsValidatorElements>();

            foreach (var val in vals)
            {
                // Results are kept per validator. An element that fails two validators of the same
                // module therefore appears in two SettingsValidatorElements entries.
                for (var i = 0; i < elements.Length; i++)
                {
                    var elem = elements[i];
                    var valResult = val.Validate(mItem.ShellProvider, elementType, elem);
                    if (valResult.Any())
                    {
                        elementVals.Add(new SettingsValidatorElements(elem, valResult.ToArray(), elementType));
                    }
                }
            }

            if (elementVals.Any())
            {
                retVal.Add(new SettingsValidatorModules(mItem, elementVals.ToArray()));
            }
        }

        return retVal;
    }

    /// <summary>
    /// Finds elements whose AGRO identifier periods overlap. Identifiers are grouped, each group is
    /// sorted by start, and neighbouring periods are tested. Each overlap adds a message to the
    /// earlier element of the pair. Without the properties registry module, or with null elements,
    /// the result is empty.
    /// </summary>
    public static List<SettingsValidatorElements> ValidateElementsSettings(GlobalSettings settings, ElementType type, ElementNode[] elements, SettingsValidatorParams validatorParams)
    {
        var retVal = new List<SettingsValidatorElements>();
        // Messages collected per element. This is filled from both identifier maps, so one element
        // can gather errors from several identifiers.
        var w = new Dictionary<ElementNode, List<SettingsValidatorMessage>>();
        var localizedArray = GlobalSettings.CommonFields;
        // Groups identifiers that TryParseLocalId rejects, keyed by their trimmed text.
        var w1 = new Dictionary<string, List<TemporalProp>>();
        // Groups identifiers that parse as numbers, keyed by the parsed value.
        var w2 = new Dictionary<long, List<TemporalProp>>();
        if (settings.propertiesRegistryModule?.ModuleInfo == null)
        {
            return retVal;
        }

        if (elements == null)
        {
            return retVal;
        }
        foreach (var element in elements)
        {
            // Group nodes carry no identifier of their own here, so only leaf elements are
            // collected.
            if (element.Type == GroupNodeType.Element)
            {
                foreach (var pid in GetPartitionsSkipDefaultValue(settings.propertiesRegistryModule.ModuleInfo, element, validatorParams.OnlyActualPropValue))//оставили только AGRO-свойства
                {
                    // Blank identifiers are ignored, including null table values that were turned
                    // into empty strings.
                    if (string.IsNullOrWhiteSpace(pid.id)) continue;
                    // A parsed identifier is filed under localId and, unless remote is
                    // long.MinValue, also under remote. This means two elements that share either
                    // number are compared with each other.
                    if (TryParseLocalId(pid.id, out var localId, out var remote))
                    {
                        if (!w2.ContainsKey(localId))
                        {
                            w2.Add(localId, []);
                        }

                        w2[localId].Add(new(element, pid.startDT, pid.endDT));

                        if(remote!= long.MinValue)
                        {
                            if (!w2.ContainsKey(remote))
                            {
                                w2.Add(remote, []);
                            }

                            w2[remote].Add(new(element, pid.startDT, pid.endDT));
                        }
                    }
                    else
                    {
                        if (!w1.ContainsKey(pid.id))
                        {
                            w1.Add(pid.id, []);
                        }

                        w1[pid.id].Add(new(element, pid.startDT, pid.endDT));
                    }
                }
            }
        }

        // Each group is sorted by start, with a null start first, and then only neighbours in that
        // order are tested. For example, if A runs T1 to T5 and B runs T3 to open, B starts inside
        // A, so A receives a message naming the identifier and both entries.
        foreach (var v in w2)
        {
            var props = v.Value;
            props.Sort();
            for (var len = 0; len < (props.Count - 1); len++)
            {
                var w3 = props[len];
                if (!w3.Intersects(props[len + 1])) continue;
                if (!w.ContainsKey(props[len].id))
                {
                    w.Add(props[len].id, []);
                }
                w[props[len].id].Add(GetValidationError(localizedArray, type, v.Key, props[len], props[len + 1]));
            }
        }

        // String identifiers are checked only when OnlyLongIdentifier is false. Every overload in
        // this class passes true.
        if (!validatorParams.OnlyLongIdentifier)
        {
            foreach (var v in w1)
            {
                var props = v.Value;
                props.Sort();
                for (var len = 0; len < (props.Count - 1); len++)
                {
                    var w3 = props[len];
                    if (!w3.Intersects(props[len + 1])) continue;
                    if (!w.ContainsKey(props[len].id))
                    {
                        w.Add(props[len].id, []);
                    }
                    w[props[len].id].Add(GetValidationError(localizedArray, type, v.Key, props[len], props[len + 1]));
                }
            }
        }
        // Produces one result per element that has at least one overlap message.
        if (w.Any())
        {
            foreach (var error in w)
            {
                retVal.Add(new SettingsValidatorElements(error.Key, error.Value.ToArray(), type));
            }
        }

        return retVal;
    }

    /// <summary>
    /// Returns the identifier periods stored in the element's AGRO property for the given registry
    /// module. Only the first settings entry is read, and any missing link in the chain gives an
    /// empty list. When c is true, at most one current entry is returned. When c is false, every
    /// entry is returned, but only from string-typed tables.
    /// </summary>
    private static List<PeriodicID<string>> GetPartitionsSkipDefaultValue(ModuleClassInfo mID, ElementNode n, bool c)
    {
        var retVal = new List<PeriodicID<string>>();
        if (n.GrpComSettings.Settings == null) return retVal;
        if (!n.GrpComSettings.Settings.TryGetValue(mID, out var s) || s == null || !s.Any()) return retVal;
        if (s[0] is not GrpComSettings sett || sett.properties == null) return retVal;
        var prop = sett.properties.FirstOrDefault(w => w.name == "AGRO-Свойства");
        if (prop == null) return retVal;
        // A plain string value has no period. Its null start and end become MinValue and MaxValue
        // in Intersects, so it overlaps any other period with the same identifier.
        if (prop.value is string x)
        {
            retVal.Add(new PeriodicID<string>(x.Trim(), null, null));
            return retVal;
        }
        if (prop.value is not PropertyTable pTable) return retVal;
        if (c)//только актуальные пропускаем действующие
        {//через параметр ValidatorParams.OnlyActualPropValue можно задействовать использование только актуальных свойств 

            if (pTable.Entries.Length == 0) return retVal;
            // Picks the table entry nearest to now. It is dropped unless now falls within its
            // start-inclusive, end-exclusive range, so future and expired values are skipped.
            var w = pTable.GetNearestEntryIndex(DateTime.Now, PositionType.Begin);
            var askedItem = pTable.Entries[w];
            if (DateTime.Now < askedItem.startDT) return retVal;
            if (askedItem.endDT.HasValue && DateTime.Now >= askedItem.endDT) return retVal;
            retVal.Add(new PeriodicID<string>(((string)askedItem.value).Trim(), askedItem.startDT, askedItem.endDT));
        }
        else if (pTable.type == PropType.System_String)
        {
            // Null entry values become empty strings, which the caller then skips as blank.
            retVal.AddRange(pTable.Entries.Select(w => new PeriodicID<string>(w.value != null ? ((string)w.value).Trim() : string.Empty, w.startDT, w.endDT)));
        }
        return retVal;
    }

    /// <summary>
    /// One element's period for a single identifier. Sorting uses only the start, and the end
    /// matters only in Intersects and TemporalEquals.
    /// </summary>
    public struct TemporalProp : IComparable<TemporalProp>, IComparer<TemporalProp>
    {
        public ElementNode id;
        public DateTime? startDT;
        public DateTime? endDT;

        public TemporalProp(ElementNode id, DateTime? startDT, DateTime? endDT)
        {
            this.id = id;
            this.startDT = startDT;
            this.endDT = endDT;
        }

        /// <summary>
        /// Lets an instance also serve as an IComparer by delegating to CompareTo.
        /// </summary>
        public int Compare(TemporalProp x, TemporalProp y)
        {
            return x.CompareTo(y);
        }

        /// <summary>
        /// Nullable.Compare places a null start before any value, so open-started periods sort
        /// first.
        /// </summary>
        public int CompareTo(TemporalProp other)
        {
            return Nullable.Compare(this.startDT, other.startDT);
        }

        /// <summary>
        /// True only when both the start and the end match, with null matching null.
        /// </summary>
        public bool TemporalEquals(TemporalProp other)
        {
            if (Nullable.Compare(this.startDT, other.startDT) == 0
                && Nullable.Compare(this.endDT, other.endDT) == 0) return true;
            return false;
        }
        /// <summary>
        /// A null start is treated as MinValue and a null end as MaxValue. The test is true if the
        /// other period starts in this period's start-inclusive, end-exclusive range, or ends in
        /// its start-exclusive, end-inclusive range, or if both periods are identical. Callers pass
        /// the later-starting entry, so the start test catches most overlaps. For example, periods
        /// T1 to T5 and T5 to T8 only touch, so the result is false.
        /// </summary>
        internal bool Intersects(TemporalProp a)
        {
            var sDt = startDT.HasValue ? startDT.Value : DateTime.MinValue;
            var eDt = endDT.HasValue ? endDT.Value : DateTime.MaxValue;
            var cSD = a.startDT.HasValue ? a.startDT.Value : DateTime.MinValue;
            var cED = a.endDT.HasValue ? a.endDT.Value : DateTime.MaxValue;
            if (cSD >= sDt && cSD < eDt) return true;
            if (cED > sDt && cED <= eDt) return true;
            return TemporalEquals(a);
        }
    }
}
