namespace GarraTix.Localization
{
    public partial class CommonFields
    {
        // the caption of the tabular parameters' table in the data viewer's parameters help page (036 DataViewerPanel)
        public string str_Tabular = "";
    }
}
