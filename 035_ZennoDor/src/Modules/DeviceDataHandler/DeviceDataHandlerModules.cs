/*
 * Resolves a device parameter by name or alias and bundles its data for later use.
 * ParameterArrays.getArr and getArrWithAliases first find the parameter and its start index in a
 * task's parameter info, which must be a DevPrmInfoExpData. They then read a block of arrays from
 * that index: the values, their update flags and, for dependent parameters, three dependency
 * arrays. They pair the values with an operator and a double getter picked by return type. The
 * other classes hold axis-label layout data, or add a comparison operator and a threshold to the
 * base arrays.
 */
using System;
using GarraTix;
using System.Drawing;
using ZennoDor.Classes;
using System.Collections.Concurrent;
using System.Numerics;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace ZennoDor.Modules.DeviceDataHandler
{
    #region Классы, связанные с graphReadable1, и прочая деятельность
    /// <summary>
    /// Holds a parameter together with two types, one for its value and one for its transform; it
    /// only stores what the constructor is given.
    /// </summary>
    internal sealed class ParameterTypeBinding
    {
        public DeviceParameter param;
        public Type typeValue;
        public Type typeTransform;
        public ParameterTypeBinding(DeviceParameter param, Type typeValue, Type typeTransform)
        {
            this.param = param;
            this.typeValue = typeValue;
            this.typeTransform = typeTransform;
        }
    }

    /// <summary>
    /// Bundles one parameter's slice of a task's arrays. xDeps, yDeps and yDepsQ stay null unless
    /// the parameter is Dependent or a caller passes them in.
    /// </summary>
    class ParameterArrays
    {
        public DeviceParameter param;
        public Array arr;
        public BaseOperator identity;
        public ArrayGetterAsDouble getter;
        public ValueUpdateType[] is_taken;
        public TimeSpan[] xDeps;
        public double[] yDeps;
        public int[] yDepsQ;

        public ParameterArrays(DeviceParameter param, Array arr, BaseOperator identity, ArrayGetterAsDouble getter, ValueUpdateType[] is_taken,
            TimeSpan[] xDeps = null, double[] yDeps = null, int[] yDepsQ = null)
        {
            this.param = param;
            this.arr = arr;
            this.identity = identity;
            this.getter = getter;
            this.is_taken = is_taken;
            this.xDeps = xDeps;
            this.yDeps = yDeps;
            this.yDepsQ = yDepsQ;
        }
        /// <summary>
        /// Searches the task's tabular parameter lists. Returns null when tabular is null, the name
        /// is not found, or the found parameter's returnType differs from retType. The cast of
        /// computeInfo.prmsInfo throws InvalidCastException when it is not a DevPrmInfoExpData.
        /// </summary>
        public static ParameterArrays getArr(DataArrays tsk, string name, ReturnType retType)
        {
            DevPrmInfoExpData arrs;
            Array[] innerArrays;
            double[] yDeps;
            int[] yDepsQ;

            {
                var index = -1;
                arrs = (DevPrmInfoExpData)tsk.computeInfo.prmsInfo;
                innerArrays = tsk.tabular;
                if (innerArrays == null) return null;
                // The lookup writes the parameter's first array position into index through ref,
                // so index is only meaningful inside this branch.
                if (DeviceDataHandler.findParameterAndCreationIndexByName(arrs.tabularCrdIndParameters, arrs.tabularCrdDepParameters,
                    arrs.tabularTskDepParameters, name, ref index) is DeviceParameter par && par.returnType == retType)
                {
                    TimeSpan[] xDeps = null;
                    yDeps = null;
                    yDepsQ = null;
                    if (par.type == DeviceParameterType.Dependent)
                    {
                        // The block layout read here is: values at index, update flags at index+1,
                        // and the dependency X, Y and Q arrays at index+3, index+4 and index+5.
                        // Because of the as casts, an array of another type gives null rather than
                        // an exception.
                        xDeps = innerArrays[index + 3] as TimeSpan[];
                        yDeps = innerArrays[index + 4] as double[];
                        yDepsQ = innerArrays[index + 5] as int[];
                    }
                    // operatorCreators and getAsDouble are indexed by the ReturnType numeric value, so their
                    // order must match the enum.
                    return new ParameterArrays(par, innerArrays[index], ArrayOperations.operatorCreators[(int)par.returnType](innerArrays[index]),
                        ArrayOperations.getAsDouble[(int)par.returnType], innerArrays[index + 1] as ValueUpdateType[], xDeps, yDeps, yDepsQ);
                }
            }
            return null;
        }
        /// <summary>
        /// Same as the tabular lookup, but it searches tripParameters, passes curves to the search
        /// and reads from the caller's innerArrays. The prmsInfo cast runs before the null check,
        /// so a wrong info type throws even when innerArrays is null.
        /// </summary>
        public static ParameterArrays getArr(DataArrays tsk, Array[] innerArrays, string name, ReturnType retType, int curves)
        {
            double[] yDeps;
            int[] yDepsQ;

            {
                var index = -1;
                var arrs = (DevPrmInfoExpData)tsk.computeInfo.prmsInfo;
                if (innerArrays == null) return null;
                if (DeviceDataHandler.findParameterAndCreationIndexByName(arrs.tripParameters, name, curves, ref index) is DeviceParameter par
                    && par.returnType == retType)
                {
                    TimeSpan[] xDeps = null;
                    yDeps = null;
                    yDepsQ = null;
                    if (par.type == DeviceParameterType.Dependent)
                    {
                        xDeps = innerArrays[index + 3] as TimeSpan[];
                        yDeps = innerArrays[index + 4] as double[];
                        yDepsQ = innerArrays[index + 5] as int[];
                    }
                    return new ParameterArrays(par, innerArrays[index], ArrayOperations.operatorCreators[(int)par.returnType](innerArrays[index]),
                        ArrayOperations.getAsDouble[(int)par.returnType], innerArrays[index + 1] as ValueUpdateType[], xDeps, yDeps, yDepsQ);
                }
            }
            return null;
        }
        /// <summary>
        /// Identical to the tripParameters overload except that the name is matched against
        /// aliases, not against parameter names.
        /// </summary>
        public static ParameterArrays getArrWithAliases(DataArrays tsk, Array[] innerArrays, string name, ReturnType retType, int curves)
        {
            double[] yDeps;
            int[] yDepsQ;

            {
                var index = -1;
                var arrs = (DevPrmInfoExpData)tsk.computeInfo.prmsInfo;
                if (innerArrays == null) return null;
                if (DeviceDataHandler.findParameterAndCreationIndexByAlias(arrs.tripParameters, name, curves, ref index) is DeviceParameter par
                    && par.returnType == retType)
                {
                    TimeSpan[] xDeps = null;
                    yDeps = null;
                    yDepsQ = null;
                    if (par.type == DeviceParameterType.Dependent)
                    {
                        xDeps = innerArrays[index + 3] as TimeSpan[];
                        yDeps = innerArrays[index + 4] as double[];
                        yDepsQ = innerArrays[index + 5] as int[];
                    }
                    return new ParameterArrays(par, innerArrays[index], ArrayOperations.operatorCreators[(int)par.returnType](innerArrays[index]),
                        ArrayOperations.getAsDouble[(int)par.returnType], innerArrays[index + 1] as ValueUpdateType[], xDeps, yDeps, yDepsQ);
                }
            }
            return null;
        }
    }
    /// <summary>
    /// Text label for an axis: a key string, its colour, optional right-hand column strings, an
    /// image position and a 2D alignment.
    /// </summary>
    sealed class AxisLabel
    {
        public string key;
        public Color color;
        public string[] right_column;
        public ImagePosition pos;
        public Alignment2D align;

        public AxisLabel(string key, Color color, string right_string, ImagePosition pos, Alignment2D align)
        {
            this.key = key;
            this.color = color;
            // A null or empty right_string leaves right_column null, not an empty array. Readers
            // must therefore handle null.
            if (!string.IsNullOrEmpty(right_string))
                right_column = new[] { right_string };
            this.pos = pos;
            this.align = align;
        }
        public AxisLabel(string key, Color color, string[] right_strings, ImagePosition pos, Alignment2D align)
        {
            this.key = key;
            this.color = color;
            // The caller's array is stored by reference, so later changes to it show through this
            // label.
            this.right_column = right_strings;
            this.pos = pos;
            this.align = align;
        }
    }
    /// <summary>
    /// Per-parameter axis layout: update flags, three int arrays and the inner and outer label
    /// sets, stored as given.
    /// </summary>
    sealed class ParameterAxesLayout
    {
        public DeviceParameter param;
        public ValueUpdateType[] is_taken;
        public int[] q;
        public int[] indx;
        public int[] tool;
        public AxisLabel[] inner_axes;
        public AxisLabel[] outer_axes;
        public ParameterAxesLayout(DeviceParameter param, ValueUpdateType[] is_taken, int[] q, int[] indx, int[] tool, AxisLabel[] inner_axes, AxisLabel[] outer_axes)
        {
            this.param = param;
            this.is_taken = is_taken;
            this.q = q;
            this.indx = indx;
            this.tool = tool;
            this.inner_axes = inner_axes;
            this.outer_axes = outer_axes;
        }
    }
    /// <summary>
    /// Comparison data along the X axis. The base constructor is called without dependency arrays,
    /// so xDeps, yDeps and yDepsQ are always null here. AbscissaValue is the value compared
    /// against, using xDepsCmp under the return type xDepsTyComparison.
    /// </summary>
    sealed class AbscissaComparisonArrays : ParameterArrays
    {
        public Color referenceCurveColor;
        public double AbscissaValue;
        public Operator xDepsCmp;
        public ReturnType xDepsTyComparison;
        public AbscissaComparisonArrays(DeviceParameter param, Array arr, ReturnType xDepsTyComparison, BaseOperator identity, ArrayGetterAsDouble
            getter, ValueUpdateType[] is_taken, Color referenceCurveColor, double AbscissaValue, Operator comparison)
            : base(param, arr, identity, getter, is_taken)
        {
            this.xDepsTyComparison = xDepsTyComparison;
            this.referenceCurveColor = referenceCurveColor;
            this.AbscissaValue = AbscissaValue;
            this.xDepsCmp = comparison;
        }
    }
    /// <summary>
    /// Comparison data along the Y axis: YOrdinateValue is compared using yDepsCmp, and tool is a
    /// single int. As with the abscissa variant, the dependency arrays are null.
    /// </summary>
    sealed class OrdinateComparisonArrays : ParameterArrays
    {
        public int tool;
        public double YOrdinateValue;
        public Operator yDepsCmp;
        public OrdinateComparisonArrays(DeviceParameter param, Array arr, BaseOperator identity, ArrayGetterAsDouble getter, ValueUpdateType[] is_taken,
            int tool, double YOrdinateValue, Operator comparison)
            : base(param, arr, identity, getter, is_taken)
        {
            this.tool = tool;
            this.YOrdinateValue = YOrdinateValue;
            this.yDepsCmp = comparison;
        }
    }
    #endregion
}
