namespace GarraTix.Localization
{
    public partial class CommonFields
    {
        // the web service's calculation settings: the tank consumption units (litres of a sensor, none, per hour, per 100 km)
        // and the engines' fuel consumption methods (as the engines wizard lists them)
        public string str_Litres = "";
        public string str_None = "";
        public string str_LitresPerHour = "";
        public string str_LitresPer100km = "";
        public string str_ByConsumption = "";
        public string str_ByDistanceAndMotohours = "";
        public string str_ByMotohours = "";
        public string str_ByMovingTime = "";
        public string str_ByTanks = "";
    }
}
