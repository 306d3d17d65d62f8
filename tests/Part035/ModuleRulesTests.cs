using GarraTix;
using Xunit;
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.Modules.PropertiesRegistry.Controls;
using ZennoDor.Modules.TripsSelector;

namespace Tests.Part035
{
    public class ModuleRulesTests
    {
        // The element selector sorts its tree by name, then number, reading digit runs as numbers.
        [Fact]
        public void ElementsSortByNameWithNumbersReadAsNumbers()
        {
            var byName = ElementTreeListNode.CompareNodes[0];
            var car9 = new ElementTreeListNode { Name = "Car 9", Number = "2" };
            var car10 = new ElementTreeListNode { Name = "Car 10", Number = "1" };
            var car9b = new ElementTreeListNode { Name = "car 9", Number = "10" };

            Assert.True(byName(car9, car10) < 0);
            Assert.True(byName(car10, car9) > 0);
            Assert.True(byName(car9, car9b) < 0);
        }

        // A command holds its parameters untyped: the value is written in the parameter's own format.
        [Fact]
        public void CommandParameterWritesItsValueInItsOwnFormat()
        {
            ParameterBase parameter = new DoubleParameter("Speed", "limit");

            Assert.Equal("12,5", parameter.GetStringValue(12.5));
        }

        // The command sender keeps its command menu in a device's common settings (as the host asks them), and nowhere else.
        [Fact]
        public void CommandSenderSettingsBelongToDeviceCommonSettings()
        {
            var sender = new ZennoDor.Modules.DeviceCommandSender.DeviceCommandSender();

            Assert.IsType<ZennoDor.Modules.DeviceCommandSender.Settings.DeviceCommandsSettings>(
                Assert.Single(sender.GetSettingsObject(null, SettingsType.CommonSettings, ElementType.Device)));
            Assert.Null(sender.GetSettingsObject(null, SettingsType.Common, ElementType.Module));
        }

        // The properties registry's "last hour" preset: the hour up to now, told in the clock time of the zone asked.
        [Fact]
        public void LastHourPresetEndsNowInTheZone()
        {
            var zone = System.TimeZoneInfo.CreateCustomTimeZone("UTC+5", System.TimeSpan.FromHours(5), "UTC+5", "UTC+5");

            Assert.True(new LastHourDateTimeIntervalPreset().SetDateTimeInterval(zone, out var start, out var end));
            Assert.InRange((end - System.DateTime.UtcNow.AddHours(5)).TotalSeconds, -5, 5);
            Assert.Equal(System.TimeSpan.FromHours(1), end - start);
        }
    }
}
