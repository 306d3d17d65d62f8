using System;
using System.Collections.Generic;
using System.Reflection;

namespace GarraTix.UI
{
	/// <summary>
	/// Интерфейс провайдера выбранных зон контроля
	/// </summary>
	[Obfuscation(Exclude = true)]
	public interface IGeoFenceSelector:IAutoGRAPHModule
	{
		/// <summary>
		/// возвращает GUID выбраной в настоящие момент ЗК или группы
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <returns>GUID группы или ЗК</returns>
		Guid GetCurrentGroupOrGeoFence(IZennoDor shellProvider);

		/// <summary>
		/// метод возвращает множество идентификаторов выбранных ЗК (требуется закрытый доступ)
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="alphabetic">алфавитная сортировка флаг</param>
		/// <returns>множество идентификаторов выбранных ЗК</returns>
		IEnumerable<Guid> GetSelectedGeoFences(IZennoDor shellProvider, bool alphabetic);

		/// <summary>
		/// задать выбранную ЗК или группу ЗК
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guid">GUID ЗК или группы</param>
		bool SetCurrentGroupOrGeoFence(IZennoDor shellProvider, Guid guid);

		/// <summary>
		/// возвращает описание группы или ЗК с заданным GUID
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guid">GUID выбранной группы или ЗК</param>
		ViewProperties GetGroupOrGeoFenceProps(IZennoDor shellProvider, Guid guid);

		/// <summary>
		/// возвращает описание групп или ЗК, принадлежащих группе с заданным GUID
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guid">GUID группы</param>
		/// <remarks>метод необходимо использовать для получения информации о составе группы выбранных ЗК</remarks>
		Dictionary<Guid, ViewProperties> GetGroupChildrenProps(IZennoDor shellProvider, Guid guid);
	}
}
