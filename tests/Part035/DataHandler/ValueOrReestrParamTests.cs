using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using Xunit;

namespace Tests.Part035.DataHandler
{
    // A designer setting's operand is typed in as text: a number (0x… as hex) becomes a constant of the
    // expression, anything else names a register parameter, read through a typed cast.
    public class ValueOrReestrParamTests
    {
        [Fact]
        public void NumberText_GivesConstant_HexKeptAsHex()
        {
            var hex = new ValueOrReestrParam();
            hex.ParseStringValue("0x1F");
            Assert.Equal("0x1F", hex.GetExpression(ReturnType.NumberI32));
            Assert.Equal(31, hex.GetValue<int>());

            var number = new ValueOrReestrParam();
            number.ParseStringValue("12.5");
            Assert.Equal("12.5", number.GetExpression(ReturnType.NumberDouble));
        }

        [Fact]
        public void Name_GivesRegisterRead()
        {
            var p = new ValueOrReestrParam();
            p.ParseStringValue("R012");
            Assert.True(p.IsReestrUsed);
            Assert.Equal("(Num::int)R012$", p.GetExpression(ReturnType.NumberI64));
            Assert.Equal("(Num::Bool)R012$", p.GetExpression(ReturnType.NumberBool));
        }
    }
}
