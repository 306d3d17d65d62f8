namespace AutoGRAPH.Extensions
{
	/// <summary>
	/// Результат чтения кэша
	/// </summary>
	public sealed class CacheGetResult
	{
		/// <summary>
		/// Создать результат
		/// </summary>
		/// <param name="data">Данные в кэше</param>
		public CacheGetResult(byte[] data)
		{
			// A null array gives an invalid result, the same as the empty constructor.
			Data = data;
			IsValid = data != null;
		}

		/// <summary>
		/// Создать пустой результат
		/// </summary>
		public CacheGetResult()
		{
		}

		/// <summary>
		/// Данные
		/// </summary>
		public readonly byte[] Data;

		/// <summary>
		/// Есть ли данные в кэше
		/// </summary>
		public readonly bool IsValid;
	}
}
