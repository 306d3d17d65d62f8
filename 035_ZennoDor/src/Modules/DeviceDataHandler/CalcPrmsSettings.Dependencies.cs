/*
 * Builds the compiled calculators for this settings object's device parameters and then records
 * which parameters depend on which. createValuators first takes the track-alignment and
 * movement-registration conditions from the correction settings. It then splits the parameters
 * into five groups and compares them, position by position, with the same groups of the previous
 * settings. When everything matches and a previous assembly exists, that assembly and the
 * per-parameter state are reused without compiling. Otherwise expressions are gathered and
 * compiled, with retries after partial or failed compilation. Each parameter's dependency sets are
 * then rebuilt from compiled class references and its settings type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Loader;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage;
using Newtonsoft.Json;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class CalcPrmsSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Builds a new list on every read; because AddDefaultParameters adds nothing, the result
        /// is an empty array.
        /// </summary>
        private static DeviceParametersGroup[] DefaultParameters
        {
            get
            {
                List<DeviceParametersGroup> parameters = new List<DeviceParametersGroup>();
                AddDefaultParameters(parameters, null);
                return parameters.ToArray();
            }
        }

        /// <summary>
        /// Null, empty and whitespace-only strings all count as the same value; other strings are
        /// compared exactly, so "x" and " x" differ.
        /// </summary>
        private bool ConditionParametersEqual(string first, string second)
        {
            if (string.IsNullOrWhiteSpace(first))
            {
                first = null;
            }
            if (string.IsNullOrWhiteSpace(second))
            {
                second = null;
            }
            return first == second;
        }

        /// <summary>
        /// Returns OK when nothing had to be rebuilt, Recompiled when the conditions changed or
        /// compilation had to be redone, and Error or SyncNeeded after a handled compile failure.
        /// With noCompile set, only expressions are collected and dependencies refreshed.
        /// </summary>
        public CreateResult createValuators(AssemblyLoadContext loadContext, CalcPrmsSettings prevCalcPrmsSettings, CorrByPrmsSettings corrByPrmsSettings, bool initial, List<string> recompLog, bool noCompile = false, bool newVersion = false, bool forceSeparate = false)
        {
            CreateResult compileResult = CreateResult.OK;

            // The comparison must run before the assignments below overwrite the current
            // conditions. A change in either condition marks the result Recompiled, forces
            // separation and drops the previous settings, so the old assembly cannot be reused.
            bool alineTrackEquals = ConditionParametersEqual(alineTrack.parameter, corrByPrmsSettings.alineTrack.parameter);
            if (!alineTrackEquals || !ConditionParametersEqual(registerMovement.parameter, corrByPrmsSettings.registerMovement.parameter))
            {
                compileResult = CreateResult.Recompiled;
                forceSeparate = true;
                prevCalcPrmsSettings = null;
            }
            alineTrack = new ConditionProps(corrByPrmsSettings.alineTrack);
            registerMovement = new ConditionProps(corrByPrmsSettings.registerMovement);

            List<DeviceParameter> parametersToCompile = new List<DeviceParameter>();
            // The separation flag is true when any of noCompile, newVersion or forceSeparate is
            // set.
            separateParameters(out DeviceParameter[] separateoneLength, out DeviceParameter[] separatevalLength, out DeviceParameter[] separateselectLength, out DeviceParameter[] separatearchLength, out DeviceParameter[] separatereqLength, noCompile | newVersion | forceSeparate);
            // The first three groups share the leading slots of both info arrays, and the archive
            // or request group is appended after them. Example: 2+1+3 gives selectLength 6, and an
            // archive group of 4 makes selectoneInfos 10 long.
            int selectLength = separateoneLength.Length + separatevalLength.Length + separateselectLength.Length;
            PrmCompileInfo[] selectoneInfos = new PrmCompileInfo[selectLength + separatearchLength.Length];
            PrmCompileInfo[] selectvalInfos = new PrmCompileInfo[selectLength + separatereqLength.Length];
            ClassifyParameters(separateoneLength, separatevalLength, separateselectLength, separatearchLength, separatereqLength, parametersToCompile, selectoneInfos, selectvalInfos, noCompile | newVersion);
            bool asmEquals = false;

            if (prevCalcPrmsSettings != null)
            {
                // The previous settings are separated without forcing and classified into
                // throwaway arrays, only to get group arrays that can be compared with the current
                // ones.
                List<DeviceParameter> prevParametersToCompile = new List<DeviceParameter>();
                prevCalcPrmsSettings.separateParameters(out DeviceParameter[] serachParprevCurVarsLength, out DeviceParameter[] serachSepprevCurVarsLength, out DeviceParameter[] serachSelprevCurVarsLength, out DeviceParameter[] serachArchprevCurVarsLength, out DeviceParameter[] serachreqprevCurVarsLength, false);
                int prevSelectLength = serachParprevCurVarsLength.Length + serachSepprevCurVarsLength.Length + serachSelprevCurVarsLength.Length;
                PrmCompileInfo[] selectoneCompInfos = new PrmCompileInfo[prevSelectLength + serachArchprevCurVarsLength.Length];
                PrmCompileInfo[] selectvalCompInfos = new PrmCompileInfo[prevSelectLength + serachreqprevCurVarsLength.Length];
                ClassifyParameters(serachParprevCurVarsLength, serachSepprevCurVarsLength, serachSelprevCurVarsLength, serachArchprevCurVarsLength, serachreqprevCurVarsLength, prevParametersToCompile, selectoneCompInfos, selectvalCompInfos, false);

                // Equal group sizes and equal named-parameter expressions are required first. Each
                // loop below stops at the first position whose parameters differ, because
                // asmEquals is part of its condition.
                asmEquals = separateoneLength.Length == serachParprevCurVarsLength.Length
                    && separatevalLength.Length == serachSepprevCurVarsLength.Length
                    && separateselectLength.Length == serachSelprevCurVarsLength.Length
                    && separatearchLength.Length == serachArchprevCurVarsLength.Length
                    && separatereqLength.Length == serachreqprevCurVarsLength.Length
                    && DeviceNamedParameter.ExpressionEquals(namedPrms, prevCalcPrmsSettings.namedPrms);

                for (int i = 0; asmEquals && i < separateoneLength.Length; i++)
                {
                    asmEquals = separateoneLength[i].IsEngineeringSame(serachParprevCurVarsLength[i]);
                }
                for (int i = 0; asmEquals && i < separatevalLength.Length; i++)
                {
                    asmEquals = separatevalLength[i].IsEngineeringSame(serachSepprevCurVarsLength[i]);
                }
                for (int i = 0; asmEquals && i < separateselectLength.Length; i++)
                {
                    asmEquals = separateselectLength[i].IsEngineeringSame(serachSelprevCurVarsLength[i]);
                }
                for (int i = 0; asmEquals && i < separatearchLength.Length; i++)
                {
                    asmEquals = separatearchLength[i].IsEngineeringSame(serachArchprevCurVarsLength[i]);
                }
                for (int i = 0; asmEquals && i < separatereqLength.Length; i++)
                {
                    asmEquals = separatereqLength[i].IsEngineeringSame(serachreqprevCurVarsLength[i]);
                }

                // Reuse happens only when this is not an initial build. If the previous settings
                // have no assembly, initial is switched on, which sends matching groups down the
                // full compile path below.
                if (asmEquals && !initial)
                {
                    if (prevCalcPrmsSettings.asm != null)
                    {
                        this.asm = prevCalcPrmsSettings.asm;
                        RawAssembly = prevCalcPrmsSettings.RawAssembly;
                        INTERNAL_VERSION_ID = prevCalcPrmsSettings.INTERNAL_VERSION_ID;
                        // Copies per-parameter state index by index; this relies on the group
                        // lengths having been checked equal above.
                        for (int i = 0; i < separateoneLength.Length; i++)
                        {
                            separateoneLength[i].CopyFrom(serachParprevCurVarsLength[i]);
                        }
                        for (int i = 0; i < separatevalLength.Length; i++)
                        {
                            separatevalLength[i].CopyFrom(serachSepprevCurVarsLength[i]);
                        }
                        for (int i = 0; i < separateselectLength.Length; i++)
                        {
                            separateselectLength[i].CopyFrom(serachSelprevCurVarsLength[i]);
                        }
                        for (int i = 0; i < separatearchLength.Length; i++)
                        {
                            separatearchLength[i].CopyFrom(serachArchprevCurVarsLength[i]);
                        }
                        for (int i = 0; i < separatereqLength.Length; i++)
                        {
                            separatereqLength[i].CopyFrom(serachreqprevCurVarsLength[i]);
                        }
                    }
                    else
                    {
                        initial = true;
                    }
                }
            }

            // Early exit after reuse; compileResult is still OK here, because a condition change
            // would have cleared the previous settings.
            if (asmEquals && !initial)
            {
                return compileResult;
            }

            bool tableAdded = false;
            AssemblyCompilerParams asmCompilerParams = new AssemblyCompilerParams();
            Dictionary<string, AssemblyCompilerParams> prmsToTableNoUniqueNames = new Dictionary<string, AssemblyCompilerParams>();
            List<ExpressionDefinition> valuatorInfos = new List<ExpressionDefinition>();
            // The final flag is true when this is not an initial build or when newVersion is set.
            CollectExpressions(selectLength, parametersToCompile, ref tableAdded, selectoneInfos, asmCompilerParams, prmsToTableNoUniqueNames, valuatorInfos, !initial | newVersion);

            // Entered only when an archive or request group exists, which makes an info array
            // longer than selectLength.
            if (selectLength < selectoneInfos.Length || selectLength < selectvalInfos.Length)
            {
                // When CollectExpressions added no table, every parameter to compile goes into one
                // table under a fixed key with a value of 0.0. tabularCount ends equal to the
                // number of distinct entries.
                if (!tableAdded && parametersToCompile.Count > 0)
                {
                    AssemblyCompilerParams thisIstope = new AssemblyCompilerParams();
                    foreach (DeviceParameter par in parametersToCompile)
                    {
                        thisIstope.Add(par.name, 0.0);
                        thisIstope.tabularCount = thisIstope.Count;
                    }
                    prmsToTableNoUniqueNames.Add(yg.hwh("", 62527), thisIstope);
                }
                if (selectLength < selectoneInfos.Length)
                {
                    CollectSelectExpressions(selectLength, selectoneInfos, asmCompilerParams, prmsToTableNoUniqueNames, valuatorInfos, true, !initial | newVersion);
                }
                if (selectLength < selectvalInfos.Length)
                {
                    CollectSelectExpressions(selectLength, selectvalInfos, asmCompilerParams, prmsToTableNoUniqueNames, valuatorInfos, false, !initial | newVersion);
                }
            }

            if (!noCompile)
            {
                // Can be true here only on an initial build whose groups matched. The previous raw
                // assembly may be null, which is logged below as a forced recompile.
                bool alreadyCompiled = asmEquals && prevCalcPrmsSettings != null;
                HashSet<string> constantsSet = namedPrms == null ? new HashSet<string>() : new HashSet<string>(namedPrms.Select(x => x.name));
                string constantsCode = namedPrms == null ? string.Empty : string.Join(Environment.NewLine, namedPrms.Select(NamedParameterCode));
                byte[] prevAssemblyCode = null;
                if (alreadyCompiled)
                {
                    prevAssemblyCode = prevCalcPrmsSettings.RawAssembly;
                }

                // Clears every valuator's assembly, so that any left unassigned by compilation do
                // not keep a stale one.
                foreach (var item in valuatorInfos)
                {
                    item.valuator.asm = null;
                }
                // Only definitions flagged useThisType are passed to compilation.
                List<ExpressionDefinition> thisInfos = valuatorInfos.Where(x => x.useThisType).ToList();

                try
                {
                    if (alreadyCompiled && prevAssemblyCode == null)
                    {
                        compileResult = CreateResult.Recompiled;
                        if (recompLog != null)
                        {
                            recompLog.Add(yg.hwh("", 61714));
                        }
                    }
                    List<ExpressionDefinition> notCompiled = CompileCalculations(loadContext, thisInfos, constantsSet, constantsCode, prevAssemblyCode,
                        yg.hwh("", 60126), recompLog, !initial);

                    // CompileCalculations returns the definitions that were not compiled. When
                    // this list is shorter than the input, the result becomes Recompiled. Outside
                    // an initial build, everything is then compiled again without previous code,
                    // and whatever is still left is compiled once more.
                    if (notCompiled.Count < thisInfos.Count)
                    {
                        compileResult = CreateResult.Recompiled;
                        if (initial == false)
                        {
                            notCompiled = CompileCalculations(loadContext, thisInfos, constantsSet, constantsCode, null,
                                    yg.hwh("", 60126), recompLog, true);
                        }
                        CompileCalculations(loadContext, notCompiled, constantsSet, constantsCode, null,
                                yg.hwh("", 60126), recompLog, true);
                    }
                }
                catch (Exception e)
                {
                    // Only compile exceptions, bad image formats and a file-load exception with
                    // one specific message are handled; every other exception propagates
                    // unchanged.
                    if (!(e is AssemblyCompileException) && !(e is BadImageFormatException)
                        && !(e is System.IO.FileLoadException && e.Message.Equals(yg.hwh("", 63740))))
                    {
                        throw;
                    }

                    // A compile exception or that file-load case yields Error; a bad image format
                    // yields SyncNeeded.
                    bool ignoreAssemblies = e is AssemblyCompileException || e is System.IO.FileLoadException;

                    compileResult = ignoreAssemblies ? CreateResult.Error : CreateResult.SyncNeeded;
                    // The retry is skipped only for an initial build ending in SyncNeeded without
                    // newVersion. Example: initial true, BadImageFormatException, newVersion false
                    // means no retry and SyncNeeded is returned.
                    if (!(initial && compileResult == CreateResult.SyncNeeded) || newVersion)
                    {
                        if (recompLog != null)
                        {
                            recompLog.Add(yg.hwh("", 58254) + e.Message);
                        }

                        List<ExpressionDefinition> notCompiled = CompileCalculations(loadContext, thisInfos, constantsSet, constantsCode, null,
                                yg.hwh("", 58254), recompLog, true);

                        if (notCompiled.Count < thisInfos.Count)
                        {
                            CompileCalculations(loadContext, notCompiled, constantsSet, constantsCode, null,
                                    yg.hwh("", 58254), recompLog, true);
                        }
                    }
                }
            }

            // Only the first three groups are indexed by name, and Dictionary.Add throws on a
            // duplicate name. Clearing ClassDependencies makes the loop below rebuild them from
            // scratch.
            Dictionary<string, DeviceParameter> parametersByName = new Dictionary<string, DeviceParameter>();
            foreach (DeviceParameter parameter in separateoneLength.Concat(separatevalLength).Concat(separateselectLength))
            {
                parametersByName.Add(parameter.name, parameter);
                parameter.ClassDependencies.Clear();
            }

            // Null parameters are treated as empty, and groups that are not DeviceParameter are
            // skipped.
            foreach (var parameter in (parameters ?? new DeviceParametersGroup[0]).OfType<DeviceParameter>())
            {
                HashSet<string> deps = parameter.GetListDependencies(designerParamsList);
                if (deps.Any())
                {
                    // A parameter's reference to itself is dropped. The remaining names are joined
                    // with CRLF, so {A, B} gives "A\r\nB". DependencesStr keeps its old value when
                    // no dependencies remain.
                    deps.Remove(parameter.name);
                }
                if (deps.Any())
                {
                    parameter.DependencesStr = deps.Aggregate((x, y) => x + "\r\n" + y);
                }

                parameter.Dependencies = deps;

                // References from the main compiled expression always count. After that, at most
                // one settings-specific block adds more, because each match ends the iteration
                // with continue.
                AddClassDependencies(parametersByName, parameter.asm.classRefs);

                AccumulableSettings settingsAccum = parameter.settings as AccumulableSettings;
                if (settingsAccum != null)
                {
                    AddAccumulableDependencies(parametersByName, settingsAccum);
                    continue;
                }

                SpecificSettings settingsSepcific = parameter.settings as SpecificSettings;
                if (settingsSepcific != null)
                {
                    AddSpecificDependencies(parametersByName, settingsSepcific);
                    continue;
                }

                SwitchSettings settingsSwitch = parameter.settings as SwitchSettings;
                if (settingsSwitch != null)
                {
                    AddSwitchDependencies(parametersByName, settingsSwitch);
                    continue;
                }
                ModifiableSettings settingsModifiable = parameter.settings as ModifiableSettings;
                if (settingsModifiable != null)
                {
                    CollectClassDependencies(parametersByName, settingsModifiable);
                }
            }
            return compileResult;
        }

        /// <summary>
        /// The declaration of a named parameter in the compiled calculations: its type, name and initial value.
        /// </summary>
        private string NamedParameterCode(DeviceNamedParameter parameter)
        {
            // For a return type other than the three handled by the helpers, both the type and the
            // value parts are empty, giving " name = ;".
            return GetTypeString(parameter.returnType) + " " + parameter.name + " = " + GetTypeValueString(parameter.returnType) + ";";
        }

        /// <summary>
        /// Adds the parameters that new settings start with (no file names any: new settings start without parameters,
        /// the designer and the synchronizer add them).
        /// </summary>
        private static void AddDefaultParameters(List<DeviceParametersGroup> parameters, IZennoDor shell)
        {
        }

        /// <summary>
        /// Maps the float, int and bool return types to their type text; any other type gives an
        /// empty string.
        /// </summary>
        private string GetTypeString(ReturnType type)
        {
            if (type == ReturnType.FLOAT)
            {
                return yg.hwh("", 59503);
            }
            if (type == ReturnType.INT)
            {
                return yg.hwh("", 59804);
            }
            if (type == ReturnType.BOOL)
            {
                return yg.hwh("", 63275);
            }
            return string.Empty;
        }

        /// <summary>
        /// Gives the initial-value text for the same three return types; any other type gives an
        /// empty string.
        /// </summary>
        private string GetTypeValueString(ReturnType type)
        {
            if (type == ReturnType.FLOAT)
            {
                return yg.hwh("", 59348);
            }
            if (type == ReturnType.INT)
            {
                return yg.hwh("", 63179);
            }
            if (type == ReturnType.BOOL)
            {
                return yg.hwh("", 60917);
            }
            return string.Empty;
        }

        /// <summary>
        /// Both accumulator expressions always contribute; the two reset expressions are added only
        /// when reset is enabled.
        /// </summary>
        private void AddAccumulableDependencies(Dictionary<string, DeviceParameter> parametersByName, AccumulableSettings settings)
        {
            AddClassDependencies(parametersByName, settings.accum1Asm.classRefs);
            AddClassDependencies(parametersByName, settings.accum2Asm.classRefs);
            if (settings.reset)
            {
                AddClassDependencies(parametersByName, settings.reset1Asm.classRefs);
                AddClassDependencies(parametersByName, settings.reset2Asm.classRefs);
            }
        }

        /// <summary>
        /// The divisor expression always contributes; the two calculation expressions are added
        /// only when specificValueType is set.
        /// </summary>
        private void AddSpecificDependencies(Dictionary<string, DeviceParameter> parametersByName, SpecificSettings settings)
        {
            AddClassDependencies(parametersByName, settings.divisorAsm.classRefs);
            if (settings.specificValueType)
            {
                AddClassDependencies(parametersByName, settings.calc1Asm.classRefs);
                AddClassDependencies(parametersByName, settings.calc2Asm.classRefs);
            }
        }

        /// <summary>
        /// Reset expressions add dependencies only when both stateFixation and reset are set;
        /// otherwise a switch parameter gets nothing beyond its main expression.
        /// </summary>
        private void AddSwitchDependencies(Dictionary<string, DeviceParameter> parametersByName, SwitchSettings settings)
        {
            if (settings.stateFixation && settings.reset)
            {
                AddClassDependencies(parametersByName, settings.reset1Asm.classRefs);
                AddClassDependencies(parametersByName, settings.reset2Asm.classRefs);
            }
        }
    }
}
