/*
 * Cloneable credentials that report their authentication type and names. They hand out a token
 * obtained through a data loader and an encryption key. Equality can be checked while ignoring an
 * unsaved password.
 */
using System;
using System.ComponentModel;

using ServerProtocol.Universal;

namespace ServerProtocol.Structure
{
    public interface IUserCredentials : ICloneable
    {
        AuthenticationType AuthenticationType { get; }

        string DisplayName { get; }
        string Username { get; }


        string GetToken(IDataLoader dataLoader);
        string GetEncryptionKey();


        bool EqualsWithoutUnsavedPassword(object obj);

        string GetUsernameText();
    }
}
