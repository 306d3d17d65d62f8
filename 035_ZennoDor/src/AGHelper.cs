using DevExpress.XtraEditors.Repository;
using GarraTix;

// Fills the drop-down list of a settings sheet with its lookup items: each item's Key is the value kept,
// its Value the text shown (as the sheets set ValueMember and DisplayMember).
internal static class AGHelper
{
    public static void FillComboBox(RepositoryItemLookUpEdit properties, LookUpEditItem[] items)
    {
        properties.DataSource = items;
    }
}

// Sizes the drop-down of a lookup to its item count, so every item shows without scrolling.
internal static class AGComboBox
{
    public static void SetDropDownWidth(RepositoryItemLookUpEdit properties, int itemCount)
    {
        properties.DropDownRows = itemCount;
    }
}
