using System;
using System.Windows.Forms;
using GarraTix;

namespace ZennoDor.Modules.MainImageSelector
{
    /// <summary>
    /// внешний вид для настройки глобальных встроенных значков
    /// </summary>
    public partial class MainImageSelectorModComOptSizesSheet : ModuleControl
    {
		#region создача
		/// <summary>
		/// Создаёт внешний вид для настройки глобальных встроенных значков
		/// </summary>
		public MainImageSelectorModComOptSizesSheet()
        {
			InitializeComponent();
        }
		private void LoadEvent(object sender, System.EventArgs e)
		{
			// The lists are filled on Load rather than in the constructor, so the designer's
			// EditValue bindings resolve against these items; ValueMember is "Object", so the
			// bound value is the Size, not the caption.
			listSmall.Properties.DataSource = smallImagesSizeComboBoxItems;
			// One drop-down row per item, so the whole list shows without scrolling.
			listSmall.Properties.DropDownRows = smallImagesSizeComboBoxItems.Length;
			listMedium.Properties.DataSource = mediumImagesSizeComboBoxItems;
			listMedium.Properties.DropDownRows = mediumImagesSizeComboBoxItems.Length;
			listLarge.Properties.DataSource = largeImagesSizeComboBoxItems;
			listLarge.Properties.DropDownRows = largeImagesSizeComboBoxItems.Length;
		}
		#endregion
	}
}
