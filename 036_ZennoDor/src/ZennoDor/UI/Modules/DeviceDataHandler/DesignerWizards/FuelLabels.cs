namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// The fuel wizards' captions: a tank's consumption units (none, litres per hour, litres per 100 km, litres of an
    /// expression) and the ways an engine's consumption is computed.
    /// </summary>
    internal static class FuelLabels
    {
        public static string str_None = "<нет>";
        public static string str_LitresPerHour = "л/ч";
        public static string str_LitresPer100km = "л/100 км";
        public static string str_Litres = "л";
        public static string str_ByConsumption = "По расходу";
        public static string str_ByDistanceAndMotohours = "По пробегу и моточасам";
        public static string str_ByMotohours = "По моточасам";
        public static string str_ByMovingTime = "По времени движения";
        public static string str_ByTanks = "По бакам";
    }
}
