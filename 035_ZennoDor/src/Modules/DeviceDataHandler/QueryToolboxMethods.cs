using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Helpers of the parameter computations.
    /// </summary>
    internal static class QueryToolboxMethods
    {
        /// <summary>
        /// The result of a computation that failed: fields that hold the error as the data the computation wrote.
        /// </summary>
        internal static void errorValueTable(CrdIndependentFields.DataType error, ParameterInitInfo initInfo, out CrdIndependentFields result,
            IDataViewerFormatters formatters)
        {
            result = new CrdIndependentFields(null, initInfo, formatters);
            result.copyModifiedFlags(null);
            result.write(error);
        }
    }
}
