using GarraTix.Classes;
using System;

namespace GarraTix.UI
{
    /// <summary>
    /// Запуск вычисления для ITripsSelector, чтобы можно было получить графики без контролов
    /// </summary>
    public interface ITripsSelectorComputing
    {
        /// <summary>
        /// Старт вычислений для ITripsSelector
        /// </summary>
        /// <param name="shellProvider">ссылка на шелл</param>
        /// <param name="deviceGuid">Идентификатор устройства, можно заполнять любым значением</param>
        /// <param name="sourceInfo">Настройки откуда брать данные</param>
        /// <param name="reportTimeSpan">Временной интервал для вычислений</param>
        void StartComputing(IZennoDor shellProvider, Guid deviceGuid, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan);

        /// <summary>
        /// Очистить данные для удаления ссылок. Перед вычислениями будет вызван этот метод.
        /// </summary>
        /// <param name="shellProvider">ссылка на шелл</param>
        void ClearData(IZennoDor shellProvider);
    }
}
