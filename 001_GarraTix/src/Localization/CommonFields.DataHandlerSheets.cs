namespace GarraTix.Localization
{
    public partial class CommonFields
    {
        // the device data handler's parameter sheet: the captions of its help page's member tables (interval, final and basic
        // members; the tabular one is str_Tabular) and the characters a prefix name may hold (an identifier's)
        public string str_Interval = "";
        public string str_Final = "";
        public string str_Basic = "";
        public string allowablePrefixSymbols = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789_";
    }
}
