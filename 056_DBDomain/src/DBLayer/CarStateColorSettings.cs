namespace DBLayer
{
    /// <summary>
    /// Colours of car states, stored as JSON; Default is used when neither org nor group sets them.
    /// </summary>
    public class CarStateColorSettings
    {
        public static CarStateColorSettings Default => new CarStateColorSettings();
    }
}
