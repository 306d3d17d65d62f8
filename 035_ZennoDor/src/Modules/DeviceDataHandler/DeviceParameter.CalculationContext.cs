using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class DeviceParameter
    {
        // The runs of one parameter's calculation over one loader's records (as computeParameter runs them).
        sealed partial class CalculationContext
        {
            /// <summary>Builds the loader's calculation over its records and runs it.</summary>
            internal void calculateLoader(int loader)
            {
                var calculator = calculators[loader];
                var info = loaders[loader];
                int itemsCount = info.items.Count;
                int ageColumn = -1;
                HandlerArrays loaderHandlers;
                if (info.rgx != null)
                {
                    loaderHandlers = loaders.Length == 1 ? handlers : handlers.DeepCopy();
                    if (info.hasAdditional)
                    {
                        ageColumn = info.columns.IndexOf("age");
                        if (ageColumn >= 0)
                            foreach (var handler in loaderHandlers.handlers)
                                handler.rgtAge = info.rgx;
                    }
                }
                else
                {
                    loaderHandlers = loaders.Length == 1 ? handlers : handlers.DeepCopy();
                    for (int i = 0; i < loaderHandlers.handlers.Length; i++)
                    {
                        var handler = loaderHandlers.handlers[i];
                        handler.checkForAge(data.rgtContainers, itemsCount);
                        if (handler.loaderIndex == loader)
                            handler.defineLoaderIndex(loaderOffsets[loader] + i, data.rgtContainers);
                    }
                }

                var computeInfo = info.dtClass.createComputingClass(parameter.expression, itemsCount, loaderHandlers.handlers, parameter.asm, loaderHandlers,
                    parameter.returnType, null, flags, true, loader, calculator, out var error, ageColumn);
                if (computeInfo == null)
                {
                    calculator.instance.Dispose();
                    GlobalSettings.LogError("DeviceParameter->calculateLoader()->: " + parameter.name + ": " + error);
                }
            }

            /// <summary>A partial calculation: the loader's calculation is built again and run over the records it needs.</summary>
            internal void calculateLoaderPartially(int loader)
            {
                handlers.reinitialize();
                var calculator = calculators[loader];
                calculator.instance.Dispose();
                var error = calculator.computeInL();
                if (error.HasValue)
                    GlobalSettings.LogError("DeviceParameter->calculateLoaderPartially()->: " + parameter.name + ": " + error.Value);
            }

            /// <summary>One loader of a calculation run over the loaders in parallel.</summary>
            internal void calculateLoaderInParallel(int loader)
            {
                if (parameter.asm.partialCalc)
                    calculateLoaderPartially(loader);
                else
                    calculateLoader(loader);
            }
        }
    }
}
