using System;
using System.Reflection;

namespace GarraTix.UI
{
	/// <summary>
	/// Name kept for reflection; this joins the base viewer with shell selection state.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public interface IViewer:IAutoGRAPHModule, GarraTix.IViewer
    {
		/// <summary>
		/// возвращает GUID выбраного в настоящие момент устройства или группы
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <returns>GUID группы или устройства</returns>
		Guid GetCurrentGroupOrDevice(IZennoDor shellProvider);

		/// <summary>
		/// возвращает GUID выбраной в настоящие момент ЗК или группы
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <returns>GUID группы или ЗК</returns>
		Guid GetCurrentGroupOrGeoFence(IZennoDor shellProvider);

		/// <summary>
		/// Устанавливает время для начального пункта отчетов и позиционирует проигрыватель
		/// </summary>
		/// <param name="fileID">Идентификатор файла</param>
		/// <param name="udt">Время или -1</param>
		/// <param name="type">Тип интервала</param>
		/// <param name="playerSync">Синхронизирована ли перемотка с проигрывателем (спецресурс)</param>
		/// <param name="canPassUpdates">Можно ли передавать значения времени/позиции далее</param>
		/// <param name="skipTSandType">Данные о таймспэне и типе, который можно пропустить</param>
		void SetZeroEntry(IZennoDor shellProvider, int fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates,
			ReportTimeSpanAndType skipTSandType);

		/// <summary>
		/// Устанавливает время для конечного пункта отчетов и позиционирует проигрыватель
		/// </summary>
		/// <param name="fileID">Идентификатор файла</param>
		/// <param name="udt">Время или -1</param>
		/// <param name="type">Тип интервала</param>
		/// <param name="playerSync">Синхронизирована ли перемотка с проигрывателем (спецресурс)</param>
		/// <param name="canPassUpdates">Можно ли передавать значения времени/позиции далее</param>
		/// <param name="skipTSandType">Данные о таймспэне и типе, который можно пропустить</param>
		void SetCurrentEntry(IZennoDor shellProvider, int fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates,
			ReportTimeSpanAndType skipTSandType);
	}
}
