using System;
using System.Collections.Generic;

namespace GarraTix.Classes.Properties
{
	/// <summary>
	/// How the properties registry shows one property: its name, its description (a caption in several
	/// languages), whether it may be changed from the main window, and the kinds of property and element it
	/// is found on.
	/// </summary>
	[Serializable]
	public class PropertyRegistrySettings
	{
		public string PropertyName { get; set; }

		public StoreMultiCaption Description { get; set; }

		public bool AllowChangingFromMainForm { get; set; }

		public List<PropType> PropertyTypes { get; set; } = new List<PropType>();

		public List<ElementType> ElementTypes { get; set; } = new List<ElementType>();

		public PropertyRegistrySettings()
		{
		}

		public PropertyRegistrySettings(string propertyName)
		{
			PropertyName = propertyName;
		}

		public PropertyRegistrySettings(string propertyName, StoreMultiCaption description, bool allowChangingFromMainForm, IEnumerable<PropType> propertyTypes, IEnumerable<ElementType> elementTypes)
		{
			PropertyName = propertyName;
			Description = description;
			AllowChangingFromMainForm = allowChangingFromMainForm;
			PropertyTypes = new List<PropType>(propertyTypes ?? new PropType[0]);
			ElementTypes = new List<ElementType>(elementTypes ?? new ElementType[0]);
		}

		/// <summary>
		/// Sets the description's text for the locale (the property's name is the default text).
		/// </summary>
		public void SetCaption(string value, string locale)
		{
			if (Description == null)
				Description = new StoreMultiCaption();
			Description.set(PropertyName, value, locale);
		}

		/// <summary>The description's text for the locale (the property's name when it has none).</summary>
		public string GetCaption(string locale) => Description == null ? PropertyName : Description.get(PropertyName, locale);

		/// <summary>The description's text for the locale, or the property's name where it has none (the registry's menus).</summary>
		public string GetCaptionOrPropertName(string locale)
		{
			string caption = GetCaption(locale);
			return string.IsNullOrEmpty(caption) ? PropertyName : caption;
		}
	}
}
