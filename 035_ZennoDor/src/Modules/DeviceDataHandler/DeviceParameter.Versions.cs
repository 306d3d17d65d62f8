/*
 * Builds a DeviceParameter that can inherit user settings from an earlier version of the
 * same-named parameter, selects which assembly versions apply to a requested version, and compares
 * two parameters for engineering equivalence. The constructor first stores its arguments, then
 * overlays settings, format, width, alignment and row from a matching entry in prevPrmsVersions,
 * runs validateSettings and builds the unit and ordinate captions. VersionSelector calls
 * VersionManager once per assembly to collect version keys not above the requested one.
 * GetAssemblies takes a map of that shape and passes each assembly's key list to
 * BuildParameterReferences. IsEngineeringSame calls IsSameSettings for level-change detection
 * before comparing the remaining calculation settings field by field.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class DeviceParameter : DeviceParametersGroup
    {
        internal DeviceParameter(string name, string alias, string groupName, string expression, string format, DevPrmsType list, DeviceParameterType type, ReturnType returnType, DeviceParameterKind kind,
            AddToTotal addToTrip, AddToTotal addToFinal, int columnWidth, int sepIndex, int lineThickness,
            TotalValueType totalValueType, ValueRow row, string unitCaption, string Eng, string Rus, string Uzb, string AltRus, string unitGroup, StoreMultiCaption multicaption,
            string rusKey, string unitEng, string unitRus, string unitUzb, string unitAltRus, string unitNote, StoreMultiCaption unitMulticaption, StoreMultiCaption ordinateMulticaption, List<DeviceParameter> prevPrmsVersions) :
            base(name, unitCaption, Eng, Rus, Uzb, AltRus, unitGroup, multicaption, sepIndex)
        {
            asm = new AssemblyContainer();
            this.alias = alias;
            this.list = list;
            this.type = type;
            this.columnWidth = columnWidth;
            this.format = format;
            this.expression = expression;
            this.totalValueType = totalValueType;
            // The sepIndex argument goes only to the base constructor; this instance's sepIndex
            // field is set to -1 regardless of it.
            this.sepIndex = -1;
            this.returnType = returnType;
            this.lineThickness = lineThickness;
            this.kind = kind;
            this.row = row;
            this.groupName = groupName;

            if (prevPrmsVersions != null)
            {
                // Matching is by exact name, and if the list holds several entries with that name,
                // only the first is used.
                DeviceParameter parameter = prevPrmsVersions.FirstOrDefault(plb => plb.name == name);
                if (parameter != null)
                {
                    // The values inherited here overwrite the totalValueType, format, columnWidth
                    // and row arguments stored above, so those arguments take effect only when no
                    // earlier version matches.
                    settings = parameter.settings;
                    this.totalValueType = parameter.totalValueType;
                    this.format = parameter.format;
                    this.columnWidth = parameter.columnWidth;
                    hAlignment = parameter.hAlignment;
                    this.row = parameter.row;
                    // The switch statuses are cleared on the settings object that this parameter
                    // now holds, so no on-statuses carry over from the earlier version.
                    if (settings is SwitchSettings)
                        ((SwitchSettings)settings).onStatuses.Clear();
                }
            }
            // This runs after the overlay, so it sees the inherited settings. The block below
            // dereferences settings, so settings must be non-null once this call returns.
            validateSettings();
            // The flags are OR-ed into the existing values, so inherited trip and final flags are
            // kept and new ones are added. When both arguments are zero, usingInTotal and the
            // flags are left as they are.
            if (addToTrip != 0 || addToFinal != 0)
            {
                settings.usingInTotal = true;
                settings.addToTrip |= addToTrip;
                settings.addToFinal |= addToFinal;
            }
            // An explicit unit multicaption takes priority over the separate unit strings. An
            // empty one sets unit to null, and a non-empty one is wrapped in a new
            // StoreMultiCaption.
            if (unitMulticaption != null)
                unit = unitMulticaption.IsEmpty() ? null : new StoreMultiCaption(unitMulticaption);
            else
            {
                SortedDictionary<string, string> dict = null;
                // The translation table is created only when at least one non-English unit text is
                // given, so TranslateTable stays null for English-only units.
                if (!string.IsNullOrEmpty(unitRus) || !string.IsNullOrEmpty(unitUzb) || !string.IsNullOrEmpty(unitAltRus))
                {
                    dict = new SortedDictionary<string, string>();
                    // Only the Russian entry uses the caller-supplied rusKey, while the other two
                    // keys are fixed. If rusKey equals one of those fixed keys and both texts are
                    // present, SortedDictionary.Add throws.
                    if (!string.IsNullOrEmpty(unitRus))
                        dict.Add(rusKey, unitRus);
                    if (!string.IsNullOrEmpty(unitUzb))
                        dict.Add("Uzb", unitUzb);
                    if (!string.IsNullOrEmpty(unitAltRus))
                        dict.Add("AltRus", unitAltRus);
                }

                // Example: unitEng "km/h" with all other unit texts empty gives a caption with
                // IndividualCaption "km/h" and a null TranslateTable. If every unit text is empty,
                // unit is not assigned here.
                if (!string.IsNullOrEmpty(unitEng) || dict != null)
                {
                    unit = new StoreMultiCaption()
                    {
                        UseIndividualCaption = true,
                        IndividualCaption = unitEng,
                        TranslateTable = dict
                    };
                }
            }
            // A null ordinateMulticaption leaves ordinate unassigned, while an empty one sets it
            // to null.
            if (ordinateMulticaption != null)
                ordinate = ordinateMulticaption.IsEmpty() ? null : new StoreMultiCaption(ordinateMulticaption);
        }

        /// <summary>
        /// Returns false for null; otherwise the result depends on the static regex field.
        /// </summary>
        static bool IsCorrectLevel(string line) => line != null && regex.IsMatch(line);

        /// <summary>
        /// Returns the keys of acps that sort at or before ver, or null when ver is null or no key
        /// qualifies. The def parameter does not affect the result.
        /// </summary>
        static string[] VersionManager(AssemblyCompilerParams acps, string ver, string def = "u")
        {
            if (ver == null)
                return null;

            // The comparison is ordinal character by character, not numeric. For keys "1.0", "1.5"
            // and "2.0" with ver "1.5", the result is "1.0" and "1.5". With ver "9", a key "10" is
            // also selected because '1' sorts before '9'.
            var selection = acps.Keys.Where(k => string.Compare(ver, k, StringComparison.Ordinal) >= 0);
            if (!selection.Any())
                return null;

            return selection.ToArray();
        }

        /// <summary>
        /// Builds a map from each assembly key to its eligible version keys, sorted by assembly
        /// key. Assemblies with no eligible version are left out.
        /// </summary>
        static SortedDictionary<string, string[]> VersionSelector(Dictionary<string, AssemblyCompilerParams> assemblyCompilerParams, string ver)
        {
            SortedDictionary<string, string[]> prevVersions = new SortedDictionary<string, string[]>();
            foreach (var item in assemblyCompilerParams)
            {
                var possibVersions = VersionManager(item.Value, ver, item.Key);
                if (possibVersions != null)
                    prevVersions.Add(item.Key, possibVersions);
            }

            // Returns null instead of an empty map, so callers must check for null when nothing
            // qualifies.
            if (!prevVersions.Any())
                return null;

            return prevVersions;
        }

        /// <summary>
        /// Builds parameter references for every assembly and keeps only those that produced at
        /// least one entry. The references for each kept assembly are returned through refs under
        /// the same key.
        /// </summary>
        static Dictionary<string, AssemblyCompilerParams> GetAssemblies(Dictionary<string, AssemblyCompilerParams> assemblyCompilerParams, SortedDictionary<string, string[]> prevVersions, out Dictionary<string, RefsMap> refs, string filePath)
        {
            Dictionary<string, RefsMap> pREfs = new Dictionary<string, RefsMap>();
            Dictionary<string, AssemblyCompilerParams> assemblies = new Dictionary<string, AssemblyCompilerParams>();
            foreach (var item in assemblyCompilerParams)
            {
                string[] toLook = null;
                // toLook stays null when no version map is given, and TryGetValue sets it to null
                // when the assembly has no entry, so BuildParameterReferences receives null in
                // both cases.
                if (prevVersions != null)
                    prevVersions.TryGetValue(item.Key, out toLook);

                AssemblyCompilerParams assemblyCompilerParam = BuildParameterReferences(item.Value, toLook, out var pref, filePath, false, item.Key);
                if (assemblyCompilerParam.Count > 0)
                {
                    assemblies.Add(item.Key, assemblyCompilerParam);
                    pREfs.Add(item.Key, pref);
                }
            }
            // When nothing is kept, refs becomes null while the returned dictionary is empty, not
            // null.
            if (assemblies.Count == 0)
                pREfs = null;
            refs = pREfs;
            return assemblies;
        }

        /// <summary>
        /// Compares only the level-change detection part of the two settings objects, in two
        /// stages. First, detection counts as enabled when the settings are ModifiableSettings with
        /// detectionOfLevelChange set and at least one non-zero raising or lowering type. Second,
        /// the same flags are recomputed as whether either type is Excessive. A mismatch at either
        /// stage returns false.
        /// </summary>
        internal static bool IsSameSettings(DeviceParameter one, DeviceParameter two)
        {
            // The `is` test makes null or non-modifiable settings count as disabled instead of
            // throwing.
            bool levelDetectionOneEnabled = (one.settings is ModifiableSettings) && ((ModifiableSettings)one.settings).detectionOfLevelChange ? ((((ModifiableSettings)one.settings).raisingDetectionType != 0) || ((ModifiableSettings)one.settings).loweringDetectionType != 0) : false;
            bool levelDetectionTwoEnabled = (two.settings is ModifiableSettings) && ((ModifiableSettings)two.settings).detectionOfLevelChange ? ((((ModifiableSettings)two.settings).raisingDetectionType != 0) || ((ModifiableSettings)two.settings).loweringDetectionType != 0) : false;
            if (levelDetectionOneEnabled != levelDetectionTwoEnabled)
                return false;
            if (one.settings is ModifiableSettings && ((ModifiableSettings)one.settings).detectionOfLevelChange)
            {
                if (((ModifiableSettings)one.settings).raisingDetectionType == ChangesDetectionType.Excessive || ((ModifiableSettings)one.settings).loweringDetectionType == ChangesDetectionType.Excessive)
                    levelDetectionOneEnabled = true;
                else
                    levelDetectionOneEnabled = false;
            }
            else
                levelDetectionOneEnabled = false;
            if (two.settings is ModifiableSettings && ((ModifiableSettings)two.settings).detectionOfLevelChange)
            {
                if (((ModifiableSettings)two.settings).raisingDetectionType == ChangesDetectionType.Excessive || ((ModifiableSettings)two.settings).loweringDetectionType == ChangesDetectionType.Excessive)
                    levelDetectionTwoEnabled = true;
                else
                    levelDetectionTwoEnabled = false;
            }
            else
                levelDetectionTwoEnabled = false;
            // Example: both sides have detection enabled, one with raising set to Excessive and
            // the other with a different non-zero type. They pass the first stage but differ here,
            // so the result is false.
            if (levelDetectionOneEnabled != levelDetectionTwoEnabled)
                return false;
            return true;
        }

        /// <summary>
        /// Decides whether two parameters calculate the same thing. Name, type, return type, level
        /// detection, expression and the calculation settings must all match, while display fields
        /// such as alias, format, column width and row are not compared. The first difference found
        /// returns false.
        /// </summary>
        internal bool IsEngineeringSame(DeviceParameter device)
        {
            if (name != device.name)
                return false;
            DeviceParameterType oneType = this.type;
            DeviceParameterType twoType = device.type;
            if (oneType != twoType)
                return false;
            ReturnType oneReturn = returnType;
            ReturnType twoReturn = device.returnType;
            if (oneReturn != twoReturn)
                return false;
            if (!IsSameSettings(this, device))
                return false;
            if (expression != device.expression)
                return false;
            // Each settings-type block runs only when this instance's settings are of that type. A
            // device whose settings are of a type this instance's settings are not is therefore
            // not rejected by that block. A settings object that matches several of these types
            // goes through every matching block.
            if (settings is AccumulableSettings)
            {
                AccumulableSettings accumulableSettings = (AccumulableSettings)settings;
                if (!(device.settings is AccumulableSettings))
                    return false;
                if (accumulableSettings.accumulationCondition1 != ((AccumulableSettings)device.settings).accumulationCondition1)
                    return false;
                if (accumulableSettings.accumulationCondition2 != ((AccumulableSettings)device.settings).accumulationCondition2)
                    return false;
                if (accumulableSettings.reset != ((AccumulableSettings)device.settings).reset)
                    return false;
                if (accumulableSettings.resetCondition1 != ((AccumulableSettings)device.settings).resetCondition1)
                    return false;
                if (accumulableSettings.resetCondition2 != ((AccumulableSettings)device.settings).resetCondition2)
                    return false;
            }
            if (settings is SpecificSettings)
            {
                SpecificSettings specificSettings = (SpecificSettings)settings;
                if (!(device.settings is SpecificSettings))
                    return false;
                if (specificSettings.divisorExpression != ((SpecificSettings)device.settings).divisorExpression)
                    return false;
                if (specificSettings.specificValueType != ((SpecificSettings)device.settings).specificValueType)
                    return false;
                if (specificSettings.calculationCondition1 != ((SpecificSettings)device.settings).calculationCondition1)
                    return false;
                if (specificSettings.calculationCondition2 != ((SpecificSettings)device.settings).calculationCondition2)
                    return false;
            }
            if (settings is SwitchSettings)
            {
                SwitchSettings switchSettings = (SwitchSettings)settings;
                if (!(device.settings is SwitchSettings))
                    return false;
                if (switchSettings.stateFixation != ((SwitchSettings)device.settings).stateFixation)
                    return false;
                if (switchSettings.reset != ((SwitchSettings)device.settings).reset)
                    return false;
                if (switchSettings.resetCondition1 != ((SwitchSettings)device.settings).resetCondition1)
                    return false;
                if (switchSettings.resetCondition2 != ((SwitchSettings)device.settings).resetCondition2)
                    return false;
            }
            // This block covers filtering, limitation, zeroizing and both criteria for lowering
            // and raising. The detection type enums themselves were already compared through
            // IsSameSettings above.
            if (settings is ModifiableSettings)
            {
                ModifiableSettings modifiableSettings = (ModifiableSettings)settings;
                if (!(device.settings is ModifiableSettings))
                    return false;
                if (modifiableSettings.valuesFiltration != ((ModifiableSettings)device.settings).valuesFiltration)
                    return false;
                if (modifiableSettings.correctValueCondition != ((ModifiableSettings)device.settings).correctValueCondition)
                    return false;
                if (modifiableSettings.limitation != ((ModifiableSettings)device.settings).limitation)
                    return false;
                if (modifiableSettings.lMinimalValueExpression != ((ModifiableSettings)device.settings).lMinimalValueExpression)
                    return false;
                if (modifiableSettings.lMaximalValueExpression != ((ModifiableSettings)device.settings).lMaximalValueExpression)
                    return false;
                if (modifiableSettings.zeroize != ((ModifiableSettings)device.settings).zeroize)
                    return false;
                if (modifiableSettings.zeroizeCondition != ((ModifiableSettings)device.settings).zeroizeCondition)
                    return false;
                if (modifiableSettings.detectCondition != ((ModifiableSettings)device.settings).detectCondition)
                    return false;
                if (modifiableSettings.criterion1Condition != ((ModifiableSettings)device.settings).criterion1Condition)
                    return false;
                if (modifiableSettings.cr1DivisorExpression != ((ModifiableSettings)device.settings).cr1DivisorExpression)
                    return false;
                if (modifiableSettings.cr1DetectionLimitExpression != ((ModifiableSettings)device.settings).cr1DetectionLimitExpression)
                    return false;
                if (modifiableSettings.cr2DivisorExpression != ((ModifiableSettings)device.settings).cr2DivisorExpression)
                    return false;
                if (modifiableSettings.cr2DetectionLimitExpression != ((ModifiableSettings)device.settings).cr2DetectionLimitExpression)
                    return false;
                if (modifiableSettings.detectConditionRaising != ((ModifiableSettings)device.settings).detectConditionRaising)
                    return false;
                if (modifiableSettings.criterion1ConditionRaising != ((ModifiableSettings)device.settings).criterion1ConditionRaising)
                    return false;
                if (modifiableSettings.cr1DivisorExpressionRaising != ((ModifiableSettings)device.settings).cr1DivisorExpressionRaising)
                    return false;
                if (modifiableSettings.cr1DetectionLimitExpressionRaising != ((ModifiableSettings)device.settings).cr1DetectionLimitExpressionRaising)
                    return false;
                if (modifiableSettings.cr2DivisorExpressionRaising != ((ModifiableSettings)device.settings).cr2DivisorExpressionRaising)
                    return false;
                if (modifiableSettings.cr2DetectionLimitExpressionRaising != ((ModifiableSettings)device.settings).cr2DetectionLimitExpressionRaising)
                    return false;
            }
            // Both settings objects are dereferenced here, so this comparison requires non-null
            // settings on both parameters.
            if (settings.weightExpression != device.settings.weightExpression)
                return false;
            return true;
        }
    }
}
