using System;
using ZennoDor.Modules.PropertiesRegistry.Controls;
namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class CurrDayDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
    }
}
