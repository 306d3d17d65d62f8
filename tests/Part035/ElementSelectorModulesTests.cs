using GarraTix;
using Xunit;
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;
using ZennoDor.Modules.ElementSelector;

namespace Tests.Part035
{
    public class ElementSelectorModulesTests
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
    }
}
