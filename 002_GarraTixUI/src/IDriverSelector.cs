using System;
using System.Collections.Generic;
using System.Reflection;

namespace GarraTix.UI
{
	/// <summary>
	/// Интерфейс провайдера выбранных драйверов
	/// </summary>
	[Obfuscation(Exclude = true)]
	public interface IDriverSelector:IAutoGRAPHModule
	{
		/// <summary>
		/// возвращает GUID выбраного в настоящие момент драйвера или группы
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <returns>GUID группы или драйвера</returns>
		Guid GetCurrentGroupOrDriver(IZennoDor shellProvider);

		/// <summary>
		/// метод возвращает множество идентификаторов выбранных драйверов (требуется закрытый доступ)
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="alphabetic">алфавитная сортировка флаг</param>
		/// <returns>множество идентификаторов выбранных драйверов</returns>
		IEnumerable<Guid> GetSelectedDrivers(IZennoDor shellProvider, bool alphabetic);

		/// <summary>
		/// задать выбранный драйвер или группу драйверов
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guid">GUID драйвера или группы</param>
		bool SetCurrentGroupOrDriver(IZennoDor shellProvider, Guid guid);

		/// <summary>
		/// возвращает описание группы или драйвера с заданным GUID
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guid">GUID выбранной группы или драйвера</param>
		ViewProperties GetGroupOrDriverProps(IZennoDor shellProvider, Guid guid);

		/// <summary>
		/// возвращает описание групп или драйверов, принадлежащих группе с заданным GUID
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guid">GUID группы</param>
		/// <remarks>метод необходимо использовать для получения информации о составе группы выбраного драйвера</remarks>
		Dictionary<Guid, ViewProperties> GetGroupChildrenProps(IZennoDor shellProvider, Guid guid);
	}
}
