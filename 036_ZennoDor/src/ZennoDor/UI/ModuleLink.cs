using ZennoDor.UI.Classes;
using System;

namespace ZennoDor.UI
{/// <summary>
 /// Ссылки на интерфейсы комплекта модулей
 /// </summary>
	internal sealed class ModuleLink
	{
		/// <summary>
		/// Получить или установить как интерфейса
		/// </summary>
		public Type interfaceType;

		/// <summary>
		/// Установить модуль
		/// </summary>
		public InstalledModule iModule { get; set; }

		/// <summary>
		/// Текст загрузки
		/// </summary>
		private string nullText;

		/// <summary>
		/// Получить имя интерфейса
		/// </summary>
		public string interfaceName { get => interfaceType?.Name; }

		/// <summary>
		/// Получить имя модуля
		/// </summary>
		public string moduleName { get => iModule?.Name ?? nullText; }

		/// <summary>
		/// Получить имя модуля из сведений о модуле
		/// </summary>
		public string _Module { get => iModule?.ModuleInfo?.ModuleName; }

		/// <summary>
		/// Инициализация
		/// </summary>
		/// <param name="interfaceType"></param>
		/// <param name="iModule"></param>
		/// <param name="nullText"></param>
		public ModuleLink(Type interfaceType, InstalledModule iModule, string nullText = null)
		{
			this.interfaceType = interfaceType;
			this.iModule = iModule;
			this.nullText = nullText;
		}
	}
}
