using System;
using ZennoDor.Modules.PropertiesRegistry.Controls;
using BrariNo;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class PrevDayDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
    }
}
