using System;
using System.ComponentModel;
using System.Drawing;
using GarraTix;

namespace ZennoDor.Modules.DataViewer
{
	public partial class DataViewerModComOptSheet : ModuleControl, IWebLookups
	{
		/// <summary>
		/// Статический экземпляр класса ColorItem. Отображается в свойствах сетки
		/// </summary>
		[TranslatableAttribute]
		public ColorItem[] colorItems = new ColorItem[]
			{
				new ColorItem(AGShellStrRes.ГруппаЦвет,AGShellStrRes.НевыбранныйОбъектЦвет),
				new ColorItem(AGShellStrRes.ГруппаЦвет,AGShellStrRes.ВыбранныйОбъектЦвет),
				new ColorItem(AGShellStrRes.ПлеерЦвет,AGShellStrRes.ТекущаяЦельЦвет),
				new ColorItem(AGShellStrRes.ПланированиеЦвет,AGShellStrRes.МаршрутПоЗаданиямЦвет),
				new ColorItem(AGShellStrRes.ПланированиеЦвет,AGShellStrRes.МаршрутПланируемыйЦвет),
				new ColorItem(AGShellStrRes.ПолигонЦвет,AGShellStrRes.ПересеченияЗацвет),
				new ColorItem(AGShellStrRes.ПолигонЦвет,AGShellStrRes.ПересеченияНеЗацветов)
			};

		/// <summary>
		/// Конструктор без параметров
		/// </summary>
		public DataViewerModComOptSheet()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Загрузка данных в таблицу при открытии страницы
		/// </summary>
		/// <param name="sender">Компонент-отправитель</param>
		/// <param name="e">Параметры события</param>
		private void DataViewerModComOptSheet_Load(object sender, EventArgs e)
		{
			// The grid binds straight to the colorItems array, so a colour edited in the grid
			// lands in ColorItem.Color. The colour editor stores it as an integer, which is why
			// Color is an int.
			GridControlColor.DataSource = colorItems;
		}

		/// <summary>
		/// Загрузка параметров из настроек
		/// </summary>
		/// <param name="sender">Компонент-отправитель</param>
		/// <param name="e">Параметры события</param>
		private void DataViewerModComOptSheet_OnSettingsLoad(object sender, ControlSettingsEventArgs e)
		{
			var settings = e.Settings as ModComSettings;
			if (settings == null) return;
			int i = 0;
			// Colours are matched to settings.Colors by position, so the order of colorItems fixes
			// which slot each row reads. If settings.Colors has fewer entries than colorItems,
			// this throws an index error. If the settings are not ModComSettings, the rows keep
			// their current colours.
			foreach (var colorItem in colorItems) colorItem.Color = settings.Colors[i++];
		}

		/// <summary>
		/// Сохранение параметров в настройки
		/// </summary>
		/// <param name="sender">Компонент-отправитель</param>
		/// <param name="e">Параметры события</param>
		private void DataViewerModComOptSheet_OnSettingsSave(object sender, ControlSettingsEventArgs e)
		{
			var settings = e.Settings as ModComSettings;
			if (settings == null) return;
			int i = 0;
			// This writes back in the same positional order as the load handler, so reordering
			// colorItems moves colours between slots. Settings of another type are left untouched.
			foreach (var colorItem in colorItems) settings.Colors[i++] = colorItem.Color;
		}
	}

	/// <summary>
	/// Вспомогательный класс для отображения данных о цвете в свойствах
	/// </summary>
	public sealed class ColorItem
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="Group">Группа цвета</param>
		/// <param name="Description">Описание цвета</param>
		public ColorItem(string Group, string Description)
		{
			this.Group = Group;
			this.Description = Description;
		}
		
		/// <summary>
		/// Свойство, задающее цвет
		/// </summary>
		private int color;
		
		/// <summary>
		/// Группа цвета
		/// </summary>
		private string group;

		/// <summary>
		/// Описание цвета
		/// </summary>
		private string description;

		/// <summary>
		/// Группа цвета
		/// </summary>
		[TranslatableAttribute]
		public string Group { get => group; set => group = value; }

		/// <summary>
		/// Описание цвета
		/// </summary>
		[TranslatableAttribute]
		public string Description { get => description; set => description = value; }
		
		/// <summary>
		/// Цвет
		/// </summary>
		public int Color { get => color; set => color = value; }
	}

}
