using System;
using System.Collections.Generic;
using System.Reflection;

namespace GarraTix.UI
{
	/// <summary>
	/// Интерфейс провайдера выбранного навесного оборудования
	/// </summary>
	[Obfuscation(Exclude = true)]
	public interface IImplementSelector:IAutoGRAPHModule
	{
		/// <summary>
		/// возвращает GUID выбранного в настоящий момент оборудования или группы
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <returns>GUID группы или оборудования</returns>
		Guid GetCurrentGroupOrImplement(IZennoDor shellProvider);

		/// <summary>
		/// метод возвращает множество идентификаторов выбранного оборудования
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="alphabetic">алфавитная сортировка флаг</param>
		/// <returns>множество идентификаторов выбранного оборудования</returns>
		IEnumerable<Guid> GetSelectedImplements(IZennoDor shellProvider, bool alphabetic);

		/// <summary>
		/// задать выбранное оборудование или группу оборудования
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guid">GUID оборудования или группы</param>
		bool SetCurrentGroupOrImplement(IZennoDor shellProvider, Guid guid);

		/// <summary>
		/// возвращает описание группы или оборудования с заданным GUID
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guid">GUID выбранной группы или оборудования</param>
		ViewProperties GetGroupOrImplementProps(IZennoDor shellProvider, Guid guid);

		/// <summary>
		/// возвращает описание групп или оборудования, принадлежащих группе с заданным GUID
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guid">GUID группы</param>
		Dictionary<Guid, ViewProperties> GetGroupChildrenProps(IZennoDor shellProvider, Guid guid);
	}
}
