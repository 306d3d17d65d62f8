namespace GarraTix.Localization
{
    public partial class CommonFields
    {
        // the device data handler's designer wizards: a parameter's field name and group in its tooltip, a sensor's states
        public string str_FieldName = "";
        public string str_UserParam = "";
        public string str_On = "";
        public string str_Off = "";
    }
}
