using System.Linq;
using DotNetDBF;
using GarraTix;
using ZennoDor.Extenders;
using Xunit;

namespace Tests.Part035
{
    // A trip list is exported to .dbf with one field per property of AGListFields: the name cut to
    // the 10 characters a .dbf field name holds, text as characters, whole numbers as numbers.
    public class DbfFieldTests
    {
        [Fact]
        public void TripListFields_FollowThePropertyTypes()
        {
            var fields = typeof(AGListFields).GetProperties().ToDictionary(p => p.Name, p => p.GetDbfField());

            Assert.Equal(NativeDbType.Char, fields["GROUP_NAME"].DataType);
            Assert.Equal("GROUP_NAME", fields["GROUP_NAME"].Name);
            Assert.Equal(NativeDbType.Numeric, fields["SERNUM"].DataType);
            Assert.Equal("S_REAL_TIM", fields["S_REAL_TIME"].Name);
        }
    }
}
