using GarraTix.Classes;
using System;

namespace GarraTix.UI.ModuleProviders
{
	/// <summary>
	/// Opens property editors for waybills or geofences.
	/// </summary>
	public interface IPropertiesRegistryProvider : GarraTix.ModuleProviders.IPropertiesRegistryProvider
	{
		/// <summary>
		/// Показать редактор свойства объекта (путевого листа или ЗК)
		/// </summary>
		/// <param name="element">Тип объекта</param>
		/// <param name="guid">Идентификатор объекта</param>
		/// <param name="property">Свойство</param>
		/// <param name="applyChanges">Сохранить изменения?</param>
		/// <param name="savable">Сохранимое представление?</param>
		bool ShowGroupPropertyEditor(ElementType element, Guid guid, RegistryProperty property, bool applyChanges = false, bool savable = false);
		/// <summary>
		/// Uses directory as the storage location.
		/// </summary>
		bool ShowGroupPropertyEditor(ElementType element, Guid guid, RegistryProperty property, string directory, bool applyChanges = false);
	}
}
