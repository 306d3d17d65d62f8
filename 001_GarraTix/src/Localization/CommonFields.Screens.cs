namespace GarraTix.Localization
{
    public partial class CommonFields
    {
        // the setup screens' texts (036 ElementsForm, OptionsForm, AdministrativeForm: the group and "all" entries, the
        // pages without settings or without the right to see them, the common and individual settings captions)
        public string str_All = "";
        public string str_CommonOptions = "";
        public string str_Group = "";
        public string str_IndividualOptions = "";
        public string str_NoOptions = "";
        public string str_NotAllowed = "";
    }
}
