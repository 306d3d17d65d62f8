using System.Reflection;

namespace GarraTix.UI
{
    /// <summary>
    /// Интерфейс провайдера выбранных интервалов времени
    /// </summary>
    [Obfuscation(Exclude = true)]
	public interface ITimeSpanSelector : IAutoGRAPHModule
    {
		/// <summary>
		/// возвращает временной интервал формирования отчета об истории действий транспорта
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <returns>временной интервал</returns>
		ReportTimeSpan GetTimeSpan(IZennoDor shellProvider);

        /// <summary>
        /// задает временной интервал формирования отчета об истории действий транспорта
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <param name="timeSpan">временной интервал</param>
        void SetTimeSpan(IZennoDor shellProvider, ReportTimeSpan timeSpan);
    }
}
