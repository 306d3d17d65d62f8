using GarraTix;

using System.Windows.Forms;

namespace ZennoDor
{
	/// <summary>Класс свойств панели модуля.</summary>
	internal sealed class ModulePanelProps
	{
		/// <summary>
		/// multiCaption must not be null, since GetText is called on it during construction.
		/// </summary>
		public ModulePanelProps( string panel, string image, MultiCaption multiCaption, Keys showHideShortcut, bool showInFullScreen )
		{
			this.panel											=   panel;
			this.image											=   image;
			this.multiCaption									= multiCaption;
			// The caption text is taken once from multiCaption here, so later changes to
			// multiCaption do not reach caption unless it is set again.
			caption												= multiCaption.Caption;
			this.showHideShortcut								=   showHideShortcut;
			this.showInFullScreen								=   showInFullScreen;
		}

		/// <summary>Имя панели.</summary>
		public string					panel					{ get; set; }

		/// <summary>Имя основного файла изображения.</summary>
		public string					image					{ get; set; }

		/// <summary>Multi-caption заголовок панели.</summary>
		public MultiCaption				multiCaption;

		/// <summary>Заголовок панели.</summary>
		public string					caption					{ get; set; }

		/// <summary>Короткая клавиатура для открытия/сокрытия панели.</summary>
		public Keys						showHideShortcut		{ get; set; }

		/// <summary>Показать в полноэкранном режиме.</summary>
		public bool						showInFullScreen		{ get; set; }

		/// <summary>Короткая клавиатура полноэкранного режима.</summary>
		[System.Obsolete]
		public Keys						fullScreenShortcut		{ get; set; }
	}
}
