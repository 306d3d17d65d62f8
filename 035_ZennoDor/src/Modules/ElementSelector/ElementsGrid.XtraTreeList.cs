using DevExpress.XtraTreeList.Columns;

namespace ZennoDor.Modules.ElementSelector
{
    /// <summary>
    /// This namespace has its own copies of these delegates and of ColumnsPresets, apart from the
    /// TripsSelector ones.
    /// </summary>
    public delegate void OnChangeColumnDelegate();
    public delegate void OnChangePresetsDelegate(ColumnsPresets preset);
    
    public delegate void OnSaveDelegate();

    public delegate void OnHighlightDelegate(TreeListColumn column, bool resetAppearance);

    public enum ColumnsPresets
    {
        FixedColumns = 0,
        AllParametertsColumns = 1,
        Empty = 2,
        // the default (fixed) columns: the element selector's panel reads the column editor's "Default" preset under this name
        Full = FixedColumns
    }
}
