namespace GarraTix.Localization
{
    public partial class CommonFields
    {
        // the source list's captions of a data base and a report (036 OtherExtenders.getSourceItems), the property
        // table's tooltip and the date and time formats of the registry editors (036 Registry*PersistentRepository)
        public string str_OnlineData = "";
        public string str_ReportData = "";
        public string StrPropertyTableToolTip = "";
        public string long_date_format = "";
        public string time_format = "";
    }
}
