/*
 * Compiles a device's parameter expressions and classifies the parameters by where other
 * expressions reference them. CollectClassDependencies walks the compiled assemblies of each
 * enabled settings feature and records, on every parameter they read, the class keys that depend
 * on it. CompileCalculations compiles a list of expression definitions into one assembly, stores
 * that assembly on the instance, and returns the definitions ready for evaluation while attaching
 * compile errors to the failed ones. ClassifyParameters fills the registration and running entry
 * tables and sets trip and final usage bit flags, using hasMatches to find Class.Property
 * references in expression text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using GarraTix;
using ZennoDor.Classes;
using BrariNo;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class CalcPrmsSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Visits only the compiled expression assemblies whose feature is switched on in settings,
        /// so references from disabled filtration, limits, zeroing or change detection never mark a
        /// parameter as a class dependency.
        /// </summary>
        void CollectClassDependencies(Dictionary<string, DeviceParameter> tempTable, ModifiableSettings settings)
        {
            if (settings.valuesFiltration)
                AddClassDependencies(tempTable, settings.correctAsm.classRefs);
            if (settings.limitation)
            {
                AddClassDependencies(tempTable, settings.lMinimalValueAsm.classRefs);
                AddClassDependencies(tempTable, settings.lMaximalValueAsm.classRefs);
            }
            if (settings.zeroize)
                AddClassDependencies(tempTable, settings.zeroizeAsm.classRefs);
            // Excessive raising detection always uses four assemblies; the second-criterion
            // divisor and limit are read only when criterion1ConditionRaising has non-blank text.
            if (settings.raisingDetectionType == ChangesDetectionType.Excessive)
            {
                AddClassDependencies(tempTable, settings.detectCondRaisingAsm.classRefs);
                AddClassDependencies(tempTable, settings.criterionRaisingAsm.classRefs);
                AddClassDependencies(tempTable, settings.cr1DivisorRaisingAsm.classRefs);
                AddClassDependencies(tempTable, settings.cr1LimitRaisingAsm.classRefs);
                if (!string.IsNullOrWhiteSpace(settings.criterion1ConditionRaising))
                {
                    AddClassDependencies(tempTable, settings.cr2DivisorRaisingAsm.classRefs);
                    AddClassDependencies(tempTable, settings.cr2LimitRaisingAsm.classRefs);
                }
            }
            // Mirrors the raising block for lowering, with criterion1Condition deciding whether
            // the second-criterion assemblies are included.
            if (settings.loweringDetectionType == ChangesDetectionType.Excessive)
            {
                AddClassDependencies(tempTable, settings.detectCondAsm.classRefs);
                AddClassDependencies(tempTable, settings.criterionAsm.classRefs);
                AddClassDependencies(tempTable, settings.cr1DivisorAsm.classRefs);
                AddClassDependencies(tempTable, settings.cr1LimitAsm.classRefs);
                if (!string.IsNullOrWhiteSpace(settings.criterion1Condition))
                {
                    AddClassDependencies(tempTable, settings.cr2DivisorAsm.classRefs);
                    AddClassDependencies(tempTable, settings.cr2LimitAsm.classRefs);
                }
            }
        }
        /// <summary>
        /// For each class key in classRefs, adds that key to ClassDependencies of every parameter
        /// named by its RefsMap dependencies, so a parameter learns which compiled classes read it.
        /// </summary>
        void AddClassDependencies(Dictionary<string, DeviceParameter> refs, Dictionary<string, RefsMap> classRefs)
        {
            // A feature that produced no class references leaves every parameter unchanged.
            if (classRefs == null)
                return;
            // Dependency names with no entry in refs are skipped; a key reached through several
            // dependencies is passed to Add once per dependency.
            foreach (var cR in classRefs)
                foreach (var pS in cR.Value.GetDependencies())
                    if (refs.TryGetValue(pS, out var p))
                        p.ClassDependencies.Add(cR.Key);
        }
        /// <summary>
        /// Compiles tempList into a single assembly within ctx, publishes it through asm,
        /// RawAssembly and INTERNAL_VERSION_ID, and returns only the successfully compiled
        /// definitions whose parameter type has a valuator setup here.
        /// </summary>
        List<ExpressionDefinition> CompileCalculations(AssemblyLoadContext ctx, List<ExpressionDefinition> tempList, HashSet<string> asmNames, string asmDir, byte[] src,
                     string fileName, List<string> compilationExceptions, bool reportExceptions = true)
        {
            var tempListExport = new List<ExpressionDefinition>();
            // An empty list skips the compiler and uses a default-constructed result.
            var acr = tempList.Any( ) ? AssemblyCompiler.Compile(ctx, tempList, asmNames, asmDir, compilationExceptions, src) : new( );

            // These instance fields are overwritten on every call, including calls with an empty
            // list.
            asm = acr.assembly;
            RawAssembly = acr.assemblyImage;

            // The assembly's major version number becomes the internal version; with no assembly
            // it is 0.
            INTERNAL_VERSION_ID = asm?.GetName().Version.Major ?? 0;

            foreach (var item in tempList)
            {
                // Each successful definition gets the shared assembly plus the partial-calculation
                // data and external field types read from its own compile output.
                if (item.inFields.compile_success)
                {
                    item.valuator.asm = asm;
                    item.valuator.partialCalc = item.inFields.PartialCalc;
                    item.valuator.FieldsEntriesTypes = item.inFields.ExternalFieldsAndTypes?.ToList( );
                    switch (item.parameter.type)
                    {
                        // Only Number parameters also receive the prepared external fields.
                        case DeviceParameterType.Number:
                            item.valuator.Prepared = item.inFields.ExternalFieldsPrepared;
                            break;
                        case DeviceParameterType.Param:
                            break;
                        case DeviceParameterType.Const:
                            break;
                        case DeviceParameterType.ConstInitializable:
                            break;
                        // Parameter types outside these four cases are dropped from the result
                        // even though they compiled.
                        default:
                            continue;
                    }
                    tempListExport.Add(item);
                    continue;
                }
                // Failed items are never returned; their error is recorded only when reporting is
                // on and the error text is non-blank.
                if (reportExceptions && !string.IsNullOrWhiteSpace(item.inFields.source_code_error))
                {
                    // Stores the error under the valuator's key, replacing an earlier error for
                    // the same key instead of throwing on a duplicate.
                    if (item.parameter.exceptions.ContainsKey(item.valuator.key))
                        item.parameter.exceptions[item.valuator.key] = item.inFields.source_code_error;
                    else
                        item.parameter.exceptions.Add(item.valuator.key, item.inFields.source_code_error);
                    if (compilationExceptions is not null)
                    {
                        // This marker text is removed from the error before it is listed.
                        string txt = "Src=file-line:";
                        // Formats a compiler-style line pinned to position (1,1); for file
                        // "calc.cs" and parameter "Temp" the line starts "calc.cs(1,1): exception
                        // in Temp: ".
                        compilationExceptions.Add($"{fileName}(1,1): exception in {item.parameter?.name}: {System.Text.RegularExpressions.Regex.Replace(item.inFields.source_code_error, txt, string.Empty)}");
                    }
                }
            }
            // Holds only successful definitions with a handled parameter type, in tempList order.
            return tempListExport;
        }
        #region Класифікація параметрів
        /// <summary>
        /// Builds a regex that matches className, a dot with optional whitespace around it, and
        /// propName, both as whole words; both names go into the pattern exactly as given.
        /// </summary>
        public static Regex createMatchRegex(string className, string propName)
        {
            return new Regex(@"\b" + className + @"\s*\.\s*" + propName +  @"\b");
        }
        /// <summary>
        /// Scans expression for className followed by optional ')' or whitespace, a dot, optional
        /// whitespace, and propName as a whole word, returning true at the first hit.
        /// </summary>
        public static bool hasMatches(string expression, string className, string propName)
        {
            // Null expressions, such as unset fields passed through ?.Trim(), never match.
            if (expression is null) return false;

            int start = 0;
            int end   = 0;
            int end2  = expression.Length;
            while (start < end2)
            {
                end = end2;
                // Each pass searches ordinally from start; no further occurrence means no match.
                int classMatch = expression.IndexOf(className, start, StringComparison.Ordinal);
                if (classMatch < 0) return false;

                // An occurrence preceded by a letter, digit or underscore belongs to a longer
                // identifier.
                if (classMatch > 0 && (char.IsLetterOrDigit(expression[classMatch - 1]) || expression[classMatch - 1] == '_'))
                {
                    // Moves start forward by one, so the same occurrence is found again until
                    // start passes it.
                    start++;
                    continue;
                }

                // Skips closing parentheses and whitespace after the class name, so "(Cls) . Val"
                // reaches the dot at index 6.
                int dotPos = classMatch + className.Length;
                while (dotPos < end)
                {
                    if (expression[dotPos] == '.') break;
                    if (expression[dotPos] != ')' && !char.IsWhiteSpace(expression[dotPos])) break;
                    dotPos++;
                }
                if (dotPos   >=  end) return false;
                // Any other character means this occurrence is not followed by a member access, so
                // the search resumes there.
                if (expression[dotPos] != '.') { start = dotPos; continue; }

                while (++dotPos < end && char.IsWhiteSpace(expression[dotPos])) ;

                // A dot at the end of the text has no property after it.
                if (dotPos   >=  end) return false;
                // Too little text remains for propName to fit after the dot.
                if (dotPos + propName.Length > end) { start = dotPos; continue; }

                // The search window is exactly propName.Length long, so it succeeds only when
                // propName starts at dotPos.
                int propNameMatch = expression.IndexOf(propName, dotPos, propName.Length, StringComparison.Ordinal);
                if (propNameMatch < 0) { start = dotPos; continue; }

                // After the property, end of text or a non-identifier character completes a match;
                // in "Cls.Value", searching for "Val" finds 'u' next and keeps scanning.
                propNameMatch += propName.Length;
                if (propNameMatch >= end)
                    return true;
                if (!char.IsLetterOrDigit(expression[propNameMatch]) && expression[propNameMatch] != '_')
                    return true;
                // Continues past the dot so later occurrences of the class name can still match.
                start = dotPos;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Writes coordinate-independent, coordinate-dependent and task-dependent parameters into
        /// both regEntries and runningEntries in that order, then trip parameters only into
        /// regEntries and final parameters only into runningEntries; regEntries needs room for the
        /// first three groups plus trip, runningEntries for the first three plus final.
        /// </summary>
        static void ClassifyParameters(DeviceParameter[] crdIndFlds, DeviceParameter[] crdDepFlds, DeviceParameter[] tskDepFlds,
                             DeviceParameter[] tripFlds, DeviceParameter[] finalFlds, List<DeviceParameter> mas, PrmCompileInfo[] regEntries,
                             PrmCompileInfo[] runningEntries, bool firstPassOnly)
        {
            // Separate cursors let the two tables diverge once trip and final parameters are
            // written.
            int regIndex = 0;
            int runIndex = 0;
            for (int x = 0; x < crdIndFlds.Length; x++)
            {
                var dp = crdIndFlds[x];
                // The same newly built entry goes into both tables.
                regEntries[regIndex++] = runningEntries[runIndex++] = new(dp, typeof(CrdIndependentFields), typeof(object));
                // Only coordinate-independent Number parameters are added to mas.
                if (dp.type == DeviceParameterType.Number)
                    mas.Add(dp);

                var s = dp.settings;
                // Usage flags already set are kept, unless firstPassOnly is true, which always
                // recomputes them.
                if (  s.usingInSetted
                 && !firstPassOnly)
                    continue;

                // Flags are cleared before rebuilding so stale bits from an earlier pass
                // disappear.
                s.usingInTrip  = UsingInTotal.None;
                s.usingInFinal = UsingInTotal.None;
                int num1, num2;
                num1 = 0;
                num2 = 1;
                // Each name in usingClassesNames owns one bit, 1, 2, 4 and so on; if only the
                // second name's reference to this parameter appears in any trip field's val,
                // minVal, maxVal, final or initial text, usingInTrip becomes 2.
                foreach (var name in DeviceDataHandler.usingClassesNames)
                {
                    if (tripFlds.Any(d => CalcPrmsSettings.hasMatches(d.val?.Trim( ), name, dp.name)
                                       || CalcPrmsSettings.hasMatches(d.minVal?.Trim( ), name, dp.name)
                                       || CalcPrmsSettings.hasMatches(d.maxVal?.Trim( ), name, dp.name)
                                       || CalcPrmsSettings.hasMatches(d.final?.Trim( ), name, dp.name)
                                       || CalcPrmsSettings.hasMatches(d.initial?.Trim( ), name, dp.name)
                                      ))
                        s.usingInTrip |= (UsingInTotal)num2;
                    if (finalFlds.Any(d => CalcPrmsSettings.hasMatches(d.val?.Trim( ), name, dp.name)
                                        || CalcPrmsSettings.hasMatches(d.minVal?.Trim( ), name, dp.name)
                                        || CalcPrmsSettings.hasMatches(d.maxVal?.Trim( ), name, dp.name)
                                        || CalcPrmsSettings.hasMatches(d.final?.Trim( ), name, dp.name)
                                        || CalcPrmsSettings.hasMatches(d.initial?.Trim( ), name, dp.name)
                                      ))
                        s.usingInFinal |= (UsingInTotal)num2;
                    num1++;
                    num2 <<= 1;
                }

                // Marks the flags as computed so later passes without firstPassOnly skip this
                // parameter.
                s.usingInSetted = true;
            }
            // Same flag computation for coordinate-dependent parameters, which are not added to
            // mas.
            for (int x = 0; x < crdDepFlds.Length; x++)
            {
                var dp = crdDepFlds[x];
                regEntries[regIndex++] = runningEntries[runIndex++] = new(dp, typeof(CrdDependentFields), typeof(object));
                var s = dp.settings;
                if (  s.usingInSetted
                 && !firstPassOnly)
                    continue;

                s.usingInTrip  = UsingInTotal.None;
                s.usingInFinal = UsingInTotal.None;
                int num1, num2;
                num1 = 0;
                num2 = 1;
                foreach (var name in DeviceDataHandler.usingClassesNames)
                {
                    if (tripFlds.Any(d => CalcPrmsSettings.hasMatches(d.val?.Trim( ), name, dp.name)
                                       || CalcPrmsSettings.hasMatches(d.minVal?.Trim( ), name, dp.name)
                                       || CalcPrmsSettings.hasMatches(d.maxVal?.Trim( ), name, dp.name)
                                       || CalcPrmsSettings.hasMatches(d.final?.Trim( ), name, dp.name)
                                       || CalcPrmsSettings.hasMatches(d.initial?.Trim( ), name, dp.name)
                                      ))
                        s.usingInTrip |= (UsingInTotal)num2;
                    if (finalFlds.Any(d => CalcPrmsSettings.hasMatches(d.val?.Trim( ), name, dp.name)
                                        || CalcPrmsSettings.hasMatches(d.minVal?.Trim( ), name, dp.name)
                                        || CalcPrmsSettings.hasMatches(d.maxVal?.Trim( ), name, dp.name)
                                        || CalcPrmsSettings.hasMatches(d.final?.Trim( ), name, dp.name)
                                        || CalcPrmsSettings.hasMatches(d.initial?.Trim( ), name, dp.name)
                                      ))
                        s.usingInFinal |= (UsingInTotal)num2;
                    num1++;
                    num2 <<= 1;
                }

                s.usingInSetted = true;
            }
            // Same flag computation for task-dependent parameters.
            for (int x = 0; x < tskDepFlds.Length; x++)
            {
                var dp = tskDepFlds[x];
                regEntries[regIndex++] = runningEntries[runIndex++] = new(dp, typeof(TskDependentFields), typeof(object));
                var s = dp.settings;
                if (  s.usingInSetted
                 && !firstPassOnly)
                    continue;

                s.usingInTrip  = UsingInTotal.None;
                s.usingInFinal = UsingInTotal.None;
                int num1, num2;
                num1 = 0;
                num2 = 1;
                foreach (var name in DeviceDataHandler.usingClassesNames)
                {
                    if (tripFlds.Any(d => CalcPrmsSettings.hasMatches(d.val?.Trim( ), name, dp.name)
                                       || CalcPrmsSettings.hasMatches(d.minVal?.Trim( ), name, dp.name)
                                       || CalcPrmsSettings.hasMatches(d.maxVal?.Trim( ), name, dp.name)
                                       || CalcPrmsSettings.hasMatches(d.final?.Trim( ), name, dp.name)
                                       || CalcPrmsSettings.hasMatches(d.initial?.Trim( ), name, dp.name)
                                      ))
                        s.usingInTrip |= (UsingInTotal)num2;
                    if (finalFlds.Any(d => CalcPrmsSettings.hasMatches(d.val?.Trim( ), name, dp.name)
                                        || CalcPrmsSettings.hasMatches(d.minVal?.Trim( ), name, dp.name)
                                        || CalcPrmsSettings.hasMatches(d.maxVal?.Trim( ), name, dp.name)
                                        || CalcPrmsSettings.hasMatches(d.final?.Trim( ), name, dp.name)
                                        || CalcPrmsSettings.hasMatches(d.initial?.Trim( ), name, dp.name)
                                      ))
                        s.usingInFinal |= (UsingInTotal)num2;
                    num1++;
                    num2 <<= 1;
                }

                s.usingInSetted = true;
            }
            // Trip parameters are registered only; they get no running entry and no usage flags.
            for (int x = 0; x < tripFlds.Length; x++)
            {
                var dp = tripFlds[x];
                regEntries[regIndex++] = new(dp, typeof(TripFields), typeof(object));
            }
            // Final parameters get running entries only, typed with FinalFields as the second
            // type.
            for (int x = 0; x < finalFlds.Length; x++)
            {
                var dp = finalFlds[x];
                runningEntries[runIndex++] = new(dp, typeof(TskDependentFields), typeof(FinalFields));
            }
        }
        #region Обʼєкти для копіювання
        /// <summary>
        /// Builds a new AssemblyCompilerParams with the same tabularCount and re-adds each source
        /// entry's key and value, so later additions or removals on the copy leave acp unchanged.
        /// </summary>
        static AssemblyCompilerParams CopyCompilerParams(AssemblyCompilerParams acp)
        {
            var acpCopy = new AssemblyCompilerParams( ) { tabularCount = acp.tabularCount };
            foreach (var kvp in acp)
                acpCopy.Add(kvp.Key, kvp.Value);

            return acpCopy;
        }
        /// <summary>
        /// Copies the map and each of its parameter sets through CopyCompilerParams, so the result
        /// shares no set object with acps.
        /// </summary>
        static Dictionary<string, AssemblyCompilerParams> CopyCompilerParamsMap(Dictionary<string, AssemblyCompilerParams> acps)
        {
            var acpsCopy = new Dictionary<string, AssemblyCompilerParams>( );
            foreach (var kvp in acps)
                acpsCopy.Add(kvp.Key, CopyCompilerParams(kvp.Value));

            return acpsCopy;
        }
        #endregion
    }
}
