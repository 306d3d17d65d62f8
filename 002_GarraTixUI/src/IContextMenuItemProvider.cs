using System;
using System.Collections.Generic;

namespace GarraTix.UI
{
    /// <summary>
    /// Провайдер пунктов контекстного меню с дополнительными элементами для объектов
    /// </summary>
    public interface IContextMenuItemProvider
    {
        /// <summary>
        /// метод вызываемый для получения пунктов контекстного меню
        /// </summary>
        /// <param name="elementId">guid объекта для которого вызывается контекстное меню</param>
        AgContextBarItem[] GetBarItems(Guid elementId);

		/// <summary>
		/// метод вызываемый для получения пунктов контекстного меню
		/// </summary>
		/// <param name="elementPelrimex">список guid-ов объектов для которых вызывается контекстное меню</param>
		AgContextBarItem[] GetBarItems(IList<Guid> elementPelrimex);
	}
}
