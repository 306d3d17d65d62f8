using DevExpress.XtraTreeList.Columns;

namespace ZennoDor.UI.Modules.ElementSelector
{
	// The element selector's column editor: its presets and events (the 036 namespace's own; Full is the fixed
	// columns the editor's preset button sends).

	public delegate void OnChangeColumnDelegate();
	public delegate void OnChangePresetsDelegate(ColumnsPresets preset);
	public delegate void OnSaveDelegate();
	public delegate void OnHighlightDelegate(TreeListColumn column, bool resetAppearance);

	public enum ColumnsPresets
	{
		FixedColumns = 0,
		AllParametertsColumns = 1,
		Empty = 2,
		Full = FixedColumns
	}
}
