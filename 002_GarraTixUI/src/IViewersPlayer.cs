using System;
using System.Reflection;

namespace GarraTix.UI
{
    /// <summary>
    /// Name kept for reflection; the player that plays back viewer data.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IViewersPlayer : IAutoGRAPHModule
    {
		/// <summary>
		/// Открытие воспроизведения данных
		/// </summary>
		/// <param name="udt">Начальное время воспроизведения или -1</param>
		void SetZeroEntry(IZennoDor shellProvider, DateTime udt, Guid senderTSGuid);

		/// <summary>
		/// Завершение воспроизведения данных
		/// </summary>
		/// <param name="udt">Конечное время воспроизведения или -1</param>
		void SetCurrentEntry(IZennoDor shellProvider, DateTime udt, Guid senderTSGuid);

		/// <summary>
		/// Запуск воспроизведения открытых данных
		/// </summary>
		/// <param name="bySettingStartPlaying">Проигрывать после установки времени</param>
		void Play(IZennoDor shellProvider, bool bySettingStartPlaying);

		/// <summary>
		/// Остановка проигрывания
		/// </summary>
		void Stop(IZennoDor shellProvider);
	}
}
