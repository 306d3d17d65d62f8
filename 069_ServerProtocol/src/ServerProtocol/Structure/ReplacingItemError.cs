using System;

namespace ServerProtocol.Structure
{
    /// <summary>
    /// Bit flags, so both conflicts together give 3.
    /// </summary>
    [Flags]
    public enum ReplacingItemError
    {
        None = 0,
        NameAlreadyTaken = 1,
        AddressAlreadyTaken = 2,
        // the names 012's server and user dialogs and device provider use
        SameNames = NameAlreadyTaken,
        NoError = None,
        // the names 012's servers' explorer lists use (ServerList, ServerUsersCollection)
        Name = NameAlreadyTaken,
        Address = AddressAlreadyTaken,
        NameDuplicate = NameAlreadyTaken,
        // 012's server dialog: the name, and the address or folder, another server has
        NameAlreadyExists = NameAlreadyTaken,
        Alternative = AddressAlreadyTaken,
    }
}
