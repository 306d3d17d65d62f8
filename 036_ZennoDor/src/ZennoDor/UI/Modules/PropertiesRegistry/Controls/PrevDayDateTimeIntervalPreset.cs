using BrariNo;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class PrevDayDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
    }
}
