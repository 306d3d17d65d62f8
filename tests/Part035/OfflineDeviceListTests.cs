using System.Collections.Generic;
using ZennoDor.Classes;
using Xunit;

namespace Tests.Part035
{
    // Working offline: the program keeps the devices a user may see, encrypted with the user's
    // password, and reads them back when the user logs in without the server.
    public class OfflineDeviceListTests
    {
        private static byte[] Saved() =>
            new DeviceListEncryptor().OfflineEncrypt(
                new DeviceListEncryptor.OfflineData("Operator", "s3cret", new HashSet<int> { 5, 17, 42 })
                {
                    roleName = "Dispatcher",
                    showSecurity = true
                });

        [Fact]
        public void SavedList_IsReadBackForTheSameUser_WhateverTheCaseOfTheLogin()
        {
            var read = new DeviceListEncryptor().OfflineDecrypt("operator", "s3cret", Saved());

            Assert.NotNull(read);
            Assert.Equal(new HashSet<int> { 5, 17, 42 }, read.deviceList);
            Assert.Equal("Dispatcher", read.roleName);
            Assert.True(read.showSecurity);
        }

        [Theory]
        [InlineData("someone", "s3cret")]
        [InlineData("operator", "wrong")]
        public void SavedList_IsNotGivenToAnotherUserOrPassword(string login, string password)
        {
            Assert.Null(new DeviceListEncryptor().OfflineDecrypt(login, password, Saved()));
        }
    }
}
