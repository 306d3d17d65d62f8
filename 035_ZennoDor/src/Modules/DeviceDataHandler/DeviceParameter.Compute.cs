/*
 * Evaluates a parameter expression in one of two ways. When TryFillByExpression can settle it
 * without any file data, only its data type is written. Otherwise one valuator is built for each
 * loader that requires a file, and the expression is compiled and run over that loader's items,
 * either one loader after another or with Parallel.For. All three computeParameter overloads
 * follow the same steps: resolve formatters, try the direct path, compute per-loader start
 * offsets, create valuators, run a per-loader body, then fold each valuator's CrdIndependentFields
 * into the ref result and dispose them. A failing loader turns its error into an error value
 * table, and that table seeds the fold. The overloads differ in return type, in which of
 * automatic, valueUpdateTypes and prior results they pass down, and in the final differentiate
 * call of the generic one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarraTix;
using ZennoDor.Classes;
using DryIoc;
using static GarraTix.CrdIndependentFields;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class DeviceParameter : DeviceParametersGroup
    {
        /// <summary>
        /// Computes an expression with ReturnType.value and passes the automatic and
        /// valueUpdateTypes arrays to both the direct path and the per-loader compiler. On return,
        /// resultIfIndependent holds the directly written data type, an error table, or the last
        /// loader's fields with earlier flags merged in. If the direct path reports
        /// DataType.invalid, it is left exactly as passed in.
        /// </summary>
        private static void computeParameter(
            string expression,
            AssemblyContainer module,
            DataArrays      dataArrays,
            HandlerArrays   handlerArrays,
            ParameterInitInfo initInfo,
            bool[]?         automatic,
            ValueUpdateType[]? valueUpdateTypes,
            ref CrdIndependentFields? resultIfIndependent,
            ValInfoLists tempValInfoLists,
            ValInfoLists permanentValInfoLists,
            HashSet<string>? modifiedFlags,
            bool parallel)
        {
            // Formatters are resolved from the container inside its current scope. They are needed
            // both for newly created result fields and for any error table built later in this
            // method.
            IDataViewerFormatters valFormatters = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IDataViewerFormatters>();
            DataType returnDataType = 0;
            ElementType elementType = 0;

            // A true return means the expression was resolved without per-loader computation.
            // returnDataType then carries its type, and none of the loader code below runs.
            if (TryFillByExpression(expression, ReturnType.value, dataArrays, handlerArrays, ref returnDataType, null, null, null, automatic, valueUpdateTypes, ref elementType))
            {
                if (returnDataType != DataType.invalid)
                {
                    // The result object is created only when the caller passed none, so an
                    // existing instance is reused and only its data type is overwritten.
                    if (resultIfIndependent == null)
                    {
                        resultIfIndependent = new CrdIndependentFields(dataArrays.computeInfo.initInfo, initInfo, valFormatters);
                        resultIfIndependent.copyModifiedFlags(null);
                    }

                    resultIfIndependent.write(returnDataType);
                }
                return;
            }

            // Only loaders that require a file take part, and each gets its own slot in toRet and
            // possibly its own handler set. With no such loader every loop below is empty, so
            // resultIfIndependent comes back unchanged through errorResult.
            var loaders = dataArrays.loadersInfo.Where((l) => l.fileIsRequired).ToArray();
            int[] firstLoaderIndex = new int[loaders.Length];
            int currentFirstLoaderIndex = 0;
            // Builds the start offset of each loader's items within the combined sequence of all
            // items. Loaders holding 3, 5 and 2 items get offsets 0, 3 and 8, which
            // defineLoaderIndex uses below.
            for (int li = 0; li < loaders.Length; li++)
            {
                firstLoaderIndex[li] = currentFirstLoaderIndex;
                currentFirstLoaderIndex += loaders[li].items!.Count;
            }

            var toRet = new ValuatorInstance<object>[loaders.Length];
            // One valuator per loader. Each starts with a CrdIndependentFields instance whose
            // modified flags are copied from null before any computation writes to it.
            for (int li = 0; li < loaders.Length; li++)
            {
                var qltb = new ValuatorInstance<object>(module, dataArrays, initInfo, tempValInfoLists, permanentValInfoLists, ReturnType.value,
                                          modifiedFlags, 0, null, null, null);
                (qltb.instance! as CrdIndependentFields)!.copyModifiedFlags(null);
                toRet[li] = qltb;
            }

            // Shared by every loader body. A failing loader overwrites it with an error table, so
            // after the run it holds the incoming result if nothing failed, or the table from
            // whichever failure wrote last.
            CrdIndependentFields? errorResult = resultIfIndependent;
            // Per-loader body: it prepares a handler set for the loader, compiles the expression
            // against that loader's items into its valuator, and integrates the outcome. The index
            // addresses loaders, toRet and firstLoaderIndex, which line up one to one.
            Action<int> loop = loadersIndex =>
            {
                var qltb = toRet[loadersIndex];
                var loader = loaders[loadersIndex];
                int itemsCount = loader.items!.Count;

                // Stays -1 unless the loader has a regex, has additional columns and has a column
                // named "age". In that case the position of that column is passed on to
                // createComputingClass.
                int i2Reduce = -1;

                HandlerArrays handlersCopy;
                if (loader.rgx != null)
                {
                    // With a single loader the caller's handlers are used in place. With several,
                    // each loader gets a deep copy, so the rgtAge assignment below changes only
                    // that loader's set.
                    handlersCopy = toRet.Length == 1 ? handlerArrays : handlerArrays.DeepCopy();

                    if (loader.hasAdditional)
                    {
                        i2Reduce = loader.columns!.IndexOf("age");
                        if (i2Reduce >= 0)
                        {
                            // Every handler in this set takes the loader's regex as its rgtAge.
                            for (int i = 0; i < handlersCopy.handlers.Length; i++)
                            {
                                handlersCopy.handlers[i]!.rgtAge = loader.rgx;
                            }
                        }
                    }
                }
                else
                {
                    if (toRet.Length == 1)
                    {
                        handlersCopy = handlerArrays;
                    }
                    else
                    {
                        // With several loaders and no regex, a fresh HandlerArrays is built
                        // instead of a deep copy. It uses the settings of handlerArrays.handler
                        // and its file loader, the dtClass and interval, the handler count, and
                        // the last handler's lastID.
                        handlersCopy = new HandlerArrays(handlerArrays.handler!.dataType, handlerArrays.handler.age!.dataType, handlerArrays.handler.loaderIndex,
                                                         handlerArrays.handler.columnIndex, handlerArrays.handler.columnIndex2, handlerArrays.handler.generic,
                                                         handlerArrays.handler.rgtAge, handlerArrays.handler.fileLoader!.dgvFileIndex, handlerArrays.handler.fileLoader!.sequenceIndex,
                                                         handlerArrays.handler.fileLoader!.fileNameSearching, handlerArrays.dtClass, handlerArrays.interval, handlerArrays.handlers!.Length,
                                                         handlerArrays.handlers![^1]!.lastID);
                    }

                    int itemsLength = loader.items.Count;
                    // Each handler is checked for age against this loader's item count. Handlers
                    // assigned to this loader get the loader's start offset plus their own
                    // position as their index; with offset 3, handler 2 gets 5.
                    for (int i = 0; i < handlersCopy.handlers!.Length; i++)
                    {
                        var handler = handlersCopy.handlers[i]!;
                        handler.checkForAge(dataArrays.rgtContainers, itemsLength);

                        if (handler.loaderIndex == loadersIndex)
                        {
                            handler.defineLoaderIndex(firstLoaderIndex[loadersIndex] + i, dataArrays.rgtContainers);
                        }
                    }
                }

                // Compiles the expression for this loader's items into qltb. A null return means
                // compilation failed, and error holds the reason.
                var computeInfo = loader.dtClass.createComputingClass(
                                      expression, itemsCount, handlersCopy.handlers!, module, handlersCopy, ReturnType.value,
                                      automatic, valueUpdateTypes, true, loadersIndex, qltb, out var error, i2Reduce);

                // On failure the valuator's instance is disposed and cleared, and the error is
                // turned into an error table in errorResult. The remaining loaders still run.
                if (computeInfo == null)
                {
                    qltb.instance!.Dispose();
                    qltb.instance = null;
                    QueryToolboxMethods.errorValueTable(error!, initInfo, out errorResult, valFormatters);
                    return;
                }

                // Integrate runs only when compilation replaced the starting fields with a
                // different instance. Its error is handled like a compile failure, except that the
                // instance is cleared without being disposed.
                if (qltb.instance is not CrdIndependentFields)
                {
                    var error2 = qltb.instance.Integrate(expression, valueUpdateTypes);
                    if (error2.HasValue)
                    {
                        qltb.instance = null;
                        QueryToolboxMethods.errorValueTable(error2.Value, initInfo, out errorResult, valFormatters);
                        return;
                    }
                }
            };

            // Partial-calculation body. It reinitialises the caller's handler arrays with the
            // automatic flags, disposes the valuator's current instance, recomputes it with
            // computeInL and records any error as the main body does. Its int argument is the
            // loader index, despite the parameter's name.
            Action<int> initLoop = computeInfo =>
            {
                handlerArrays.reinitialize(automatic);

                var qltb = toRet[computeInfo];

                qltb.instance!.Dispose();

                var error = qltb.computeInL();
                if (error.HasValue)
                {
                    QueryToolboxMethods.errorValueTable(error.Value, initInfo, out errorResult, valFormatters);
                    return;
                }
            };

            try
            {
                // The parallel path needs the flag and more than one loader, and it always runs
                // the full body, even when module.partialCalc is set. Otherwise loaders run in
                // order, and partialCalc chooses the body. Concurrency is capped by
                // MaxDegreeOfParallelism.TabularComputingFiles.
                if (parallel && loaders.Length > 1)
                {
                    Parallel.For(0, loaders.Length, new ParallelOptions { MaxDegreeOfParallelism = MaxDegreeOfParallelism.TabularComputingFiles }, loop);
                }
                else
                {
                    for (int i = 0; i < loaders.Length; i++)
                    {
                        if (module.partialCalc)
                        {
                            initLoop(i);
                        }
                        else
                        {
                            loop(i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one surfaced by Parallel.For, is logged and not
                // rethrown. The fold below still runs over whatever the loaders produced.
                GlobalSettings.LogError("DeviceParameter->computeParameter()->: " + ex.Message, ex);
            }

            // The fold starts from the error table, or from the incoming result when no loader
            // failed.
            resultIfIndependent = errorResult;

            // Without partial calculation, each loader's fields in turn call combineModifiedFlags
            // with the result so far and then become the result. With two loaders, loader 0's
            // fields absorb errorResult's flags, then loader 1's absorb loader 0's, and loader 1's
            // are returned.
            for (int li = 0; li < loaders.Length; li++)
            {
                var qltb = toRet[li];
                if (module.partialCalc == false)
                {
                    var newRIF = (qltb.instance as CrdIndependentFields)!;
                    newRIF.combineModifiedFlags(resultIfIndependent);
                    resultIfIndependent = newRIF;
                }

                // Each valuator's instance and the valuator itself are released once that loader
                // has been folded in.
                qltb.instance!.Dispose();
                qltb.dispose();
            }
        }





        /// <summary>
        /// Counterpart that computes with ReturnType.intAndTime. prevResult goes to the direct path
        /// in the slot the generic overload fills with usesDouble. No automatic or valueUpdateTypes
        /// arrays are passed anywhere here, so the direct path, the compiler and Integrate all
        /// receive null for them.
        /// </summary>
        private static void computeParameter(
            string expression,
            AssemblyContainer module,
            DataArrays dataArrays,
            HandlerArrays handlerArrays,
            ParameterInitInfo initInfo,
            double[]? prevResult,
            ref CrdIndependentFields? resultIfIndependent,
            ValInfoLists tempValInfoLists,
            ValInfoLists permanentValInfoLists,
            HashSet<string>? modifiedFlags,
            bool parallel)
        {
            IDataViewerFormatters valFormatters = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IDataViewerFormatters>();
            DataType returnDataType = 0;
            ElementType elementType = 0;

            // Only prevResult informs the direct evaluation. A valid returnDataType is written to
            // a reused or newly created result, as in the value overload.
            if (TryFillByExpression(expression, ReturnType.intAndTime, dataArrays, handlerArrays, ref returnDataType, null, null, prevResult, null, null, ref elementType))
            {
                if (returnDataType != DataType.invalid)
                {
                    if (resultIfIndependent == null)
                    {
                        resultIfIndependent = new CrdIndependentFields(dataArrays.computeInfo.initInfo, initInfo, valFormatters);
                        resultIfIndependent.copyModifiedFlags(null);
                    }

                    resultIfIndependent.write(returnDataType);
                }
                return;
            }

            // Loader selection, start offsets and valuator creation follow the value overload, but
            // the valuators are created for intAndTime.
            var loaders = dataArrays.loadersInfo.Where((l) => l.fileIsRequired).ToArray();
            int[] firstLoaderIndex = new int[loaders.Length];
            int currentFirstLoaderIndex = 0;
            for (int li = 0; li < loaders.Length; li++)
            {
                firstLoaderIndex[li] = currentFirstLoaderIndex;
                currentFirstLoaderIndex += loaders[li].items!.Count;
            }

            var toRet = new ValuatorInstance<object>[loaders.Length];
            for (int li = 0; li < loaders.Length; li++)
            {
                var qltb = new ValuatorInstance<object>(module, dataArrays, initInfo, tempValInfoLists, permanentValInfoLists, ReturnType.intAndTime,
                                          modifiedFlags, 0, null, null, null);
                (qltb.instance! as CrdIndependentFields)!.copyModifiedFlags(null);
                toRet[li] = qltb;
            }

            CrdIndependentFields? errorResult = resultIfIndependent;
            // Same per-loader body as the value overload, with intAndTime as the return type and
            // no update arrays.
            Action<int> loop = loadersIndex =>
            {
                var qltb = toRet[loadersIndex];
                var loader = loaders[loadersIndex];
                int itemsCount = loader.items!.Count;

                int i2Reduce = -1;

                HandlerArrays handlersCopy;
                if (loader.rgx != null)
                {
                    // Same sharing rule: one loader works on the caller's handlers, several work
                    // on deep copies, so the regex assignment stays local.
                    handlersCopy = toRet.Length == 1 ? handlerArrays : handlerArrays.DeepCopy();

                    if (loader.hasAdditional)
                    {
                        i2Reduce = loader.columns!.IndexOf("age");
                        if (i2Reduce >= 0)
                        {
                            for (int i = 0; i < handlersCopy.handlers.Length; i++)
                            {
                                handlersCopy.handlers[i]!.rgtAge = loader.rgx;
                            }
                        }
                    }
                }
                else
                {
                    if (toRet.Length == 1)
                    {
                        handlersCopy = handlerArrays;
                    }
                    else
                    {
                        handlersCopy = new HandlerArrays(handlerArrays.handler!.dataType, handlerArrays.handler.age!.dataType, handlerArrays.handler.loaderIndex,
                                                         handlerArrays.handler.columnIndex, handlerArrays.handler.columnIndex2, handlerArrays.handler.generic,
                                                         handlerArrays.handler.rgtAge, handlerArrays.handler.fileLoader!.dgvFileIndex, handlerArrays.handler.fileLoader!.sequenceIndex,
                                                         handlerArrays.handler.fileLoader!.fileNameSearching, handlerArrays.dtClass, handlerArrays.interval, handlerArrays.handlers!.Length,
                                                         handlerArrays.handlers![^1]!.lastID);
                    }

                    int itemsLength = loader.items.Count;
                    // Age checks and global indices follow the same offset rule, so with offset 8
                    // the handler at position 1 gets index 9.
                    for (int i = 0; i < handlersCopy.handlers!.Length; i++)
                    {
                        var handler = handlersCopy.handlers[i]!;
                        handler.checkForAge(dataArrays.rgtContainers, itemsLength);

                        if (handler.loaderIndex == loadersIndex)
                        {
                            handler.defineLoaderIndex(firstLoaderIndex[loadersIndex] + i, dataArrays.rgtContainers);
                        }
                    }
                }

                // createComputingClass receives null for both automatic and valueUpdateTypes.
                var computeInfo = loader.dtClass.createComputingClass(
                                      expression, itemsCount, handlersCopy.handlers!, module, handlersCopy, ReturnType.intAndTime,
                                      null, null, true, loadersIndex, qltb, out var error, i2Reduce);

                if (computeInfo == null)
                {
                    qltb.instance!.Dispose();
                    qltb.instance = null;
                    QueryToolboxMethods.errorValueTable(error!, initInfo, out errorResult, valFormatters);
                    return;
                }

                if (qltb.instance is not CrdIndependentFields)
                {
                    // Integrate also gets null update types here.
                    var error2 = qltb.instance.Integrate(expression, null);
                    if(error2.HasValue)
                    {
                        qltb.instance = null;
                        QueryToolboxMethods.errorValueTable(error2.Value, initInfo, out errorResult, valFormatters);
                        return;
                    }
                }
            };

            Action<int> initLoop = computeInfo =>
            {
                // reinitialize is called without automatic flags, unlike in the value overload.
                handlerArrays.reinitialize();

                var qltb = toRet[computeInfo];

                qltb.instance!.Dispose();

                var error = qltb.computeInL();
                if (error.HasValue)
                {
                    QueryToolboxMethods.errorValueTable(error.Value, initInfo, out errorResult, valFormatters);
                    return;
                }
            };

            try
            {
                // Dispatch works as above: Parallel.For always uses the full body, while the
                // serial path honours partialCalc.
                if (parallel && loaders.Length > 1)
                {
                    Parallel.For(0, loaders.Length, new ParallelOptions { MaxDegreeOfParallelism = MaxDegreeOfParallelism.TabularComputingFiles }, loop);
                }                
                else
                {
                    for (int i = 0; i < loaders.Length; i++)
                    {
                        if (module.partialCalc)
                        {
                            initLoop(i);
                        }
                        else
                        {
                            loop(i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("DeviceParameter->computeParameter()->: " + ex.Message, ex);
            }

            // Seeds the fold with the error table or the incoming result, as above.
            resultIfIndependent = errorResult;

            for (int li = 0; li < loaders.Length; li++)
            {
                var qltb = toRet[li];
                // Outside partial calculation the last loader's fields become the result, merged
                // with the flags of earlier loaders and the seed.
                if (module.partialCalc == false)
                {
                    var newRIF = (qltb.instance as CrdIndependentFields)!;
                    newRIF.combineModifiedFlags(resultIfIndependent);
                    resultIfIndependent = newRIF;
                }

                qltb.instance!.Dispose();
                qltb.dispose();
            }
        }



        /// <summary>
        /// Generic form that takes its return type from returnState and passes an array of T0 to
        /// the direct path. It does not return after the direct path, so the differentiate step at
        /// the end runs after either path whenever onlySetExpression is true.
        /// </summary>
        internal static void computeParameter<T0>(
            string expression,
            ReturnType returnState,
            AssemblyContainer module,
            DataArrays dataArrays,
            HandlerArrays handlerArrays,
            ParameterInitInfo initInfo,
            T0[]? usesDouble,
            ValueUpdateType[]? valueUpdateTypes,
            bool onlySetExpression,
            ref CrdIndependentFields? resultIfIndependent,
            ValInfoLists tempValInfoLists,
            ValInfoLists permanentValInfoLists,
            HashSet<string>? modifiedFlags,
            bool parallel)
        {
            IDataViewerFormatters valFormatters = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IDataViewerFormatters>();

            DataType returnDataType = 0;
            ElementType elementType = 0;
            // usesDouble and valueUpdateTypes reach the direct evaluation, and returnState selects
            // its return type.
            if (TryFillByExpression(expression, returnState, dataArrays, handlerArrays, ref returnDataType, null, null, usesDouble, null, valueUpdateTypes, ref elementType))
            {
                if (returnDataType != DataType.invalid)
                {
                    if (resultIfIndependent == null)
                    {
                        resultIfIndependent = new CrdIndependentFields(dataArrays.computeInfo.initInfo, initInfo, valFormatters);
                        resultIfIndependent.copyModifiedFlags(null);
                    }

                    resultIfIndependent.write(returnDataType);
                }
            }
            else
            {
                // The loader branch runs only when the direct path could not settle the
                // expression.
                var loaders = dataArrays.loadersInfo.Where((l) => l.fileIsRequired).ToArray();
                int[] firstLoaderIndex = new int[loaders.Length];
                int currentFirstLoaderIndex = 0;
                for (int li = 0; li < loaders.Length; li++)
                {
                    firstLoaderIndex[li] = currentFirstLoaderIndex;
                    currentFirstLoaderIndex += loaders[li].items!.Count;
                }

                var toRet = new ValuatorInstance<object>[loaders.Length];
                for (int li = 0; li < loaders.Length; li++)
                {
                    // Valuators are created for ReturnType.intAndTime whatever returnState is,
                    // while createComputingClass below receives returnState.
                    var qltb = new ValuatorInstance<object>(module, dataArrays, initInfo, tempValInfoLists, permanentValInfoLists, ReturnType.intAndTime,
                                              modifiedFlags, 0, null, null, null);
                    (qltb.instance! as CrdIndependentFields)!.copyModifiedFlags(null);
                    toRet[li] = qltb;
                }

                // Failing loaders overwrite this shared seed, exactly as in the other overloads.
                CrdIndependentFields? errorResult = resultIfIndependent;
                Action<int> loop = loadersIndex =>
                {
                    var qltb = toRet[loadersIndex];
                    var loader = loaders[loadersIndex];
                    int itemsCount = loader.items!.Count;

                    int i2Reduce = -1;

                    HandlerArrays handlersCopy;
                    if (loader.rgx != null)
                    {
                        // The caller's handlers are shared for one loader and deep-copied for
                        // several.
                        handlersCopy = toRet.Length == 1 ? handlerArrays : handlerArrays.DeepCopy();

                        if (loader.hasAdditional)
                        {
                            // A found "age" column both sets i2Reduce and points every handler's
                            // rgtAge at this loader's regex.
                            i2Reduce = loader.columns!.IndexOf("age");
                            if (i2Reduce >= 0)
                            {
                                for (int i = 0; i < handlersCopy.handlers.Length; i++)
                                {
                                    handlersCopy.handlers[i]!.rgtAge = loader.rgx;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (toRet.Length == 1)
                        {
                            handlersCopy = handlerArrays;
                        }
                        else
                        {
                            // Rebuilt from the shared handler's settings when several loaders have
                            // no regex.
                            handlersCopy = new HandlerArrays(handlerArrays.handler!.dataType, handlerArrays.handler.age!.dataType, handlerArrays.handler.loaderIndex,
                                                             handlerArrays.handler.columnIndex, handlerArrays.handler.columnIndex2, handlerArrays.handler.generic,
                                                             handlerArrays.handler.rgtAge, handlerArrays.handler.fileLoader!.dgvFileIndex, handlerArrays.handler.fileLoader!.sequenceIndex,
                                                             handlerArrays.handler.fileLoader!.fileNameSearching, handlerArrays.dtClass, handlerArrays.interval, handlerArrays.handlers!.Length,
                                                             handlerArrays.handlers![^1]!.lastID);
                        }

                        int itemsLength = loader.items.Count;
                        // Handlers belonging to this loader get its start offset plus their
                        // position as their index.
                        for (int i = 0; i < handlersCopy.handlers!.Length; i++)
                        {
                            var handler = handlersCopy.handlers[i]!;
                            handler.checkForAge(dataArrays.rgtContainers, itemsLength);

                            if (handler.loaderIndex == loadersIndex)
                            {
                                handler.defineLoaderIndex(firstLoaderIndex[loadersIndex] + i, dataArrays.rgtContainers);
                            }
                        }
                    }

                    // Compiles with returnState, no automatic flags, and the caller's
                    // valueUpdateTypes.
                    var computeInfo = loader.dtClass.createComputingClass(
                                          expression, itemsCount, handlersCopy.handlers!, module, handlersCopy, returnState,
                                          null, valueUpdateTypes, true, loadersIndex, qltb, out var error, i2Reduce);

                    // A compile failure disposes and clears the instance and records an error
                    // table.
                    if (computeInfo == null)
                    {
                        qltb.instance!.Dispose();
                        qltb.instance = null;
                        QueryToolboxMethods.errorValueTable(error!, initInfo, out errorResult, valFormatters);
                        return;
                    }

                    if (qltb.instance is not CrdIndependentFields)
                    {
                        // Integrate gets the same valueUpdateTypes that the compiler received.
                        var error2 = qltb.instance.Integrate(expression, valueUpdateTypes);
                        if (error2.HasValue)
                        {
                            qltb.instance = null;
                            QueryToolboxMethods.errorValueTable(error2.Value, initInfo, out errorResult, valFormatters);
                            return;
                        }
                    }
                };

                Action<int> initLoop = computeInfo =>
                {
                    // Partial calculation reinitialises the shared handlers without flags before
                    // recomputing with computeInL.
                    handlerArrays.reinitialize();

                    var qltb = toRet[computeInfo];
                    qltb.instance!.Dispose();

                    var error = qltb.computeInL();
                    if (error.HasValue)
                    {
                        QueryToolboxMethods.errorValueTable(error.Value, initInfo, out errorResult, valFormatters);
                        return;
                    }
                };

                try
                {
                    if (parallel && loaders.Length > 1)
                    {
                        // Parallel only with the flag and more than one loader; otherwise serial,
                        // with partialCalc choosing the body.
                        Parallel.For(0, loaders.Length, new ParallelOptions { MaxDegreeOfParallelism = MaxDegreeOfParallelism.TabularComputingFiles }, loop);
                    }
                    else
                    {
                        for (int i = 0; i < loaders.Length; i++)
                        {
                            if (module.partialCalc)
                            {
                                initLoop(i);
                            }
                            else
                            {
                                loop(i);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError("DeviceParameter->computeParameter()->: " + ex.Message, ex);
                }

                // The error table or the incoming result seeds the fold of per-loader fields.
                resultIfIndependent = errorResult;

                for (int li = 0; li < loaders.Length; li++)
                {
                    var qltb = toRet[li];
                    // Each loader's fields absorb the result so far and replace it, so the last
                    // loader's fields are returned.
                    if (module.partialCalc == false)
                    {
                        var newRIF = (qltb.instance as CrdIndependentFields)!;
                        newRIF.combineModifiedFlags(resultIfIndependent);
                        resultIfIndependent = newRIF;
                    }

                    qltb.instance!.Dispose();
                    qltb.dispose();
                }
            }

            // usesDouble as double[] yields the same array only when T0 is double; for any other
            // element type differentiate receives null. It runs on dataArrays.udt, the handlers'
            // interval and dataArrays.run, with the remaining arguments fixed.
            if (onlySetExpression)
            {
                differentiate(dataArrays.udt, handlerArrays.interval, dataArrays.run, usesDouble as double[], valueUpdateTypes,
                    null, true, false, false);
            }
        }
    }
}
