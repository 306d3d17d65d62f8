namespace GarraTix.Localization
{
    public partial class CommonFields
    {
        // the main window's texts (036 MainForm's scheme menu hints and delete question, CustomMainForm's OLE client count)
        public string str_File = "";
        public string str_FileCreated = "";
        public string str_FileModified = "";
        public string str_FileIsntCreated = "";
        public string str_DeleteSchemeQuestion = "";
        public string str_OLEClientCount = "";
    }
}
