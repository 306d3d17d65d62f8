namespace GarraTix.Localization
{
    public partial class CommonFields
    {
        // the copy/paste popup menu's items (036 CopyPastePopupMenu)
        public string str_Insert = "";
        public string str_InsertDirectory = "";
        public string str_Delete = "";
        public string str_Copy = "";
        public string str_Cut = "";
        public string str_Paste = "";
    }
}
