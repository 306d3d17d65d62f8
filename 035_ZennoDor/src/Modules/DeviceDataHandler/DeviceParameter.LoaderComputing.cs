using System;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class DeviceParameter
    {
        internal sealed partial class CalculationContext
        {
            /// <summary>The kind of the values array, for a context made for no parameter (a calculation by loader).</summary>
            public ReturnType valuesType;
        }
    }

    /// <summary>
    /// The calculation of a parameter by loader (DeviceParameter's computeParameter): one loader's records run through the
    /// parameter's ValuatorInstance, in DeviceParameter's CalculationContext.
    /// </summary>
    internal static class LoaderComputing
    {
        /// <summary>
        /// Runs the calculation over the records of the loaderIndex-th loader (the loaders whose file takes part, in the
        /// order of the data arrays), writing its values into automatic (when given; else into an array of the
        /// returnType's values the context keeps) and the update kinds of the inputs it read into valueUpdateTypes
        /// (when given); fully, or partially (a record whose read inputs did not change keeps the one before's value).
        /// Returns the context it ran in; null, with the error, when the calculation could not be made.
        /// The records are read from the data arrays the calculation was made on: the file handlers and the pattern's
        /// age column (ageColumn) are what a loader's own file is read by, which the records already are.
        /// </summary>
        internal static DeviceParameter.CalculationContext createComputingClass(this Type dtClass, string expression, int itemsCount,
            HandlerArrays.FileHandler[] handlers, AssemblyContainer module, HandlerArrays handlerArrays, ReturnType returnType,
            bool[] automatic, ValueUpdateType[] valueUpdateTypes, bool fully, int loaderIndex, ValuatorInstance<object> calculator,
            out CrdIndependentFields.DataType error, int ageColumn)
        {
            error = CrdIndependentFields.DataType.invalid;
            if (calculator?.instance == null || calculator.data?.loadersInfo == null)
                return null;

            var context = new DeviceParameter.CalculationContext();
            context.data = calculator.data;
            context.handlers = handlerArrays;
            context.loaders = context.data.loadersInfo.Where(l => l.fileIsRequired).ToArray();
            if (loaderIndex < 0 || loaderIndex >= context.loaders.Length)
                return null;
            context.loaderOffsets = new int[context.loaders.Length];
            int rows = 0;
            for (int li = 0; li < context.loaders.Length; li++)
            {
                context.loaderOffsets[li] = rows;
                rows += li == loaderIndex ? itemsCount : context.loaders[li].items.Count;
            }
            // the kinds past the value arrays' table (value, intAndTime) compute numbers
            Type valueType = (int)returnType < DevPrmInfo.returnTypes.Length ? DevPrmInfo.returnTypes[(int)returnType] : typeof(double);
            context.values = (Array)automatic ?? Array.CreateInstance(valueType, rows);
            context.valuesType = (ReturnType)Array.IndexOf(DevPrmInfo.returnTypes, context.values.GetType().GetElementType());
            context.flags = valueUpdateTypes ?? new ValueUpdateType[rows];
            context.calculators = new ValuatorInstance<object>[context.loaders.Length];
            context.calculators[loaderIndex] = calculator;

            if (fully)
                context.calculateLoader(loaderIndex);
            else
                context.calculateLoaderPartially(loaderIndex);
            error = default;
            return context;
        }

        /// <summary>
        /// Takes in a loader's run of an expression whose class is not of the records' fields (trip or task fields): such
        /// an expression has no value by record, so the run gives the error value table (null: taken in).
        /// </summary>
        internal static CrdIndependentFields.DataType? Integrate(this ExpressionBase instance, string expression, ValueUpdateType[] valueUpdateTypes)
        {
            if (instance is CrdIndependentFields)
                return null;
            GlobalSettings.LogError("DeviceParameter->Integrate()->: " + instance?.GetType().Name + ": " + expression);
            return CrdIndependentFields.DataType.invalid;
        }
    }
}
