/*
 * Gathers the check expressions of one device parameter into a list, with one entry for each
 * expression that the settings' flags switch on: value filtration, the lower and upper limits,
 * zeroing, and the rising and falling change detection checks. Every entry repeats the same four
 * steps on its own assembly settings object: set its key, build its postfix from the device name,
 * the parameter name and that key, refresh its cached name matches when needed, then add an
 * ExpressionDefinition. The method changes the passed ModifiableSettings as it goes, writing key,
 * postfix, matched, matchedPrmNames, matchedClassNames, prmRefs and classRefs on each assembly
 * object it uses. The order of the list is fixed by the order of the blocks, and the second
 * detection criterion is only emitted when the first criterion's condition text is non-blank.
 */
using GarraTix;
using ZennoDor.Classes;
using System;
using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class DeviceParameter : DeviceParametersGroup
    {
        /// <summary>
        /// Returns a new list, which is empty and not null when no flag is set and neither
        /// detection type is Excessive; at most sixteen entries come back, in the order filtration,
        /// minimum limit, maximum limit, zeroing, the rising group, then the falling group.
        /// newAssembly forces every used block to redo its name matching even when it has already
        /// matched; assemblyCompilerParams feeds parameter name matching and references, and
        /// cachedAsmCompilerParams feeds class name matching and references.
        /// </summary>
        private static List<ExpressionDefinition> CollectCheckExpressions(ModifiableSettings modifiableSettings, PrmCompileInfo parameterContext, AssemblyCompilerParams assemblyCompilerParams, Dictionary<string, AssemblyCompilerParams> cachedAsmCompilerParams, bool newAssembly)
        {
            // Entries are appended only, so a caller that relies on positions sees them shift when
            // an earlier flag is off.
            List<ExpressionDefinition> expressions = new List<ExpressionDefinition>();
            // Filtration adds one Bool-typed expression built from correctValueCondition.
            if (modifiableSettings.valuesFiltration)
            {
                // The compound check is recomputed on every call from the current condition text
                // and handed to both BuildParameterReferences and the ExpressionFields
                // constructor.
                bool isPartialCalc = IsCompoundExpression(modifiableSettings.correctValueCondition);
                // The key must be set before the postfix, because the postfix is concatenated from
                // it on the next line.
                modifiableSettings.correctAsm.key = "";
                // With the empty key the postfix ends in a bare separator: device "D1" and
                // parameter "P" give "D1_P_", while the keyed blocks below give names such as
                // "D1_P__minlmt".
                modifiableSettings.correctAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.correctAsm.key);
                // Matching runs on a fresh assembly or on the first visit to this settings object.
                // On later calls for the same assembly the stored matchedPrmNames and
                // matchedClassNames are reused, so a change to the condition text is only
                // rematched when newAssembly is true.
                if (newAssembly || !modifiableSettings.correctAsm.matched)
                {
                    modifiableSettings.correctAsm.matched = true;
                    // matched is set before the match results are stored. An exception from either
                    // match call would therefore leave matched true with stale or null name lists.
                    modifiableSettings.correctAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.correctValueCondition, "");
                    modifiableSettings.correctAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.correctValueCondition);
                }
                // C# evaluates these arguments left to right, so correctAsm.partialCalc,
                // FieldsEntriesTypes and Prepared are read before the two Build calls run.
                // BuildParameterReferences then fills correctAsm.prmRefs through its out parameter
                // before BuildClassReferences fills classRefs. The stored partialCalc field and
                // the freshly computed isPartialCalc are passed as separate arguments.
                expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.correctAsm, new ExpressionFields(modifiableSettings.correctAsm.postfix, modifiableSettings.correctValueCondition, parameterContext.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Bool], parameterContext.Parameter, modifiableSettings.correctAsm.partialCalc, modifiableSettings.correctAsm.FieldsEntriesTypes, modifiableSettings.correctAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.correctAsm.matchedPrmNames, out modifiableSettings.correctAsm.prmRefs, modifiableSettings.correctValueCondition, isPartialCalc, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.correctAsm.matchedClassNames, out modifiableSettings.correctAsm.classRefs, modifiableSettings.correctValueCondition), isPartialCalc)));
            }
            // Limitation adds two expressions, minimum then maximum, always together. Both are
            // typed with the device's own return type rather than a fixed Bool or Double.
            if (modifiableSettings.limitation)
            {
                // The compound check for the minimum uses lMinimalValueExpression only; the
                // maximum recomputes its own value below.
                bool isPartialCalc = IsCompoundExpression(modifiableSettings.lMinimalValueExpression);
                // The "_minlmt" suffix keeps this postfix apart from the maximum's "_maxlmt" for
                // the same device and parameter.
                modifiableSettings.lMinimalValueAsm.key = "_minlmt";
                modifiableSettings.lMinimalValueAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.lMinimalValueAsm.key);
                if (newAssembly || !modifiableSettings.lMinimalValueAsm.matched)
                {
                    modifiableSettings.lMinimalValueAsm.matched = true;
                    modifiableSettings.lMinimalValueAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.lMinimalValueExpression, "");
                    modifiableSettings.lMinimalValueAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.lMinimalValueExpression);
                }
                // DevPrmInfo.returnTypes is indexed by the integer value of
                // parameterContext.Device.returnType, so that enum's values must stay valid
                // indexes into the array.
                expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.lMinimalValueAsm, new ExpressionFields(modifiableSettings.lMinimalValueAsm.postfix, modifiableSettings.lMinimalValueExpression, parameterContext.Fields, DevPrmInfo.returnTypes[(int)parameterContext.Device.returnType], parameterContext.Parameter, modifiableSettings.lMinimalValueAsm.partialCalc, modifiableSettings.lMinimalValueAsm.FieldsEntriesTypes, modifiableSettings.lMinimalValueAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.lMinimalValueAsm.matchedPrmNames, out modifiableSettings.lMinimalValueAsm.prmRefs, modifiableSettings.lMinimalValueExpression, isPartialCalc, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.lMinimalValueAsm.matchedClassNames, out modifiableSettings.lMinimalValueAsm.classRefs, modifiableSettings.lMinimalValueExpression), isPartialCalc)));
                // isPartialCalc is reused here. It must be reassigned before the maximum entry is
                // built, or the minimum's result would be passed for the maximum expression.
                isPartialCalc = IsCompoundExpression(modifiableSettings.lMaximalValueExpression);
                modifiableSettings.lMaximalValueAsm.key = "_maxlmt";
                modifiableSettings.lMaximalValueAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.lMaximalValueAsm.key);
                // The maximum keeps its own matched flag, so the minimum and maximum expressions
                // can be at different stages of matching.
                if (newAssembly || !modifiableSettings.lMaximalValueAsm.matched)
                {
                    modifiableSettings.lMaximalValueAsm.matched = true;
                    modifiableSettings.lMaximalValueAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.lMaximalValueExpression, "");
                    modifiableSettings.lMaximalValueAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.lMaximalValueExpression);
                }
                // Shares parameterContext.Fields with every other entry in the list, and uses the
                // same device-derived return type as the minimum entry.
                expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.lMaximalValueAsm, new ExpressionFields(modifiableSettings.lMaximalValueAsm.postfix, modifiableSettings.lMaximalValueExpression, parameterContext.Fields, DevPrmInfo.returnTypes[(int)parameterContext.Device.returnType], parameterContext.Parameter, modifiableSettings.lMaximalValueAsm.partialCalc, modifiableSettings.lMaximalValueAsm.FieldsEntriesTypes, modifiableSettings.lMaximalValueAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.lMaximalValueAsm.matchedPrmNames, out modifiableSettings.lMaximalValueAsm.prmRefs, modifiableSettings.lMaximalValueExpression, isPartialCalc, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.lMaximalValueAsm.matchedClassNames, out modifiableSettings.lMaximalValueAsm.classRefs, modifiableSettings.lMaximalValueExpression), isPartialCalc)));
            }
            // Zeroing adds a single Bool-typed condition expression with key "_zero".
            if (modifiableSettings.zeroize)
            {
                // Only zeroizeCondition decides the compound flag for this entry.
                bool isPartialCalc = IsCompoundExpression(modifiableSettings.zeroizeCondition);
                modifiableSettings.zeroizeAsm.key = "_zero";
                modifiableSettings.zeroizeAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.zeroizeAsm.key);
                // Follows the same rematch rule as the other blocks: a fresh assembly, or the
                // first visit to zeroizeAsm.
                if (newAssembly || !modifiableSettings.zeroizeAsm.matched)
                {
                    modifiableSettings.zeroizeAsm.matched = true;
                    modifiableSettings.zeroizeAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.zeroizeCondition, "");
                    modifiableSettings.zeroizeAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.zeroizeCondition);
                }
                // The Bool return type comes from ReturnType.Bool, not from the device, so this
                // condition's type does not follow the device's value type.
                expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.zeroizeAsm, new ExpressionFields(modifiableSettings.zeroizeAsm.postfix, modifiableSettings.zeroizeCondition, parameterContext.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Bool], parameterContext.Parameter, modifiableSettings.zeroizeAsm.partialCalc, modifiableSettings.zeroizeAsm.FieldsEntriesTypes, modifiableSettings.zeroizeAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.zeroizeAsm.matchedPrmNames, out modifiableSettings.zeroizeAsm.prmRefs, modifiableSettings.zeroizeCondition, isPartialCalc, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.zeroizeAsm.matchedClassNames, out modifiableSettings.zeroizeAsm.classRefs, modifiableSettings.zeroizeCondition), isPartialCalc)));
            }
            // The rising group runs only when raisingDetectionType is Excessive and adds four to
            // six entries: the detection condition, the first criterion, its divisor and its
            // limit, and, when the first criterion's text is non-blank, the second criterion's
            // divisor and limit.
            if (modifiableSettings.raisingDetectionType == ChangesDetectionType.Excessive)
            {
                // The rising detection condition uses key "_drc", which differs from the falling
                // group's "_dc" so that the two postfixes do not collide.
                bool isPartialCalc = IsCompoundExpression(modifiableSettings.detectConditionRaising);
                modifiableSettings.detectCondRaisingAsm.key = "_drc";
                modifiableSettings.detectCondRaisingAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.detectCondRaisingAsm.key);
                if (newAssembly || !modifiableSettings.detectCondRaisingAsm.matched)
                {
                    modifiableSettings.detectCondRaisingAsm.matched = true;
                    modifiableSettings.detectCondRaisingAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.detectConditionRaising, "");
                    modifiableSettings.detectCondRaisingAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.detectConditionRaising);
                }
                // The detection condition is typed Bool, like the criterion that follows it. The
                // divisors and limits after them are typed Double.
                expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.detectCondRaisingAsm, new ExpressionFields(modifiableSettings.detectCondRaisingAsm.postfix, modifiableSettings.detectConditionRaising, parameterContext.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Bool], parameterContext.Parameter, modifiableSettings.detectCondRaisingAsm.partialCalc, modifiableSettings.detectCondRaisingAsm.FieldsEntriesTypes, modifiableSettings.detectCondRaisingAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.detectCondRaisingAsm.matchedPrmNames, out modifiableSettings.detectCondRaisingAsm.prmRefs, modifiableSettings.detectConditionRaising, isPartialCalc, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.detectCondRaisingAsm.matchedClassNames, out modifiableSettings.detectCondRaisingAsm.classRefs, modifiableSettings.detectConditionRaising), isPartialCalc)));
                // isPartialCalc is reassigned from criterion1ConditionRaising before the
                // criterion's assembly settings are touched.
                isPartialCalc = IsCompoundExpression(modifiableSettings.criterion1ConditionRaising);
                // The key "_msk_raising" pairs with "_msk" in the falling group.
                modifiableSettings.criterionRaisingAsm.key = "_msk_raising";
                modifiableSettings.criterionRaisingAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.criterionRaisingAsm.key);
                if (newAssembly || !modifiableSettings.criterionRaisingAsm.matched)
                {
                    modifiableSettings.criterionRaisingAsm.matched = true;
                    modifiableSettings.criterionRaisingAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.criterion1ConditionRaising, "");
                    modifiableSettings.criterionRaisingAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.criterion1ConditionRaising);
                }
                // The criterion condition text criterion1ConditionRaising is stored on
                // criterionRaisingAsm, which has no "1" in its name. The same text is tested again
                // below to decide whether the second criterion is added.
                expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.criterionRaisingAsm, new ExpressionFields(modifiableSettings.criterionRaisingAsm.postfix, modifiableSettings.criterion1ConditionRaising, parameterContext.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Bool], parameterContext.Parameter, modifiableSettings.criterionRaisingAsm.partialCalc, modifiableSettings.criterionRaisingAsm.FieldsEntriesTypes, modifiableSettings.criterionRaisingAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.criterionRaisingAsm.matchedPrmNames, out modifiableSettings.criterionRaisingAsm.prmRefs, modifiableSettings.criterion1ConditionRaising, isPartialCalc, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.criterionRaisingAsm.matchedClassNames, out modifiableSettings.criterionRaisingAsm.classRefs, modifiableSettings.criterion1ConditionRaising), isPartialCalc)));
                // The first divisor is added whether or not the criterion text is blank; only the
                // second criterion's entries are gated.
                isPartialCalc = IsCompoundExpression(modifiableSettings.cr1DivisorExpressionRaising);
                modifiableSettings.cr1DivisorRaisingAsm.key = "_dvr1_raising";
                modifiableSettings.cr1DivisorRaisingAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.cr1DivisorRaisingAsm.key);
                if (newAssembly || !modifiableSettings.cr1DivisorRaisingAsm.matched)
                {
                    modifiableSettings.cr1DivisorRaisingAsm.matched = true;
                    modifiableSettings.cr1DivisorRaisingAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.cr1DivisorExpressionRaising, "");
                    modifiableSettings.cr1DivisorRaisingAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.cr1DivisorExpressionRaising);
                }
                // Divisor and limit expressions are typed Double by ReturnType.Double, whatever
                // the device's return type is.
                expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.cr1DivisorRaisingAsm, new ExpressionFields(modifiableSettings.cr1DivisorRaisingAsm.postfix, modifiableSettings.cr1DivisorExpressionRaising, parameterContext.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Double], parameterContext.Parameter, modifiableSettings.cr1DivisorRaisingAsm.partialCalc, modifiableSettings.cr1DivisorRaisingAsm.FieldsEntriesTypes, modifiableSettings.cr1DivisorRaisingAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.cr1DivisorRaisingAsm.matchedPrmNames, out modifiableSettings.cr1DivisorRaisingAsm.prmRefs, modifiableSettings.cr1DivisorExpressionRaising, isPartialCalc, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.cr1DivisorRaisingAsm.matchedClassNames, out modifiableSettings.cr1DivisorRaisingAsm.classRefs, modifiableSettings.cr1DivisorExpressionRaising), isPartialCalc)));
                // A separate local, partialCalc1, holds the first limit's compound flag. It is
                // reused for the second limit further down.
                bool partialCalc1 = IsCompoundExpression(modifiableSettings.cr1DetectionLimitExpressionRaising);
                modifiableSettings.cr1LimitRaisingAsm.key = "_dvrl1_raising";
                modifiableSettings.cr1LimitRaisingAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.cr1LimitRaisingAsm.key);
                if (newAssembly || !modifiableSettings.cr1LimitRaisingAsm.matched)
                {
                    modifiableSettings.cr1LimitRaisingAsm.matched = true;
                    modifiableSettings.cr1LimitRaisingAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.cr1DetectionLimitExpressionRaising, "");
                    modifiableSettings.cr1LimitRaisingAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.cr1DetectionLimitExpressionRaising);
                }
                // The limit entry passes partialCalc1 to both BuildParameterReferences and
                // ExpressionFields; switching either call to isPartialCalc would pass the
                // divisor's flag instead.
                expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.cr1LimitRaisingAsm, new ExpressionFields(modifiableSettings.cr1LimitRaisingAsm.postfix, modifiableSettings.cr1DetectionLimitExpressionRaising, parameterContext.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Double], parameterContext.Parameter, modifiableSettings.cr1LimitRaisingAsm.partialCalc, modifiableSettings.cr1LimitRaisingAsm.FieldsEntriesTypes, modifiableSettings.cr1LimitRaisingAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.cr1LimitRaisingAsm.matchedPrmNames, out modifiableSettings.cr1LimitRaisingAsm.prmRefs, modifiableSettings.cr1DetectionLimitExpressionRaising, partialCalc1, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.cr1LimitRaisingAsm.matchedClassNames, out modifiableSettings.cr1LimitRaisingAsm.classRefs, modifiableSettings.cr1DetectionLimitExpressionRaising), partialCalc1)));
                // The second rising criterion's divisor and limit are emitted only when
                // criterion1ConditionRaising has non-whitespace text. Example: with the text "" or
                // "  " the rising group stops at four entries, and otherwise it yields six.
                if (!string.IsNullOrWhiteSpace(modifiableSettings.criterion1ConditionRaising))
                {
                    // partialCalc2 is used only by the second divisor entry.
                    Boolean partialCalc2 = IsCompoundExpression(modifiableSettings.cr2DivisorExpressionRaising);
                    modifiableSettings.cr2DivisorRaisingAsm.key = "_dvr2_raising";
                    modifiableSettings.cr2DivisorRaisingAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.cr2DivisorRaisingAsm.key);
                    // cr2DivisorRaisingAsm keeps its own matched flag, so skipping this block
                    // because the criterion text is blank leaves its earlier match results
                    // untouched.
                    if (newAssembly || !modifiableSettings.cr2DivisorRaisingAsm.matched)
                    {
                        modifiableSettings.cr2DivisorRaisingAsm.matched = true;
                        modifiableSettings.cr2DivisorRaisingAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.cr2DivisorExpressionRaising, "");
                        modifiableSettings.cr2DivisorRaisingAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.cr2DivisorExpressionRaising);
                    }
                    // Passes partialCalc2, the flag computed from cr2DivisorExpressionRaising, to
                    // both the reference builder and the fields.
                    expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.cr2DivisorRaisingAsm, new ExpressionFields(modifiableSettings.cr2DivisorRaisingAsm.postfix, modifiableSettings.cr2DivisorExpressionRaising, parameterContext.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Double], parameterContext.Parameter, modifiableSettings.cr2DivisorRaisingAsm.partialCalc, modifiableSettings.cr2DivisorRaisingAsm.FieldsEntriesTypes, modifiableSettings.cr2DivisorRaisingAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.cr2DivisorRaisingAsm.matchedPrmNames, out modifiableSettings.cr2DivisorRaisingAsm.prmRefs, modifiableSettings.cr2DivisorExpressionRaising, partialCalc2, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.cr2DivisorRaisingAsm.matchedClassNames, out modifiableSettings.cr2DivisorRaisingAsm.classRefs, modifiableSettings.cr2DivisorExpressionRaising), partialCalc2)));
                    // Overwrites partialCalc1, which the first limit no longer needs because its
                    // entry has already been added.
                    partialCalc1 = IsCompoundExpression(modifiableSettings.cr2DetectionLimitExpressionRaising);
                    // The key "_dvrl2_raising" differs from "_dvr2_raising" only by the "l", so
                    // the two postfixes are still distinct.
                    modifiableSettings.cr2LimitRaisingAsm.key = "_dvrl2_raising";
                    modifiableSettings.cr2LimitRaisingAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.cr2LimitRaisingAsm.key);
                    if (newAssembly || !modifiableSettings.cr2LimitRaisingAsm.matched)
                    {
                        modifiableSettings.cr2LimitRaisingAsm.matched = true;
                        modifiableSettings.cr2LimitRaisingAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.cr2DetectionLimitExpressionRaising, "");
                        modifiableSettings.cr2LimitRaisingAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.cr2DetectionLimitExpressionRaising);
                    }
                    // This is the last possible entry of the rising group. The falling group that
                    // follows is independent and is controlled by loweringDetectionType.
                    expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.cr2LimitRaisingAsm, new ExpressionFields(modifiableSettings.cr2LimitRaisingAsm.postfix, modifiableSettings.cr2DetectionLimitExpressionRaising, parameterContext.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Double], parameterContext.Parameter, modifiableSettings.cr2LimitRaisingAsm.partialCalc, modifiableSettings.cr2LimitRaisingAsm.FieldsEntriesTypes, modifiableSettings.cr2LimitRaisingAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.cr2LimitRaisingAsm.matchedPrmNames, out modifiableSettings.cr2LimitRaisingAsm.prmRefs, modifiableSettings.cr2DetectionLimitExpressionRaising, partialCalc1, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.cr2LimitRaisingAsm.matchedClassNames, out modifiableSettings.cr2LimitRaisingAsm.classRefs, modifiableSettings.cr2DetectionLimitExpressionRaising), partialCalc1)));
                }
            }
            // The falling group mirrors the rising one. It uses the un-suffixed settings fields
            // (detectCondition, criterion1Condition, cr1DivisorExpression and so on) and the keys
            // "_dc", "_msk", "_dvr1", "_dvrl1", "_dvr2" and "_dvrl2".
            if (modifiableSettings.loweringDetectionType == ChangesDetectionType.Excessive)
            {
                // This block declares a fresh isPartialCalc in its own scope, so no value carries
                // over from the rising group.
                bool isPartialCalc = IsCompoundExpression(modifiableSettings.detectCondition);
                modifiableSettings.detectCondAsm.key = "_dc";
                modifiableSettings.detectCondAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.detectCondAsm.key);
                if (newAssembly || !modifiableSettings.detectCondAsm.matched)
                {
                    modifiableSettings.detectCondAsm.matched = true;
                    modifiableSettings.detectCondAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.detectCondition, "");
                    modifiableSettings.detectCondAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.detectCondition);
                }
                // The falling detection condition is typed Bool and stored on detectCondAsm.
                expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.detectCondAsm, new ExpressionFields(modifiableSettings.detectCondAsm.postfix, modifiableSettings.detectCondition, parameterContext.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Bool], parameterContext.Parameter, modifiableSettings.detectCondAsm.partialCalc, modifiableSettings.detectCondAsm.FieldsEntriesTypes, modifiableSettings.detectCondAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.detectCondAsm.matchedPrmNames, out modifiableSettings.detectCondAsm.prmRefs, modifiableSettings.detectCondition, isPartialCalc, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.detectCondAsm.matchedClassNames, out modifiableSettings.detectCondAsm.classRefs, modifiableSettings.detectCondition), isPartialCalc)));
                // criterion1Condition also decides, below, whether the second falling criterion is
                // emitted.
                isPartialCalc = IsCompoundExpression(modifiableSettings.criterion1Condition);
                modifiableSettings.criterionAsm.key = "_msk";
                modifiableSettings.criterionAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.criterionAsm.key);
                if (newAssembly || !modifiableSettings.criterionAsm.matched)
                {
                    modifiableSettings.criterionAsm.matched = true;
                    modifiableSettings.criterionAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.criterion1Condition, "");
                    modifiableSettings.criterionAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.criterion1Condition);
                }
                // Like the rising criterion, this Bool entry reads the stored
                // criterionAsm.partialCalc along with the freshly computed flag.
                expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.criterionAsm, new ExpressionFields(modifiableSettings.criterionAsm.postfix, modifiableSettings.criterion1Condition, parameterContext.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Bool], parameterContext.Parameter, modifiableSettings.criterionAsm.partialCalc, modifiableSettings.criterionAsm.FieldsEntriesTypes, modifiableSettings.criterionAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.criterionAsm.matchedPrmNames, out modifiableSettings.criterionAsm.prmRefs, modifiableSettings.criterion1Condition, isPartialCalc, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.criterionAsm.matchedClassNames, out modifiableSettings.criterionAsm.classRefs, modifiableSettings.criterion1Condition), isPartialCalc)));
                // The first falling divisor is always added in this group, even when
                // criterion1Condition is blank.
                isPartialCalc = IsCompoundExpression(modifiableSettings.cr1DivisorExpression);
                modifiableSettings.cr1DivisorAsm.key = "_dvr1";
                modifiableSettings.cr1DivisorAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.cr1DivisorAsm.key);
                if (newAssembly || !modifiableSettings.cr1DivisorAsm.matched)
                {
                    modifiableSettings.cr1DivisorAsm.matched = true;
                    modifiableSettings.cr1DivisorAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.cr1DivisorExpression, "");
                    modifiableSettings.cr1DivisorAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.cr1DivisorExpression);
                }
                // Typed Double, and uses isPartialCalc computed from cr1DivisorExpression on the
                // previous lines.
                expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.cr1DivisorAsm, new ExpressionFields(modifiableSettings.cr1DivisorAsm.postfix, modifiableSettings.cr1DivisorExpression, parameterContext.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Double], parameterContext.Parameter, modifiableSettings.cr1DivisorAsm.partialCalc, modifiableSettings.cr1DivisorAsm.FieldsEntriesTypes, modifiableSettings.cr1DivisorAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.cr1DivisorAsm.matchedPrmNames, out modifiableSettings.cr1DivisorAsm.prmRefs, modifiableSettings.cr1DivisorExpression, isPartialCalc, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.cr1DivisorAsm.matchedClassNames, out modifiableSettings.cr1DivisorAsm.classRefs, modifiableSettings.cr1DivisorExpression), isPartialCalc)));
                // partialCalc3 plays the role that partialCalc1 plays in the rising group: the
                // first limit's flag, reused later for the second limit.
                Boolean partialCalc3 = IsCompoundExpression(modifiableSettings.cr1DetectionLimitExpression);
                modifiableSettings.cr1LimitAsm.key = "_dvrl1";
                modifiableSettings.cr1LimitAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.cr1LimitAsm.key);
                if (newAssembly || !modifiableSettings.cr1LimitAsm.matched)
                {
                    modifiableSettings.cr1LimitAsm.matched = true;
                    modifiableSettings.cr1LimitAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.cr1DetectionLimitExpression, "");
                    modifiableSettings.cr1LimitAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.cr1DetectionLimitExpression);
                }
                // The first falling limit passes partialCalc3 to both calls that need the compound
                // flag.
                expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.cr1LimitAsm, new ExpressionFields(modifiableSettings.cr1LimitAsm.postfix, modifiableSettings.cr1DetectionLimitExpression, parameterContext.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Double], parameterContext.Parameter, modifiableSettings.cr1LimitAsm.partialCalc, modifiableSettings.cr1LimitAsm.FieldsEntriesTypes, modifiableSettings.cr1LimitAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.cr1LimitAsm.matchedPrmNames, out modifiableSettings.cr1LimitAsm.prmRefs, modifiableSettings.cr1DetectionLimitExpression, partialCalc3, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.cr1LimitAsm.matchedClassNames, out modifiableSettings.cr1LimitAsm.classRefs, modifiableSettings.cr1DetectionLimitExpression), partialCalc3)));
                // Gated on criterion1Condition, the falling group's own text, not on the rising
                // criterion. The two groups therefore decide on their second criteria
                // independently.
                if (!string.IsNullOrWhiteSpace(modifiableSettings.criterion1Condition))
                {
                    // Unlike the rising group, the second divisor here reuses isPartialCalc
                    // instead of declaring a new local. The value is reassigned first, so the
                    // behaviour is the same.
                    isPartialCalc = IsCompoundExpression(modifiableSettings.cr2DivisorExpression);
                    modifiableSettings.cr2DivisorAsm.key = "_dvr2";
                    modifiableSettings.cr2DivisorAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.cr2DivisorAsm.key);
                    // This block reads and sets only cr2DivisorAsm's matched flag, not those of
                    // the other falling entries.
                    if (newAssembly || !modifiableSettings.cr2DivisorAsm.matched)
                    {
                        modifiableSettings.cr2DivisorAsm.matched = true;
                        modifiableSettings.cr2DivisorAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.cr2DivisorExpression, "");
                        modifiableSettings.cr2DivisorAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.cr2DivisorExpression);
                    }
                    // Typed Double and built from cr2DivisorExpression and the isPartialCalc
                    // computed just above.
                    expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.cr2DivisorAsm, new ExpressionFields(modifiableSettings.cr2DivisorAsm.postfix, modifiableSettings.cr2DivisorExpression, parameterContext.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Double], parameterContext.Parameter, modifiableSettings.cr2DivisorAsm.partialCalc, modifiableSettings.cr2DivisorAsm.FieldsEntriesTypes, modifiableSettings.cr2DivisorAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.cr2DivisorAsm.matchedPrmNames, out modifiableSettings.cr2DivisorAsm.prmRefs, modifiableSettings.cr2DivisorExpression, isPartialCalc, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.cr2DivisorAsm.matchedClassNames, out modifiableSettings.cr2DivisorAsm.classRefs, modifiableSettings.cr2DivisorExpression), isPartialCalc)));
                    // partialCalc3 is overwritten with the second limit's flag once the first
                    // limit entry is in the list.
                    partialCalc3 = IsCompoundExpression(modifiableSettings.cr2DetectionLimitExpression);
                    modifiableSettings.cr2LimitAsm.key = "_dvrl2";
                    modifiableSettings.cr2LimitAsm.postfix = string.Concat(parameterContext.Device.name, "_", parameterContext.Parameter.Name, "_", modifiableSettings.cr2LimitAsm.key);
                    if (newAssembly || !modifiableSettings.cr2LimitAsm.matched)
                    {
                        modifiableSettings.cr2LimitAsm.matched = true;
                        modifiableSettings.cr2LimitAsm.matchedPrmNames = MatchParameterNames(assemblyCompilerParams, modifiableSettings.cr2DetectionLimitExpression, "");
                        modifiableSettings.cr2LimitAsm.matchedClassNames = MatchClassNames(cachedAsmCompilerParams, modifiableSettings.cr2DetectionLimitExpression);
                    }
                    // This is the last possible entry overall. With every flag on and both
                    // criterion texts non-blank the list holds sixteen definitions.
                    expressions.Add(new ExpressionDefinition(parameterContext.Device, modifiableSettings.cr2LimitAsm, new ExpressionFields(modifiableSettings.cr2LimitAsm.postfix, modifiableSettings.cr2DetectionLimitExpression, parameterContext.Fields, DevPrmInfo.returnTypes[(int)ReturnType.Double], parameterContext.Parameter, modifiableSettings.cr2LimitAsm.partialCalc, modifiableSettings.cr2LimitAsm.FieldsEntriesTypes, modifiableSettings.cr2LimitAsm.Prepared, BuildParameterReferences(assemblyCompilerParams, modifiableSettings.cr2LimitAsm.matchedPrmNames, out modifiableSettings.cr2LimitAsm.prmRefs, modifiableSettings.cr2DetectionLimitExpression, partialCalc3, ""), BuildClassReferences(cachedAsmCompilerParams, modifiableSettings.cr2LimitAsm.matchedClassNames, out modifiableSettings.cr2LimitAsm.classRefs, modifiableSettings.cr2DetectionLimitExpression), partialCalc3)));
                }
            }
            // The list is returned to the caller, while the side effects on modifiableSettings'
            // assembly objects remain in place. A later call for the same assembly with
            // newAssembly false skips name matching for every entry that was already matched.
            return expressions;
        }
    }
}
