namespace ZennoDor.UI.Modules.ElementSelector
{
	partial class ElementSelectorModIndOptSheet
	{
		// Once the sheet is translated, its two lists take their items: the files to select and the order to sort them in.
		private void ElementSelectorModIndOptSheet_Load(object sender, System.EventArgs e)
		{
			lookUpEditSelectFiles.Properties.DataSource = hideFilesComboBoxItems;
			lookUpEditSelectFiles.Properties.DropDownRows = hideFilesComboBoxItems.Length;
			lookUpEditSortFiles.Properties.DataSource = sortFilesComboBoxItems;
			lookUpEditSortFiles.Properties.DropDownRows = sortFilesComboBoxItems.Length;
			checkEditFilter_CheckedChanged(this, System.EventArgs.Empty);
		}
	}
}
