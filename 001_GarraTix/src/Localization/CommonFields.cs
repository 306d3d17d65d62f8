namespace GarraTix.Localization
{
    /// <summary>
    /// Common localized words (units of time and distance); the language files fill the fields
    /// by name, and they are empty until then.
    /// </summary>
    public class CommonFields
    {
        public string str_Days = "";
        public string str_HoursShort = "";
        public string str_MinutesShort = "";
        public string str_SecondsShort = "";
        public string str_Weeks = "";
        public string str_Months = "";
        public string str_Years = "";
        public string str_Kilometers = "";
        public string str_Meters = "";
    }
}
