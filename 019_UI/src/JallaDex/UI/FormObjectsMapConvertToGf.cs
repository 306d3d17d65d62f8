/*
 * A dialog that lets the user check entries from one of three lists (items, categories or grid
 * entries), pick a level and set a size, then leaves the choices in its fields for the caller.
 * Shell must be assigned before the form loads, because Load fills all three lists from it. Load
 * also seeds the size spinner and level combo from SpinValue and LevelIndex. Import writes them
 * back, and the size controls are enabled only while the grid tab is active.
 */
using GarraTix; using DevExpress.XtraEditors; using DevExpress.XtraTab; using System;

namespace JallaDex.UI;
public partial class FormObjectsMapConvertToGf : XtraForm
{
    internal IZennoDor Shell;
    internal int[] SelectedIndices;
    internal ParamNewMode Mode;
    [Translatable]
    public string[] arrayConvertLevelMap = new string[] { StringTable.Lookup(19910), StringTable.Lookup(19891), StringTable.Lookup(19899), StringTable.Lookup(19875), StringTable.Lookup(19883), StringTable.Lookup(19859), StringTable.Lookup(19867), StringTable.Lookup(19843), StringTable.Lookup(19851), StringTable.Lookup(19827), StringTable.Lookup(19835) };
    internal int SpinValue = 30;
    /// <summary>
    /// Stored one below the combo position: -1 selects position 0, and 2 selects position 3.
    /// </summary>
    internal int LevelIndex = -1;
    public FormObjectsMapConvertToGf() { InitializeComponent(); }
    private void FormObjectsMapConvertToGf_Load(object sender, EventArgs e) { spinSize.Value = this.SpinValue; bool selectGrigria = tabControl.SelectedTabPage == tabPageGrid; this.spinSize.Enabled = selectGrigria; this.labelSize.Enabled = selectGrigria; var cbiAddress = CheckedItemHelper.GetItems(this.Shell); checkedListItems.Items.AddRange(cbiAddress); var cbi = CheckedItemHelper.GetCategories(this.Shell); checkedListCategories.Items.AddRange(cbi); var cbiGrigria = CheckedItemHelper.GetGridItems(this.Shell); checkedListGrid.Items.AddRange(cbiGrigria); foreach (string item in this.arrayConvertLevelMap) this.comboLevel.Properties.Items.Add(item); this.comboLevel.SelectedIndex = LevelIndex + 1; }
    /// <summary>
    /// Only the active tab's checked list is read. If no known tab matches, SelectedIndices and
    /// Mode keep their earlier values.
    /// </summary>
    private void buttonImport_Click(object sender, EventArgs e) { if (tabControl.SelectedTabPage == tabPageItems) { this.SelectedIndices = CheckedItemHelper.GetSelectedTypePelrimex(checkedListItems.Items); Mode = ParamNewMode.Prg; } else if (tabControl.SelectedTabPage == tabPageCategories) { this.SelectedIndices = CheckedItemHelper.GetSelectedTypePelrimex(checkedListCategories.Items); Mode = ParamNewMode.Cat; } else if (tabControl.SelectedTabPage == tabPageGrid) { this.SelectedIndices = CheckedItemHelper.GetSelectedTypePelrimex(checkedListGrid.Items); Mode = ParamNewMode.Grigria; } this.LevelIndex = this.comboLevel.SelectedIndex - 1; this.SpinValue = Convert.ToInt32(this.spinSize.Value); base.Close(); }
    /// <summary>
    /// Closes without writing any fields back, so the caller still sees the values it passed in.
    /// </summary>
    private void buttonCancel_Click(object sender, EventArgs e) { base.Close(); }
    private void tabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e) { bool bs = e.Page == tabPageGrid; this.spinSize.Enabled = bs; this.labelSize.Enabled = bs; }
}
