using System.Globalization;
using Xunit;
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;

namespace Tests.Part035
{
    public class DeviceCommandParametersTests
    {
        // A latitude goes into a command as degrees and minutes with its hemisphere's sign after them: + north, - south.
        [Fact]
        public void Latitude_TakesPlusInTheNorthAndMinusInTheSouth()
        {
            var latitude = new LatitudeCoordinatesParameter("lat", "Latitude");
            var sep = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

            Assert.Equal("5530,00000+", latitude.GetStringValue("55" + sep + "5"));
            Assert.Equal("3315,00000-", latitude.GetStringValue("-33" + sep + "25"));
        }
    }
}
