namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class CurrHourDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
    }
}
