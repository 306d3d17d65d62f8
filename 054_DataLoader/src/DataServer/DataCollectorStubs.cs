/*
 * The authenticator stub returns OK for any ID and password, so every device passes
 * peerAuthenticate. The user validator stub returns a ServerUser holding only the given login for
 * any credentials or lookup, and an empty user list.
 */
using System.Collections.Generic;

namespace DataServer
{
    public class DataCollectorAuthenticatorStub : IDeviceValidator, BrariNo.IStartStop
    {
        ValidateResult IDeviceValidator.Validate(int id, string password) { return ValidateResult.OK; }
        void BrariNo.IStartStop.Start() { }
        void BrariNo.IStartStop.Stop() { }
    }

    public class UserValidatorStub : IUserValidator, BrariNo.IStartStop
    {
        ServerUser IUserValidator.Validate(string login, string pass) { return new ServerUser { Login = login }; }
        ServerUser IUserValidator.FindUser(string login) { return new ServerUser { Login = login }; }
        IEnumerable<ServerUser> IUserValidator.GetUsers() { return new ServerUser[] { }; }
        void BrariNo.IStartStop.Start() { }
        void BrariNo.IStartStop.Stop() { }
    }
}
