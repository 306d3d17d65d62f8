using System;
using System.IO;
using System.Text.RegularExpressions;

namespace AutoGRAPH.Extensions
{
	/// <summary>
	/// Файл с фотографиями
	/// </summary>
	public class PhotoFileItem
	{
		/// <summary>
		/// Создать элемент
		/// </summary>
		/// <param name="fi">Полное имя файла</param>
		/// <param name="relativeFileName">Относительное имя файла (имя относительно папки с фотографиями)</param>
		public PhotoFileItem(FileInfo fi, string relativeFileName)
		{
			// Group numbers: 3 is the camera, 4 to 6 are year, month and day, 7 to 9 are hour,
			// minute and second, and 10 is the frame index.
			var m = rxFILENAME.Match(fi.Name);
			// A name that does not match leaves every field at its default, with FileName null.
			if (!m.Success) return;
			CameraID = int.Parse(m.Groups[3].Value);
			Index = int.Parse(m.Groups[10].Value);
			try
			{
				// The two-digit year counts from 2000, so 24 becomes 2024.
				Created = new DateTime(2000 + int.Parse(m.Groups[4].Value), int.Parse(m.Groups[5].Value),
				                       int.Parse(m.Groups[6].Value), int.Parse(m.Groups[7].Value),
				                       int.Parse(m.Groups[8].Value), int.Parse(m.Groups[9].Value), DateTimeKind.Utc);
			}
			catch
			{
				// An impossible date such as month 13 also leaves FileName and the other paths
				// unset.
				return;
			}
			// Backslashes become forward slashes so the relative name works as a URL path.
			RelativeFileName = relativeFileName.Replace("\\", "/");
			FileName = fi.FullName;
			// The cast wraps for files over 2 GB.
			Length = (int)fi.Length;
		}

		/// <summary>
		/// Полное имя файла
		/// </summary>
		public readonly string FileName;

		/// <summary>
		/// Относительное имя файла
		/// </summary>
		public readonly string RelativeFileName;

		/// <summary>
		/// Размер файла
		/// </summary>
		public readonly int Length;

		/// <summary>
		/// Время сделанного в UtC
		/// </summary>
		public readonly DateTime Created;

		/// <summary>
		/// Порядковый номер фотографии в последовательности мультикадра
		/// </summary>
		public readonly int Index;

		/// <summary>
		/// Идентификатор камеры
		/// </summary>
		public readonly int CameraID;

		/// <summary>
		/// The final dot is unescaped and matches any character after the index digits.
		/// </summary>
		private static readonly Regex rxFILENAME = new Regex(@"(\S+)_(\d{6,8})_(\d+)_(\d{2})(\d{2})(\d{2})_(\d{2})(\d{2})(\d{2})_(\d+).", RegexOptions.None);
	}

	/// <summary>
	/// 2-f/a TFA
	/// </summary>
	public class TFAResult
	{
		/// <summary>
		/// Инициализация 2FA
		/// </summary>
		/// <param name="token">токен двухфакторной аутентификации</param>
		/// <param name="error"></param>
		public TFAResult(string token, string error = null)
		{
			Token = token;
			Error = error;
		}

		/// <summary>
		/// токен двухфакторной аутентификации
		/// </summary>
		public readonly string Token;

		/// <summary>
		/// текст ошибки
		/// </summary>
		public readonly string Error;
	}
}
