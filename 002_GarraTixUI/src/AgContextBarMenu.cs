using System.Collections.Generic;

namespace GarraTix.UI
{
	/// <summary>
	/// Класс элемента меню контекстной панели.
	/// </summary>
	public class AgContextBarMenu : AgContextBarItem
	{
		/// <summary>
		/// May be null when the constructor gets no items, so callers must check before iterating.
		/// </summary>
		public IList<AgContextBarItem> Items { get; set; }

		/// <param name="caption">Название элемента.</param>
		/// <param name="beginGroup">Начало группы.</param>
		/// <param name="items">Группы.</param>
		public AgContextBarMenu(string caption, bool beginGroup, IList<AgContextBarItem> items = null) : base(caption, beginGroup)
		{
			// Keeps the caller's list rather than a copy, so later changes to that list show up in
			// the menu.
			Items = items;
		}
	}
}
