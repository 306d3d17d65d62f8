// Stand-in for DevExpress.XtraEditors.Registrator (DevExpress is not served by NuGet here): the list of
// custom editors registered by name, with their settings (repository item) type, view info and painter.
// Only the members the code calls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace DevExpress.XtraEditors.Registrator
{
	/// <summary>Names the static method of a repository item class that registers its editor.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class UserRepositoryItemAttribute : Attribute
	{
		public UserRepositoryItemAttribute(string registerMethodName)
		{
			RegisterMethodName = registerMethodName;
		}

		public string RegisterMethodName { get; }
	}

	/// <summary>One registered editor: its name and the types that make it up.</summary>
	public class EditorClassInfo
	{
		public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, DevExpress.XtraEditors.Drawing.BaseEditPainter painter, bool designTimeVisible)
			: this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, null, null)
		{
		}

		public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, DevExpress.XtraEditors.Drawing.BaseEditPainter painter, bool designTimeVisible, Image image)
			: this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, image, null)
		{
		}

		public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, DevExpress.XtraEditors.Drawing.BaseEditPainter painter, bool designTimeVisible, Image image, Type accessibleType)
		{
			Name = name;
			EditorType = editorType;
			PropertiesType = propertiesType;
			ViewInfoType = viewInfoType;
			Painter = painter;
			DesignTimeVisible = designTimeVisible;
			Image = image;
			AccessibleType = accessibleType;
		}

		public string Name { get; }
		public Type EditorType { get; }
		public Type PropertiesType { get; }
		public Type ViewInfoType { get; }
		public DevExpress.XtraEditors.Drawing.BaseEditPainter Painter { get; }
		public bool DesignTimeVisible { get; }
		public Image Image { get; }
		public Type AccessibleType { get; }

		/// <summary>A new settings object of the registered type.</summary>
		public DevExpress.XtraEditors.Repository.RepositoryItem CreateRepositoryItem() => (DevExpress.XtraEditors.Repository.RepositoryItem)Activator.CreateInstance(PropertiesType);
	}

	/// <summary>The registered editors by name; registering a name again replaces it.</summary>
	public class EditorClassInfoCollection : Collection<EditorClassInfo>
	{
		public EditorClassInfo this[string name] => this.FirstOrDefault(i => i.Name == name);

		protected override void InsertItem(int index, EditorClassInfo item)
		{
			var old = this[item.Name];
			if (old != null)
			{
				index = IndexOf(old);
				SetItem(index, item);
				return;
			}
			base.InsertItem(index, item);
		}
	}

	public class EditorRegistrationInfo
	{
		public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();

		public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
	}
}
