using GarraTix;

namespace ZennoDor.Modules.TripsSelector
{
    /// <summary>
    /// The parameter lists the settings validator searches (written from its calls: it masks a parameter's list with them).
    /// </summary>
    internal static class DevParamItemList
    {
        /// <summary>
        /// The lists of the tabular (per-record) parameters: where a track splitter finds the code of the driver or
        /// implement of each record.
        /// </summary>
        internal const DevPrmsType NUMERIC_LIST = DevPrmsType.CrdIndependent | DevPrmsType.CrdDependent | DevPrmsType.TskDependent;
    }
}
