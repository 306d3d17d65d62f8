/*
 * Defines the module's settings objects. ModIndSettings holds per-module column visibility and
 * decimal places. GrpElmComSettings combines image and cursor-colouring options, and
 * createNewSettings splits them into BackForeImagesSettings and CursorColouringSettings. The split
 * objects reuse the combined object's image arrays and ColoringSettings instance rather than
 * copies, so a change made through one shows in the other. Each class exposes its Descriptions
 * strings through the host settings interface.
 */
using System.Drawing;
using GarraTix;
using Newtonsoft.Json;

namespace ZennoDor.Modules.ElementSelector
{
	/// <summary>
	/// Индивидуальные настройки модуля. Одни для группы с виртуальными деревьми виртуальных событий 
	/// </summary>
	public class ModIndSettings : IAutoGRAPHSettings
	{
		string[] IAutoGRAPHSettings.Descriptions
		{
			get
			{
				return new string[] { "Appearance|Geo-fence columns and items showing|root check boxes identifiers hide" };
			}
		}

		/// <summary>
		/// By default the root and identifier columns show, while check boxes, number, square and
		/// perimeter are hidden; square shows 0 decimal places and perimeter 1.
		/// </summary>
		public bool hideRoot { get; set; } = false;
		public bool hideCheckBoxes { get; set; } = true;
		public bool hideIdentificator { get; set; } = false;
		public bool hideNumber { get; set; } = true;
		public bool hideSquare { get; set; } = true;
		public bool hidePerimeter { get; set; } = true;
		public bool autoheightHeaders { get; set; } = false;
		public int squareDecPlacesNum { get; set; } = 0;
		public int perimeterDecPlacesNum { get; set; } = 1;
		public ModIndSettings()
		{
		}

		public ModIndSettings(bool root, bool checkBoxes, bool identifier, bool square, bool perimeter, bool autoheightHeaders) : this()
		{
			applyViewOptions(root, checkBoxes, identifier, square, perimeter, autoheightHeaders);
		}

		/// <summary>
		/// Turns show flags into hide flags, so applyViewOptions(true, false, true, false, false,
		/// true) leaves root and identifier visible and hides check boxes, square and perimeter.
		/// hideNumber and the decimal places are not touched.
		/// </summary>
		public void applyViewOptions(bool root, bool checkBoxes, bool identifier, bool square, bool perimeter, bool autoheightHeaders)
		{
			hideRoot = !root;
			hideCheckBoxes = !checkBoxes;
			hideIdentificator = !identifier;
			hideSquare = !square;
			hidePerimeter = !perimeter;
			this.autoheightHeaders = autoheightHeaders;
		}
	}
	/// <summary>
	/// Объединенные настройки модуля
	/// </summary>
	public sealed class GrpElmComSettings : IAutoGRAPHSettings
	{
		string[] IAutoGRAPHSettings.Descriptions
		{
			get
			{
				return new string[]{"Appearance|Background and foreground images",
									"Appearance|Cursor colouring"
									};
			}
		}
		public ColoringSettings cursorColoring { get; set; } //Настройки позиции курсора
		public ElementImageProps[] backgroundImages { get; set; } //Картинка фона
		public ElementImageProps[] foregroundImages { get; set; } //Картинка переднего плана
		public GrpElmComSettings()
		{
			// Cursor colour comes from a parameter by default, with red stored as its ARGB
			// integer.
			cursorColoring = new ColoringSettings { definedBy = ColorDefinedBy.Parameter, defaultColor = Color.Red.ToArgb() };
		}
		public IAutoGRAPHSettings[] createNewSettings()
		{
			return new IAutoGRAPHSettings[]{new BackForeImagesSettings(){backgroundImages = backgroundImages, foregroundImages = foregroundImages}
			,new CursorColouringSettings(){cursorColoring = cursorColoring}};
		}
	}
	/// <summary>
	/// Объект с настройками фоновых и задних изображений, которые использует модуль 
	/// </summary>
	public sealed class BackForeImagesSettings : IAutoGRAPHSettings
	{
		string[] IAutoGRAPHSettings.Descriptions
		{
			get
			{
				return new string[]{"Appearance|Background and foreground images"
									};
			}
		}
		public ElementImageProps[] backgroundImages { get; set; } //Картинка фона
		public ElementImageProps[] foregroundImages { get; set; } //Картинка переднего плана
	}
	/// <summary>
	/// Объект с настройками для покраски курсоров отображения положения объекта на маршруте и других параметров
	/// </summary>
	public sealed class CursorColouringSettings : IAutoGRAPHSettings
	{
		string[] IAutoGRAPHSettings.Descriptions
		{
			get => new string[]{"Appearance|Cursor blinking and colouring|colors coloring colours"};
		}
		public ConditionProps blinking { get; set; } //Настройки мерцания курсора
		public ColoringSettings cursorColoring { get; set; } //Настройки позиции курсора
		/// <summary>
		/// Blinking starts from default ConditionProps, and colouring gets the same
		/// parameter-driven red default as the combined settings.
		/// </summary>
		public CursorColouringSettings()
		{
			blinking = new ConditionProps();
			cursorColoring = new ColoringSettings { definedBy = ColorDefinedBy.Parameter, defaultColor = Color.Red.ToArgb() };
		}
	}

}
