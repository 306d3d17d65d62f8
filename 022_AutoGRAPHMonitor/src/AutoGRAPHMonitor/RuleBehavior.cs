namespace AutoGRAPHMonitor
{
	/// <summary>
	/// Класс поведения правил при их срабатывании
	/// </summary>
	public class RuleBehavior
	{
		/// <summary>
		/// Идентификатор правила
		/// </summary>
		public int ID { get; set; }

		/// <summary>
		/// Фоновый цвет для "лампочки" и шрифта для параметров элемента если в нем есть хотябы одно несоответствие, цвет в виде "0x00BBGGRR"
		/// </summary>
		public int Background { get; set; }

		/// <summary>
		/// Файл звука для "лампочки" и шрифта для параметров элемента если в нем есть хотябы одно несоответствие.
		/// Установка свойства и обнуление - блокирует проигрывание
		/// </summary>
		public string SoundFile { get; set; }

		/// <summary>
		/// Подсвечивать ли вкладку в главном окне мониторинга (GUI и на сервере)
		/// </summary>
		public bool BlinkTray { get; set; }

		/// <summary>
		/// Задержка отображения правила в секундах
		/// </summary>
		public double ShowDelay { get; set; } = 0;
	}
}
