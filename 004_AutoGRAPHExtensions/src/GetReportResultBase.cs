using GarraTix;

namespace AutoGRAPH.Extensions
{
    /// <summary> Базовый класс представления результата получения отчета. </summary>
    public abstract class GetReportResultBase
    {
        /// <summary>
        /// Protected so that only derived result types such as the failure result can be created.
        /// </summary>
        protected GetReportResultBase()
        {

        }
    }
}
