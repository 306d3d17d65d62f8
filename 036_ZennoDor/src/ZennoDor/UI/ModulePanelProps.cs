using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;

namespace ZennoDor.UI
{
	/// <summary>
	/// Свойства панели модулей
	/// </summary>
	internal sealed class ModulePanelProps
	{
		/// <summary>
		/// Получить или установить панель модулей
		/// </summary>
		public string panel { get; set; }

		/// <summary>
		/// Получить или установить заголовок модуля
		/// </summary>
		public string caption { get; set; }

		/// <summary>
		/// Получить или установить ссылку на многозаголовок
		/// </summary>
		public MultiCaption multiCaption;

		/// <summary>
		/// Получить или установить горячую клавишу к панели модулей
		/// </summary>
		public Keys showHideShortcut { get; set; }

		/// <summary>
		/// Получить или установить отображать ли модуль на экране (или в окне)
		/// </summary>
		public bool showInFullScreen { get; set; }

		/// <summary>
		/// Получить или установить горячую клавишу к панели модулей в полноэкранный режим
		/// </summary>
		[Obsolete]
		public Keys fullScreenShortcut { get; set; }

		/// <summary>
		/// Инициализация панели модулей
		/// </summary>
		/// <param name="panel"></param>
		/// <param name="multiCaption"></param>
		/// <param name="showHideShortcut"></param>
		/// <param name="showInFullScreen"></param>
		public ModulePanelProps(string panel, MultiCaption multiCaption, Keys showHideShortcut, bool showInFullScreen)
		{
			this.multiCaption = multiCaption;
			this.panel = panel;
			// The caption is copied once from multiCaption; later changes to multiCaption.Caption
			// do not update it, and a null multiCaption throws here.
			caption = multiCaption.Caption;
			this.showHideShortcut = showHideShortcut;
			this.showInFullScreen = showInFullScreen;
		}
	}
}
