/*
 * Carries the IDataLoader obtained on authentication, so event subscribers can load data through
 * it.
 */
using System;
using ServerProtocol.Universal;

namespace ZennoDor.UI.Controls;

public class AuthenticatedEventArgs : EventArgs
{
    private readonly IDataLoader _dataLoader;

    public IDataLoader DataLoader => _dataLoader;

    public AuthenticatedEventArgs(IDataLoader dataLoader)
    {
        _dataLoader = dataLoader;
    }
}
