namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class CurrDayDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
    }
}
