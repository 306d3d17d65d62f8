using System;
using GarraTix;

namespace ZennoDor.Modules.DataViewer
{
	/// <summary>
	/// Вспомогательный класс-элемент статистики
	/// </summary>
	public sealed class StatItem
	{
		/// <summary>
		/// Тип статистики
		/// </summary>
		public int type;

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="type">Тип статистики</param>
		/// <param name="group">Группа статистики</param>
		/// <param name="data">Данные статистики</param>
		/// <param name="description">Описание статистики</param>
		/// <param name="number">Накопленная статистика</param>
		/// <param name="intermedNumber">Промежуточная статистика</param>
		/// <param name="show">Флаг видимости</param>
		public StatItem(int type, string group, string data, string description, int number, int intermedNumber, bool show)
		{
			this.type = type;
			this.group = group;
			this.data = data;
			this.description = description;
			this.number = number;
			this.intermedNumber = intermedNumber;
			this.show = show;
		}
		
		/// <summary>
		/// Група статистики
		/// </summary>
		public string group { get; set; }

		/// <summary>
		/// Данные статистики
		/// </summary>
		public string data { get; set; }

		/// <summary>
		/// Описание статистики
		/// </summary>
		public string description { get; set; }

		/// <summary>
		/// Накопленная статистика
		/// </summary>
		public int number { get; set; }
		
		/// <summary>
		/// Промежуточная статистика
		/// </summary>
		public int intermedNumber { get; set; }
		
		/// <summary>
		/// Флаг видимости
		/// </summary>
		public bool show { get; set; }
	}

	/// <summary>
	/// Вспомогательный класс для информации о файле
	/// </summary>
	public sealed class FileItem
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="no">Номер строки</param>
		/// <param name="loaderInfo">Информация о файле, полученная от объекта агш-посылки</param>
		public FileItem(int no, LoaderInfo loaderInfo)
		{
			this.no = no;
			// The constructor never sets dataBaseCaption, so it stays null until someone assigns
			// it separately.
			this.fileName = loaderInfo.fileName;
			this.length = loaderInfo.length;
			if (loaderInfo.length > 0)
			{
				// Start and end form an inclusive range that counts from one. For example, offset
				// 100 with length 50 gives start 101 and end 150. If length is zero or negative,
				// start and end stay null and the range is left empty.
				this.start = loaderInfo.offset + 1;
				this.end = loaderInfo.offset + loaderInfo.length;
			}

			this.firstDT = loaderInfo.firstDT;
			this.lastDT = loaderInfo.lastDT;

			// The file date and database id are plain fields rather than properties. Grid columns
			// and data bindings may not pick them up the way they pick up the properties.
			this.dateTime = loaderInfo.dateTime;
			
			this.dataBaseGuid = loaderInfo.dataBaseGuid;
		}
		
		/// <summary>
		/// Номер строки
		/// </summary>
		public int no { get; set; }

		/// <summary>
		/// Имя файла
		/// </summary>
		public string fileName { get; set; }

		/// <summary>
		/// Имя БД
		/// </summary>
		public string dataBaseCaption { get; set; }

		/// <summary>
		/// Длина файла в байтах
		/// </summary>
		public int length { get; set; }

		/// <summary>
		/// смещение от начала файла до начала его содержимого в байтах
		/// </summary>
		public int? start { get; set; }

		/// <summary>
		/// смещение от начала файла до конца его содержимого в байтах
		/// </summary>
		public int? end { get; set; }

		/// <summary>
		/// Время первого сообщения в файле
		/// </summary>
		public DateTime? firstDT { get; set; }

		/// <summary>
		/// Время последнего сообщения в файле
		/// </summary>
		public DateTime? lastDT { get; set; }
		
		/// <summary>
		/// Дата и время файла
		/// </summary>
		public DateTime dateTime;
		
		/// <summary>
		/// Идентификатор БД
		/// </summary>
		public Guid dataBaseGuid;
	}
}
