using GarraTix;

namespace ZennoDor
{
    public partial class ReportInfo
    {
        /// <summary>
        /// The step ComputeMultiTripInfo takes between the tabular values and the trips ("implement data is cleared and
        /// sorted"). What it clears and how it sorts is in no file: the implement columns (DataArrays.implement,
        /// notEmptyimplement) are left as SetTabularValues filled them, so the trips are split on them as they are.
        /// </summary>
        private static void clearAndSortImplData(DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo)
        {
        }
    }
}
