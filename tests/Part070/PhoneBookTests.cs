using System.Linq;
using TaskInfo;
using Xunit;

namespace Tests.Part070
{
    public class PhoneBookTests
    {
        [Fact]
        public void PhoneBook_SentToTheDevice_IsReadBackFromItsFields()
        {
            var items = new[] { new ItemPhoneBook("Office", "+70000000001", true), new ItemPhoneBook("Car", "+70000000002", false) };
            string command = ConfigDeviceParam.GetPhoneBookGonfig("pwd", true, false, items);
            Assert.StartsWith(ConfigDeviceParam.constAGNSETPHONEBOOK + ",pwd,", command);

            var read = new SetPhoneBook(string.Join(",", command.Split(',').Take(3)));
            Assert.True(read.IsReady);
            Assert.True(read.IsOutputCall);
            Assert.False(read.IsRandomNumber);
            Assert.Equal(items.Select(p => p.Number), read.arrayItemPhoneBook.Select(p => p.Number));
            Assert.True(read.arrayItemPhoneBook[0].AutoOnCall);
        }
    }
}
