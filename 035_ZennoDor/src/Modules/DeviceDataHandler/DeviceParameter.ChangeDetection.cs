/*
 * Runs change detection for one numeric parameter whose settings are ModifiableSettings,
 * separately for the raising and the lowering direction. Each direction uses one of two modes. In
 * Any mode, the fillCallback_* routines run over the series or over flagged stretches of it. In
 * Excessive mode, a criterion series and a limit series are built from compiled expressions, and
 * sample ranges where the criterion exceeds the limit are flagged. ComputeChangeDetection reads
 * the values at dataArrays.tabular[index] and their flags at index+1, plus output arrays at
 * index+2..index+4 when modifiableParameters is set. Excessive mode must run in order:
 * PrepareDetection (which uses FillGaps and MarkRepeats) fills a LevelChangeDetection,
 * BuildFinalCriterion combines its arrays, and FlagCycles ORs ValueRaising or ValueLowering bits
 * back into the flag array at index+1.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

using GarraTix;

using BrariNo;


#nullable enable
namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Определение пользовательского параметра.
    /// </summary>
    public sealed partial class DeviceParameter : DeviceParametersGroup
    {
        /// <summary>
        /// Entry point for one parameter; it dispatches on ms.raisingDetectionType and
        /// ms.loweringDetectionType. When both are Excessive, a separate branch runs two full
        /// passes and returns. Otherwise Any-mode raising runs first, then the lowering mode, then
        /// Excessive raising if chosen. Because of that early return, at most one PrepareDetection
        /// call writes into detectionInfo on the later path.
        /// </summary>
        private static void ComputeChangeDetection(DeviceParameter prm, DataArrays dataArrays, HandlerArrays harrs, int index, ref CrdIndependentFields crdIndepFields,
            ParameterInitInfo initInfo, ValInfoLists projValInfoLists, ValInfoLists generalValInfoLists, bool forCopying, bool modifiableParameters)
        {
            DateTime[] times = dataArrays.udt;
            System.Array[] tabular = dataArrays.tabular;
            // The value series sits at index and its per-sample flag series at index+1;
            // PrepareDetection and FlagCycles read the same layout again.
            Array sourceArray = tabular[index];
            ValueUpdateType[] valUpdate = (tabular[index + 1] as ValueUpdateType[])!;
            int arrayLength = sourceArray.Length;
            int lastIndex = arrayLength - 1;
            // isFake is only forwarded through PrepareDetection to differentiate.
            bool isFake = prm.kind == DeviceParameterKind.FakeParameter;
            ModifiableSettings ms = (prm.settings as ModifiableSettings)!;
            // The source series is cast to double[] without a check, so a series of any other
            // element type makes this cast throw InvalidCastException.
            double[] parameter1 = (double[])sourceArray;
            double[]? parameter2Raising, parameter2Lowering;
            ValueUpdateType[]? valUpdatePRaising;

            // With modifiableParameters, three output series follow the flags: two double[] arrays
            // at index+2 and index+3, and a flag array at index+4. PrepareDetection receives them
            // as its criterion, limit and update-type arrays.
            if (modifiableParameters)
            {
                parameter2Raising = tabular[index + 2] as double[];
                parameter2Lowering = tabular[index + 3] as double[];
                valUpdatePRaising = tabular[index + 4] as ValueUpdateType[];
            }
            else
            {
                parameter2Raising = null!;
                parameter2Lowering = null!;
                valUpdatePRaising = null!;
            }


            // When both directions use the excessive method, each direction gets its own detection state. The
            // raising pass works on clones, so the lowering pass can write into the real output
            // arrays without the two overwriting each other.
            if (ms.raisingDetectionType == ChangesDetectionType.Excessive && ms.loweringDetectionType == ChangesDetectionType.Excessive)
            {
                // Passed both to PrepareDetection (for MarkRepeats) and to FlagCycles; both
                // compare durations against it with a strict greater-than.
                TimeSpan repeatTimeout = TimeSpan.FromMinutes(5);

                LevelChangeDetection raisingInfo = new LevelChangeDetection();
                PrepareDetection(raisingInfo, dataArrays, harrs, initInfo, index, ref crdIndepFields, projValInfoLists, generalValInfoLists, forCopying, isFake,
                    ms.detectConditionRaising, ms.detectCondRaisingAsm, ms.criterion1ConditionRaising, ms.criterionRaisingAsm, ms.cr1DivisorExpressionRaising,
                    ms.cr1DivisorRaisingAsm, ms.cr1AccumulationLimitRaising, ms.cr1DetectionLimitExpressionRaising, ms.cr1LimitRaisingAsm,
                    ms.cr2DivisorExpressionRaising, ms.cr2DivisorRaisingAsm, ms.cr2AccumulationLimitRaising, ms.cr2DetectionLimitExpressionRaising,
                    ms.cr2LimitRaisingAsm, ValueUpdateType.CriterionRaising, ValueUpdateType.Criterion2Raising,
                    (values, start, end) => (double)cMethods.getMinElement(new ArraySegment<double>(values, start, end - start)), repeatTimeout,
                    (double[])parameter2Raising!.Clone(), (double[])parameter2Lowering!.Clone(), (ValueUpdateType[])valUpdatePRaising!.Clone(), prm.UsedParams);

                // Combines the criterion1/criterion2 results that PrepareDetection left in
                // raisingInfo into its criterion, orgPrLimit and updateType arrays, which
                // FlagCycles reads next.
                BuildFinalCriterion(ms, raisingInfo, arrayLength, ms.detectCondRaisingAsm, ms.criterionRaisingAsm, ms.cr1LimitRaisingAsm, ms.cr2LimitRaisingAsm);

                // A negative minimalRaising disables flagging for this direction; zero still flags
                // any range whose operation result is above zero.
                if (ms.minimalRaising >= 0.0)
                    FlagCycles(raisingInfo, dataArrays, index, (values, start, end) => cMethods.getMinElement(new ArraySegment<double>(values, start, end - start)), ms.minimalRaising, ValueUpdateType.ValueRaising, repeatTimeout);


                LevelChangeDetection loweringInfo = new LevelChangeDetection();
                // This pass writes straight into the output arrays, so its results stay in them
                // except at the samples the merge loop below takes over.
                PrepareDetection(loweringInfo, dataArrays, harrs, initInfo, index, ref crdIndepFields, projValInfoLists, generalValInfoLists, forCopying, isFake,
                    ms.detectCondition, ms.detectCondAsm, ms.criterion1Condition, ms.criterionAsm, ms.cr1DivisorExpression, ms.cr1DivisorAsm,
                    ms.cr1AccumulationLimit, ms.cr1DetectionLimitExpression, ms.cr1LimitAsm, ms.cr2DivisorExpression, ms.cr2DivisorAsm,
                    ms.cr2AccumulationLimit, ms.cr2DetectionLimitExpression, ms.cr2LimitAsm, ValueUpdateType.Criterion, ValueUpdateType.Criterion2,
                    (values, start, end) => (double)cMethods.getMinElement(new ArraySegment<double>(values, start, end - start)), repeatTimeout, parameter2Raising, parameter2Lowering, valUpdatePRaising, prm.UsedParams);

                BuildFinalCriterion(ms, loweringInfo, arrayLength, ms.detectCondAsm, ms.criterionAsm, ms.cr1LimitAsm, ms.cr2LimitAsm);

                if (ms.minimalLowering >= 0.0)
                    FlagCycles(loweringInfo, dataArrays, index, (values, start, end) => cMethods.getMinElement(new ArraySegment<double>(values, start, end - start)), ms.minimalLowering, ValueUpdateType.ValueLowering, repeatTimeout);


                // Merge step. At each sample that the raising FlagCycles call marked ValueRaising
                // in valUpdate, and that carries neither Redetection nor RedetectionLowering, the
                // raising results take over. A sample flagged ValueRaising|ValueLowering takes the
                // raising values; one flagged ValueRaising|Redetection keeps the lowering values.
                for (int u = 0; u < arrayLength; u++)
                {
                    if ((valUpdate[u] & (ValueUpdateType.ValueRaising | ValueUpdateType.Redetection | ValueUpdateType.RedetectionLowering)) == ValueUpdateType.ValueRaising)
                    {
                        // parameter2Raising receives the criterion and parameter2Lowering the
                        // limit, matching PrepareDetection's criterion and limit arguments; update
                        // bits are ORed, so lowering bits already there survive.
                        parameter2Raising![u] = raisingInfo.criterion[u];
                        parameter2Lowering![u] = raisingInfo.orgPrLimit[u];
                        valUpdatePRaising![u] |= raisingInfo.updateType[u];
                    }
                }


                // Returning here keeps the single-direction code below from running a third
                // PrepareDetection on the same output arrays.
                return;
            }


            // These stay null unless a contrast option is enabled; fillCallback_Filtration_Value
            // is only called under those same options.
            GradientSegment[] contrastLevelRaisingIndices = null!;
            GradientSegment[] contrastLevelLoweringIndices = null!;

            if (ms.contrastLevelChange || ms.contrastLevelChangeLowering)
            {
                // Both arrays get one slot per sample carrying ChnageError; three such samples in
                // a 100-sample series give two arrays of length 3.
                int contrastLevelIndicesCount = valUpdate.Count(v => (v & ValueUpdateType.ChnageError) != 0);

                contrastLevelRaisingIndices = new GradientSegment[contrastLevelIndicesCount];
                contrastLevelLoweringIndices = new GradientSegment[contrastLevelIndicesCount];
            }

            // Any-mode raising covers the whole series 0..lastIndex in one call, unlike Any-mode
            // lowering below, which runs once per flagged stretch.
            if (ms.raisingDetectionType == ChangesDetectionType.Any)
            {
                if (ms.contrastLevelChange)
                {
                    // The tolerance is passed positive when tolerantBackChangeSign is Undefined
                    // and negated otherwise: a tolerantBackChangeAbs of 0.5 becomes -0.5 for any
                    // defined sign.
                    fillCallback_Filtration_Value(parameter1, times, valUpdate, contrastLevelRaisingIndices, contrastLevelLoweringIndices, 0, lastIndex, ms.minimalRaising,
                        ms.tolerantBackChangeSign == TolerantBackChangeType.Undefined ? ms.tolerantBackChangeAbs : -ms.tolerantBackChangeAbs,
                        ms.tolerantBackChangeTime, (values, start, end) => (double)cMethods.getMinElement(new ArraySegment<double>(values, start, end - start)),
                        ValueUpdateType.ValueRaising, 10, 95);
                }

                // The lambda here and in the later calls turns a start index and an exclusive end
                // index into an ArraySegment of length end - start, covering values[start] through
                // values[end - 1].
                fillCallback_Activity(parameter1, times, valUpdate, 0, lastIndex, ms.minimalRaising, ms.tolerantBackChangeSign == TolerantBackChangeType.Undefined ?
                    ms.tolerantBackChangeAbs : -ms.tolerantBackChangeAbs, ms.tolerantBackChangeTime, ms.redetection, TimeSpan.FromMinutes(ms.redetectionLimit),
                    (values, start, end) => (double)cMethods.getMinElement(new ArraySegment<double>(values, start, end - start)), ValueUpdateType.ValueRaising, ValueUpdateType.Redetection);
            }


            // Shared by whichever single Excessive direction runs on this path. PrepareDetection
            // fills it; BuildFinalCriterion and FlagCycles read it only when modifiableParameters
            // is set.
            LevelChangeDetection detectionInfo = new LevelChangeDetection();
            TimeSpan detectRepeatTimeout = TimeSpan.FromMinutes(5);

            switch (ms.loweringDetectionType)
            {
                case ChangesDetectionType.Any:
                    // Walks backwards over runs of ChnageError-flagged samples. Each range starts
                    // at the unflagged sample just before a run, or at 0, and ends at the run's
                    // last sample. With flags at 1, 2 and 4 of five samples, the ranges are 3..4
                    // and then 0..2. The next search from 0 finds nothing, so the loop breaks.
                    for (int ri = lastIndex; ri >= 0; )
                    {
                        int endIndex = Array.FindLastIndex(valUpdate, ri, v => (v & ValueUpdateType.ChnageError) != 0);

                        if (endIndex < 0)
                            break;

                        // ri becomes the unflagged sample before the run, so the next search
                        // starts below it; -1 means the run reaches index 0 and ends the loop
                        // after this range.
                        ri = Array.FindLastIndex(valUpdate, endIndex, v => (v & ValueUpdateType.ChnageError) == 0);

                        int startIndex = ri >= 0 ? ri : 0;

                        if (ms.contrastLevelChangeLowering)
                        {
                            fillCallback_Filtration_Value(parameter1, times, valUpdate, contrastLevelRaisingIndices, contrastLevelLoweringIndices, startIndex, endIndex, ms.minimalLowering,
                                ms.tolerantBackChangeSignLowering == TolerantBackChangeType.Undefined ? ms.tolerantBackChangeAbsLowering :
                                -ms.tolerantBackChangeAbsLowering, ms.tolerantBackChangeTimeLowering, (values, start, end) => (double)cMethods.getMinElement(new ArraySegment<double>(values, start, end - start)),
                                ValueUpdateType.ValueLowering, 10, 95);
                        }


                        fillCallback_Activity(parameter1, times, valUpdate, startIndex, endIndex, ms.minimalLowering, ms.tolerantBackChangeSignLowering ==
                            TolerantBackChangeType.Undefined ? ms.tolerantBackChangeAbsLowering : -ms.tolerantBackChangeAbsLowering,
                            ms.tolerantBackChangeTimeLowering, ms.redetectionLowering, TimeSpan.FromMinutes(ms.redetectionLimitLowering),
                            (values, start, end) => (double)cMethods.getMinElement(new ArraySegment<double>(values, start, end - start)), ValueUpdateType.ValueLowering, ValueUpdateType.RedetectionLowering);
                    }
                    break;


                // Excessive lowering builds its criterion, limit and update types straight into
                // the output arrays.
                case ChangesDetectionType.Excessive:
                    PrepareDetection(detectionInfo, dataArrays, harrs, initInfo, index, ref crdIndepFields, projValInfoLists, generalValInfoLists, forCopying, isFake,
                        ms.detectCondition, ms.detectCondAsm, ms.criterion1Condition, ms.criterionAsm, ms.cr1DivisorExpression, ms.cr1DivisorAsm,
                        ms.cr1AccumulationLimit, ms.cr1DetectionLimitExpression, ms.cr1LimitAsm, ms.cr2DivisorExpression, ms.cr2DivisorAsm,
                        ms.cr2AccumulationLimit, ms.cr2DetectionLimitExpression, ms.cr2LimitAsm, ValueUpdateType.Criterion, ValueUpdateType.Criterion2,
                        (values, start, end) => (double)cMethods.getMinElement(new ArraySegment<double>(values, start, end - start)), detectRepeatTimeout, parameter2Raising!, parameter2Lowering!, valUpdatePRaising!, prm.UsedParams);
                    break;
            }


            // Excessive raising reaches this point only when lowering is not Excessive, because
            // the both-Excessive case returned above; so this call and the lowering call never
            // both write into detectionInfo.
            if (ms.raisingDetectionType == ChangesDetectionType.Excessive)
            {
                PrepareDetection(detectionInfo, dataArrays, harrs, initInfo, index, ref crdIndepFields, projValInfoLists, generalValInfoLists, forCopying, isFake,
                    ms.detectConditionRaising, ms.detectCondRaisingAsm, ms.criterion1ConditionRaising, ms.criterionRaisingAsm, ms.cr1DivisorExpressionRaising,
                    ms.cr1DivisorRaisingAsm, ms.cr1AccumulationLimitRaising, ms.cr1DetectionLimitExpressionRaising, ms.cr1LimitRaisingAsm,
                    ms.cr2DivisorExpressionRaising, ms.cr2DivisorRaisingAsm, ms.cr2AccumulationLimitRaising, ms.cr2DetectionLimitExpressionRaising,
                    ms.cr2LimitRaisingAsm, ValueUpdateType.CriterionRaising, ValueUpdateType.Criterion2Raising,
                    (values, start, end) => (double)cMethods.getMinElement(new ArraySegment<double>(values, start, end - start)), detectRepeatTimeout, parameter2Raising!, parameter2Lowering!, valUpdatePRaising!, prm.UsedParams);
            }


            // Combining the criteria and flagging cycles happen only when modifiableParameters is
            // set.
            if (modifiableParameters)
            {
                switch (ms.loweringDetectionType)
                {
                    case ChangesDetectionType.Excessive:
                        // Must follow PrepareDetection and precede FlagCycles, which reads the
                        // combined criterion, orgPrLimit and updateType.
                        BuildFinalCriterion(ms, detectionInfo, arrayLength, ms.detectCondAsm, ms.criterionAsm, ms.cr1LimitAsm, ms.cr2LimitAsm);

                        if (ms.minimalLowering >= 0.0)
                            FlagCycles(detectionInfo, dataArrays, index, (values, start, end) => cMethods.getMinElement(new ArraySegment<double>(values, start, end - start)), ms.minimalLowering, ValueUpdateType.ValueLowering, detectRepeatTimeout);

                        break;


                    // Lowering is not Excessive here, so only an Excessive raising direction has a
                    // prepared detectionInfo to finish.
                    default:
                        if (ms.raisingDetectionType == ChangesDetectionType.Excessive)
                        {
                            BuildFinalCriterion(ms, detectionInfo, arrayLength, ms.detectCondRaisingAsm, ms.criterionRaisingAsm, ms.cr1LimitRaisingAsm, ms.cr2LimitRaisingAsm);

                            if (ms.minimalRaising >= 0.0)
                                FlagCycles(detectionInfo, dataArrays, index, (values, start, end) => cMethods.getMinElement(new ArraySegment<double>(values, start, end - start)), ms.minimalRaising, ValueUpdateType.ValueRaising, detectRepeatTimeout);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Produces detectionInfo2.criterion, orgPrLimit and updateType, the arrays FlagCycles
        /// reads, from PrepareDetection's per-criterion results. When a second criterion applies,
        /// it sums the criteria and the limits at the samples where each criterion carries Error.
        /// Otherwise it copies criterion1's results.
        /// </summary>
        private static void BuildFinalCriterion(ModifiableSettings ms, LevelChangeDetection detectionInfo2, int arrayLength, AssemblyContainer? detectCondAsm,
            AssemblyContainer criterionAsm, AssemblyContainer cr1LimitAsm, AssemblyContainer cr2LimitAsm)
        {
            // The test reads the ms settings rather than the criterionAsm argument. It therefore
            // holds for a pass whenever any Excessive direction has its second criterion compiled.
            if ((ms.raisingDetectionType == ChangesDetectionType.Excessive && ms.criterionRaisingAsm.asm != null) ||
                (ms.loweringDetectionType == ChangesDetectionType.Excessive && ms.criterionAsm.asm != null))
            {
                // When no actual-limit series was computed, orgPrLimit itself serves as the limit
                // source.
                double[] cr1LimitBuffer = detectionInfo2.cr1ActualLimits != null ? detectionInfo2.cr1ActualLimits : detectionInfo2.orgPrLimit;
                double[] cr2LimitBuffer = detectionInfo2.cr2ActualLimits != null ? detectionInfo2.cr2ActualLimits : detectionInfo2.orgPrLimit;

                // Reset before summing: both sums start at zero, and the Error bit is cleared so
                // that only criteria whose own update types carry Error set it again.
                for (int i = 0; i < arrayLength; i++)
                {
                    detectionInfo2.criterion[i] = 0.0;
                    detectionInfo2.orgPrLimit[i] = 0.0;
                    detectionInfo2.updateType[i] &= ~ValueUpdateType.Error;
                }

                if (cr1LimitAsm.asm != null)
                {
                    for (int i = 0; i < arrayLength; i++)
                    {
                        // Example: a sample flagged in both criteria, with criterion1 3, limit1 2,
                        // criterion2 1 and limit2 4, ends with criterion 4 and limit 6. A sample
                        // flagged only in criterion1 ends with 3 and 2.
                        detectionInfo2.updateType[i] |= detectionInfo2.updateType1[i];

                        if ((detectionInfo2.updateType1[i] & ValueUpdateType.Error) == ValueUpdateType.Error)
                        {
                            detectionInfo2.criterion[i] += detectionInfo2.criterion1[i];
                            detectionInfo2.orgPrLimit[i] += cr1LimitBuffer[i];
                        }
                    }
                }

                // The second criterion contributes only when both its condition expression and its
                // limit expression are compiled.
                if (criterionAsm.asm != null && cr2LimitAsm.asm != null)
                {
                    for (int i = 0; i < arrayLength; i++)
                    {
                        detectionInfo2.updateType[i] |= detectionInfo2.updateType2[i];

                        if ((detectionInfo2.updateType2[i] & ValueUpdateType.Error) == ValueUpdateType.Error)
                        {
                            detectionInfo2.criterion[i] += detectionInfo2.criterion2[i];
                            detectionInfo2.orgPrLimit[i] += cr2LimitBuffer[i];
                        }
                    }
                }
            }
            else
            {
                // Single-criterion case: criterion and update types are replaced by criterion1's.
                // The limit is copied only when a cr1 limit series exists; otherwise orgPrLimit
                // keeps its current contents.
                detectionInfo2.criterion1.CopyTo(detectionInfo2.criterion, 0);

                if (detectionInfo2.cr1ActualLimits != null)
                    detectionInfo2.cr1ActualLimits.CopyTo(detectionInfo2.orgPrLimit, 0);

                detectionInfo2.updateType1.CopyTo(detectionInfo2.updateType, 0);
            }
        }

        /// <summary>
        /// Spreads values at Error-flagged samples over the whole series. Samples before the first
        /// flagged one take its value; each pair of consecutive flagged samples goes to the cycle
        /// operation for retType; samples after the last flagged one take its value. With flags at
        /// 2 and 5 in eight samples, indices 0-1 get the value at 2, cycleOp handles 2..5, and 6-7
        /// get the value at 5. With no flagged sample the array is left unchanged.
        /// </summary>
        private static void FillGaps(DataArrays dataArrays, Array parameter, ValueUpdateType[] valUpdateParam, ReturnType retType, bool accumulation)
        {
            // The element accessor and the operation between samples are both looked up by the
            // numeric value of retType.
            BaseOperator op = ArrayOperations.baseOperators[(int)retType](parameter);
            CycleOperation cycleOp = ArrayOperations.cycleOperations[(int)retType];

            // lastOkIndex starts at the first flagged sample and moves forward to each later one.
            int lastOkIndex = Array.FindIndex(valUpdateParam, v => (v & ValueUpdateType.Error) != 0);

            if (lastOkIndex < 0)
                return;

            object? baseValue = op.get(lastOkIndex);

            for (int i = 0; i < lastOkIndex; i++)
                op.set(baseValue, i);

            int arrayLength = parameter.Length;

            for (int j = lastOkIndex + 1; j < arrayLength; j++)
            {
                if ((valUpdateParam[j] & ValueUpdateType.Error) == ValueUpdateType.Error)
                {
                    // cycleOp receives the previous and the current flagged index, so each call
                    // spans one gap plus its two ends.
                    cycleOp(parameter, lastOkIndex, j, dataArrays, accumulation);
                    lastOkIndex = j;
                }
            }

            // After the loop lastOkIndex is the last flagged sample, and its value is copied to
            // every later sample.
            baseValue = op.get(lastOkIndex);

            for (int j = lastOkIndex + 1; j < arrayLength; j++)
            {
                op.set(baseValue, j);
            }
        }

        /// <summary>
        /// Builds the per-criterion series for one Excessive direction into ispInfo. criterion,
        /// orgPrLimit and updateType are set to the caller's arrays, so every write through ispInfo
        /// lands in them. The criterion is seeded from negated values and run through
        /// differentiate, then the optional condition, divisor and limit expressions are evaluated.
        /// A backward walk then groups each flagged run with MarkRepeats and AverageGroupedValues,
        /// for criterion1 and, when a second criterion is compiled, for criterion2.
        /// </summary>
        private static void PrepareDetection(LevelChangeDetection ispInfo, DataArrays dataArrays, HandlerArrays harrs, ParameterInitInfo initInfo, int index,
            ref CrdIndependentFields crdIndepFields, ValInfoLists projValInfoLists, ValInfoLists generalValInfoLists, bool forCopying, bool isFake,
            string detectCond, AssemblyContainer detectCondAsm, string criterion1Cond, AssemblyContainer criterionAsm, string cr1Divisor, AssemblyContainer cr1DivisorAsm,
            double cr1AccumLimit, string cr1DetectionLimit, AssemblyContainer cr1LimitAsm, string cr2Divisor, AssemblyContainer cr2DivisorAsm, double cr2AccumLimit,
            string cr2DetectionLimit, AssemblyContainer cr2LimitAsm, ValueUpdateType errorGeneral, ValueUpdateType error2General,
            Func<double[], int, int, double> operation, TimeSpan repeatTimeout, double[] criterion, double[] limit, ValueUpdateType[] valUpdate, HashSet<string> usedParams)
        {
            DateTime[] times = dataArrays.udt;
            TimeSpan[] intervals = harrs.interval;
            Array[] tabular = dataArrays.tabular;
            double[] run = dataArrays.run;
            Array sourceArray = tabular[index];
            ValueUpdateType[] valUpdateParam = (tabular[index + 1] as ValueUpdateType[])!;
            int arrayLength = sourceArray.Length;
            int lastIndex = arrayLength - 1;
            double[] actualDataArray = (double[])sourceArray;

            ispInfo.criterion = criterion;
            ispInfo.orgPrLimit = limit;
            ispInfo.updateType = valUpdate;

            // Only samples flagged Error in the source flags are seeded: a flagged value of 12.5
            // puts -12.5 into criterion. At this point unflagged samples keep what the caller's
            // array held.
            for (int i = 0; i < arrayLength; i++)
            {
                if ((valUpdateParam[i] & ValueUpdateType.Error) == ValueUpdateType.Error)
                {
                    ispInfo.criterion[i] = -actualDataArray[i];
                    ispInfo.updateType[i] |= ValueUpdateType.Error;
                }
            }

            // differentiate runs before criterion1 and criterion2 are cloned below, so both start
            // from its output.
            differentiate(times, intervals, run, ispInfo.criterion, ispInfo.updateType, null, true, false, isFake);

            if (detectCondAsm.asm != null)
            {
                ValueUpdateType[] udtyocr = new ValueUpdateType[arrayLength];

                // The assignment inside the argument list allocates ispInfo.nodata and passes that
                // same array, so computeParameter's results land in the field.
                computeParameter(detectCond, detectCondAsm, dataArrays, harrs, initInfo, ispInfo.nodata = new bool[arrayLength], udtyocr, ref crdIndepFields, projValInfoLists,
                    generalValInfoLists, usedParams, forCopying);

                fillForward(ispInfo.nodata, udtyocr);
            }

            if (criterionAsm.asm != null)
            {
                ValueUpdateType[] udtyocr = new ValueUpdateType[arrayLength];

                computeParameter(criterion1Cond, criterionAsm, dataArrays, harrs, initInfo, ispInfo.nodata2 = new bool[arrayLength], udtyocr, ref crdIndepFields, projValInfoLists,
                    generalValInfoLists, usedParams, forCopying);

                fillForward(ispInfo.nodata2, udtyocr);
            }

            // criterion1 is a copy, so the grouping below changes it without touching criterion,
            // which BuildFinalCriterion later overwrites.
            ispInfo.criterion1 = (double[])ispInfo.criterion.Clone();
            ispInfo.updateType1 = new ValueUpdateType[arrayLength];

            if (cr1DivisorAsm.asm != null)
            {
                ValueUpdateType[] udtyocr = new ValueUpdateType[arrayLength];

                // Divisor values are evaluated only where the expression yields data; FillGaps then
                // spreads them over the gaps so that every sample has a divisor.
                computeParameter<double>(cr1Divisor, ReturnType.Double, cr1DivisorAsm, dataArrays, harrs, initInfo, ispInfo.divisorArray = new double[arrayLength], udtyocr, false,
                    ref crdIndepFields, projValInfoLists, generalValInfoLists, usedParams, forCopying);

                FillGaps(dataArrays, ispInfo.divisorArray, udtyocr, ReturnType.Double, false);
            }

            if (cr1LimitAsm.asm != null)
            {
                computeParameter(cr1DetectionLimit, cr1LimitAsm, dataArrays, harrs, initInfo, ispInfo.cr1ActualLimits = new double[arrayLength], ref crdIndepFields, projValInfoLists, generalValInfoLists,
                    usedParams, forCopying);

                // Shifts the limit series one sample later, so each sample gets the limit computed
                // for the sample before it. Copying runs from the end backwards so no unread
                // element is overwritten: [a, b, c, d] becomes [0, a, b, c].
                int l = lastIndex - 1;
                for (int m = lastIndex; l >= 0; l--, m--)
                    ispInfo.cr1ActualLimits[m] = ispInfo.cr1ActualLimits[l];

                ispInfo.cr1ActualLimits[0] = 0.0;
            }

            if (criterionAsm.asm != null)
            {
                // criterion2 and updateType2 exist only when criterionAsm is compiled;
                // BuildFinalCriterion and the walk below check criterionAsm before touching them.
                ispInfo.criterion2 = (double[])ispInfo.criterion.Clone();
                ispInfo.updateType2 = new ValueUpdateType[arrayLength];

                if (cr2DivisorAsm.asm != null)
                {
                    ValueUpdateType[] udtyocr = new ValueUpdateType[arrayLength];

                    computeParameter<double>(cr2Divisor, ReturnType.Double, cr2DivisorAsm, dataArrays, harrs, initInfo, ispInfo.divisorArray2 = new double[arrayLength], udtyocr, false,
                        ref crdIndepFields, projValInfoLists, generalValInfoLists, usedParams, forCopying);

                    FillGaps(dataArrays, ispInfo.divisorArray2, udtyocr, ReturnType.Double, false);
                }


                if (cr2LimitAsm.asm != null)
                {
                    computeParameter(cr2DetectionLimit, cr2LimitAsm, dataArrays, harrs, initInfo, ispInfo.cr2ActualLimits = new double[arrayLength], ref crdIndepFields, projValInfoLists, generalValInfoLists,
                        usedParams, forCopying);

                    // Same one-sample shift as for cr1ActualLimits, with index 0 set to zero.
                    int n = lastIndex - 1;
                    for (int p = lastIndex; n >= 0; n--, p--)
                        ispInfo.cr2ActualLimits[p] = ispInfo.cr2ActualLimits[n];

                    ispInfo.cr2ActualLimits[0] = 0.0;
                }
            }

            // The BitArray is reused across calls and is cleared by MarkRepeats for every segment.
            if (ispInfo.updateTypeOrg2 == null)
                ispInfo.updateTypeOrg2 = new BitArray(arrayLength);

            BitArray bitArray = ispInfo.updateTypeOrg2;
            // The walk starts at the last sample and moves down one flagged run per iteration.
            int p2 = lastIndex;

            // The same backward walk over runs of flagged samples as in ComputeChangeDetection. n includes the
            // unflagged sample before the run, unless the run starts at 0.
            do
            {
                int i = Array.FindLastIndex(valUpdateParam, p2, v => (v & ValueUpdateType.Error) != 0);

                if (i < 0)
                    break;

                // p2 becomes the unflagged sample before run i, or -1 when the run reaches index
                // 0; -1 ends the do-while after this run.
                p2 = Array.FindLastIndex(valUpdateParam, i, v => (v & ValueUpdateType.Error) == 0);

                int n = p2 >= 0 ? p2 : 0;

                // The whole range n..i, including the preceding unflagged sample, is marked Error
                // in updateType1, so BuildFinalCriterion counts it.
                for (int p = n; p <= i; p++)
                    ispInfo.updateType1[p] |= ValueUpdateType.Error;

                MarkRepeats(bitArray, n, i, ispInfo.criterion1, ispInfo.divisorArray, times, repeatTimeout);
                // The repeat mask must be computed by MarkRepeats for this segment before cuy reads it.
                AverageGroupedValues(ispInfo.criterion1, ispInfo.cr1ActualLimits, n, i, cr1AccumLimit, times, intervals, ispInfo.divisorArray, ispInfo.nodata, ispInfo.nodata2, true, bitArray, ispInfo.updateType1, operation);

                // The sample before the run gets criterion 0, and limit 0 where a limit series
                // exists, while still being flagged.
                if (p2 >= 0)
                {
                    ispInfo.criterion1[p2] = 0.0;
                    ispInfo.updateType1[p2] |= ValueUpdateType.Error;

                    if (ispInfo.cr1ActualLimits != null)
                        ispInfo.cr1ActualLimits[p2] = 0.0;
                }

                if (criterionAsm.asm != null)
                {
                    for (int p = n; p <= i; p++)
                        ispInfo.updateType2[p] |= ValueUpdateType.Error;

                    // The BitArray is shared, so this call replaces criterion1's mask with one
                    // built from criterion2 and divisorArray2 before the second grouping.
                    MarkRepeats(bitArray, n, i, ispInfo.criterion2, ispInfo.divisorArray2, times, repeatTimeout);
                    // The boolean argument is true for criterion1 and false here; both calls
                    // receive the same nodata and nodata2 arrays.
                    AverageGroupedValues(ispInfo.criterion2, ispInfo.cr2ActualLimits, n, i, cr2AccumLimit, times, intervals, ispInfo.divisorArray2, ispInfo.nodata, ispInfo.nodata2, false, bitArray, ispInfo.updateType2, operation);

                    if (p2 >= 0)
                    {
                        ispInfo.criterion2[p2] = 0.0;
                        ispInfo.updateType2[p2] |= ValueUpdateType.Error;

                        if (ispInfo.cr2ActualLimits != null)
                            ispInfo.cr2ActualLimits[p2] = 0.0;
                    }
                }
            }
            while (p2 >= 0);
        }

        /// <summary>
        /// Sets mask bits for stretches within startCycleIndex..endCycleIndex where consecutive
        /// samples have equal data and equal divisor, and the stretch lasts strictly longer than
        /// repeatTimeout. With a null divisor no pair matches, so the mask stays all false. Example
        /// with samples two minutes apart, equal pairs from 1 to 4 and a five-minute timeout: the
        /// stretch spans six minutes, so bits 1 to 4 are set. Equal only from 1 to 3 spans four
        /// minutes, and nothing is set.
        /// </summary>
        private static void MarkRepeats(BitArray onlyKOBitArray, int startCycleIndex, int endCycleIndex, double[] data, double[]? divisor, DateTime[] times, TimeSpan repeatTimeout)
        {
            // The mask covers the whole series and is cleared entirely, so bits outside this
            // segment are reset as well.
            onlyKOBitArray.SetAll(false);
            int repeatStartIndex = -1;

            for (int j = startCycleIndex, nextIndex = j + 1; nextIndex <= endCycleIndex; j++, nextIndex++)
            {
                if (data[j] == data[nextIndex] && divisor != null && divisor[j] == divisor[nextIndex])
                {
                    if (repeatStartIndex < 0)
                        repeatStartIndex = j;
                }
                else if (repeatStartIndex >= 0)
                {
                    // j is the last sample of the equal stretch, so the duration runs from its
                    // first sample to its last.
                    if (times[j] - times[repeatStartIndex] > repeatTimeout)
                    {
                        for (int k = repeatStartIndex; k <= j; k++)
                            onlyKOBitArray[k] = true;
                    }

                    repeatStartIndex = -1;
                }
            }

            // A stretch still open at the segment end is measured up to the end sample's time.
            if (repeatStartIndex >= 0 && times[endCycleIndex] - times[repeatStartIndex] > repeatTimeout)
            {
                for (int k = repeatStartIndex; k <= endCycleIndex; k++)
                    onlyKOBitArray[k] = true;
            }
        }

        /// <summary>
        /// Finds cycles where the final criterion exceeds the limit. If the operation over the
        /// widened and trimmed range exceeds minimal, it ORs updateType into the source flag array
        /// at index+1. The walk goes backwards: a run of over-limit samples opens at its highest
        /// index and closes at the next lower checked sample that is not over the limit, or at 0.
        /// </summary>
        private static void FlagCycles(LevelChangeDetection detectionInfo2, DataArrays dataArrays, int index, Func<double[], int, int, double> operation, double minimal, ValueUpdateType updateType, TimeSpan repeatTimeout)
        {
            DateTime[] times = dataArrays.udt;
            Array[] tabular = dataArrays.tabular;
            Array valueArr = tabular[index];
            ValueUpdateType[] valUpdateParam = (tabular[index + 1] as ValueUpdateType[])!;
            int lastIndex = valueArr.Length - 1;
            double[] actualDataArray = (double[])valueArr;
            int startCycleIndex = -1;

            for (int j = lastIndex; j >= 0; j--)
            {
                // Only samples whose detection update type carries Error take part, plus index 0;
                // the others are skipped without closing an open cycle.
                if ((detectionInfo2.updateType[j] & ValueUpdateType.Error) == ValueUpdateType.Error || j <= 0)
                {
                    bool mustExecute = false;

                    // A zero or negative limit never counts as exceeded.
                    if (detectionInfo2.orgPrLimit[j] > 0.0 && detectionInfo2.criterion[j] > detectionInfo2.orgPrLimit[j])
                    {
                        // At index 0 an over-limit sample closes the cycle itself, since no lower
                        // sample remains to close it.
                        if (j == 0)
                            mustExecute = true;

                        if (startCycleIndex < 0)
                            startCycleIndex = j;
                    }
                    else if (startCycleIndex >= 0)
                    {
                        mustExecute = true;
                    }

                    if (mustExecute)
                    {
                        // The range start begins at the unflagged source sample at or before j, or
                        // at 0.
                        int sci = Array.FindLastIndex(valUpdateParam, j, v => (v & ValueUpdateType.Error) == 0);

                        if (sci < 0)
                            sci = 0;

                        // If that unflagged sample lies more than repeatTimeout before j, the
                        // start moves forward to the first flagged sample after it, but only when
                        // that sample comes before startCycleIndex.
                        if (times[j] - times[sci] > repeatTimeout)
                        {
                            int si = Array.FindIndex(valUpdateParam, sci + 1, v => (v & ValueUpdateType.Error) != 0);

                            if (si < startCycleIndex)
                                sci = si;
                        }

                        // The range end begins at the first flagged source sample at or after
                        // startCycleIndex, or at the last sample.
                        int endIndex = Array.FindIndex(valUpdateParam, startCycleIndex, v => (v & ValueUpdateType.Error) != 0);

                        if (endIndex < 0)
                            endIndex = lastIndex;

                        // When the end lies more than repeatTimeout after startCycleIndex, it
                        // moves to the first unflagged sample from endIndex - 1 onward, provided
                        // that sample lies above j.
                        if (times[endIndex] - times[startCycleIndex] > repeatTimeout)
                        {
                            int ei = Array.FindIndex(valUpdateParam, endIndex - 1, v => (v & ValueUpdateType.Error) == 0);

                            if (ei > j)
                                endIndex = ei;
                        }


                        // Trimming at the start: the Red stretch at or after sci is tested with
                        // the operation over startIndex up to the next non-Red sample. A result of
                        // at most 1.0E-10 moves sci past the stretch and tests the next one; a
                        // larger result stops the trimming.
                        int startIndex = Array.FindIndex(valUpdateParam, sci, v => (v & ValueUpdateType.Red) != 0);

                        if (startIndex >= 0)
                        {
                            for (; startIndex < lastIndex;)
                            {
                                int nextStartIndex = Array.FindIndex(valUpdateParam, startIndex + 1, v => (v & ValueUpdateType.Red) == 0);

                                if (nextStartIndex < 0 || operation(actualDataArray, startIndex, nextStartIndex) > 1.0E-10)
                                    break;

                                sci = startIndex = nextStartIndex;
                            }
                        }

                        // The same trimming from the end: endIndex moves back past each Red
                        // stretch whose operation result is at most 1.0E-10.
                        int endCycleIndex = Array.FindLastIndex(valUpdateParam, endIndex, v => (v & ValueUpdateType.Red) != 0);

                        if (endCycleIndex >= 0)
                        {
                            for (; endCycleIndex > 0;)
                            {
                                int prevEndIndex = Array.FindLastIndex(valUpdateParam, endCycleIndex - 1, v => (v & ValueUpdateType.Red) == 0);

                                if (prevEndIndex < 0 || operation(actualDataArray, prevEndIndex, endCycleIndex) > 1.0E-10)
                                    break;

                                endIndex = endCycleIndex = prevEndIndex;
                            }
                        }

                        // Flags run from sci + 1 through endIndex, so sci itself is never marked:
                        // sci 4 and endIndex 7 mark 5, 6 and 7. The comparison is strict, so a
                        // result equal to minimal marks nothing.
                        if (operation(actualDataArray, sci, endIndex) > minimal)
                        {
                            for (int i = sci + 1; i <= endIndex; i++)
                                valUpdateParam[i] |= updateType;
                        }

                        // Resetting lets the next over-limit sample lower down open a new cycle.
                        startCycleIndex = -1;
                    }
                }
            }
        }
    }
}
