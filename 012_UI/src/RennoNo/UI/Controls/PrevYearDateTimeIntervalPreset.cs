using System;

namespace RennoNo.UI.Controls
{
	/// <summary>
	/// Предустановка для определения интервала за прошедший год.
	/// </summary>
	public class PrevYearDateTimeIntervalPreset : IDateTimeIntervalPreset
	{
		/// <summary>
		/// Установить интервал.
		/// </summary>
		/// <param name="kind">Часовой пояс.</param>
		/// <param name="currentStartDateTime">Установленная начальная дата и время.</param>
		/// <param name="currentEndDateTime">Установленная конечная дата и время.</param>
		/// <returns>Результат.</returns>
		public bool SetDateTimeInterval(DateTimeKind kind, out DateTime currentStartDateTime, out DateTime currentEndDateTime)
		{
			// Any kind other than Local, including Unspecified, takes the current UTC time.
			var dateTimeNow = kind == DateTimeKind.Local ? DateTime.Now : DateTime.UtcNow;

			currentEndDateTime = BrariNo.Helpers.FloorYear(dateTimeNow);
			// Deriving start from end keeps both from one clock reading, exactly one year apart.
			currentStartDateTime = currentEndDateTime.AddYears(-1);

			return true;
		}
	}
}
