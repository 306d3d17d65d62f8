using Newtonsoft.Json;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using Xunit;

namespace Tests.Part069
{
    public class ServerProtocolTests
    {
        [Fact]
        public void UserRight_RoundTripsThroughTheWireFormat()
        {
            string json = JsonConvert.SerializeObject(new UserRight(RightType.UploadFiles, RightState.Allowed));
            Assert.Contains("\"right_id\":1", json);
            Assert.Contains("\"right_state\":1", json);

            var read = JsonConvert.DeserializeObject<UserRight>(json);
            Assert.Equal(RightType.UploadFiles, read.RightType);
            Assert.Equal(RightState.Allowed, read.RightState);
        }

        [Fact]
        public void UserRight_ReadFromTheServer_KeepsTheGroupItIsInheritedFrom()
        {
            var read = JsonConvert.DeserializeObject<UserRight>(
                "{\"right_id\":3,\"right_state\":0,\"inherited_name\":\"drivers\",\"inherited_type\":32}");

            var inherited = Assert.IsType<InheritedUserRight>(read);
            Assert.Equal(RightState.Forbidden, inherited.RightState);
            Assert.Equal("drivers", inherited.Parent.Name);
            Assert.Equal(ObjectType.Group, inherited.Parent.Type);
        }

        [Theory]
        [InlineData("server.example:4001", "server.example", 4001)]
        [InlineData("server.example", "server.example", 2225)]
        [InlineData("server.example:4001/data", "server.example", 4001)]
        public void NetServerAddress_TakesHostAndPort_OrTheDefaultPort(string text, string host, int port)
        {
            var address = new NetServerAddress(text, 2225);
            Assert.Equal(host, address.IpUrl);
            Assert.Equal(port, address.Port);
        }

        [Fact]
        public void Credentials_GivenAsDomainBackslashUser_SignInWithWindowsAuthentication()
        {
            var credentials = UserCredentialsBase.CreateUserCredentials(false, @"CORP\ivan", "secret", false);

            Assert.Equal(AuthenticationType.Windows, credentials.AuthenticationType);
        }
    }
}
