namespace ZennoDor.UI.Modules.ElementSelector
{
    /// <summary>
    /// The texts the alignment dialog reads by name (their table is not in the code): placeholders that hold their own key.
    /// </summary>
    internal static class Messages
    {
        public const string AG_ALIGNMENTTYPE_RIGHT = nameof(AG_ALIGNMENTTYPE_RIGHT);
        public const string AG_ALIGNMENTTYPE_LEFT = nameof(AG_ALIGNMENTTYPE_LEFT);
        public const string AG_ALIGNMENTTYPE_CENTER = nameof(AG_ALIGNMENTTYPE_CENTER);
        public const string AG_ELEMENTSELECTOR_PARAMETERS = nameof(AG_ELEMENTSELECTOR_PARAMETERS);
        public const string BB_ELEMENTSELECTOR_EDIT_ALIGNCOL_TITLE = nameof(BB_ELEMENTSELECTOR_EDIT_ALIGNCOL_TITLE);
        public const string BW_ELEMENTSELECTION_CALCCOLUMNLBL_ALIGNMENT = nameof(BW_ELEMENTSELECTION_CALCCOLUMNLBL_ALIGNMENT);
        public const string CMN_CANCEL = nameof(CMN_CANCEL);
        public const string CMN_OK = nameof(CMN_OK);
    }
}
