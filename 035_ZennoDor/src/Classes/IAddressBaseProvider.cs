using AddressBaseAga2;

namespace ZennoDor.Classes
{
    /// <summary>
    /// Hands out the address bases the program has loaded (the desktop program's are those of GlobalSettings, the
    /// server's those it loads from its address base folder).
    /// </summary>
    public interface IAddressBaseProvider
    {
        IAddressBaseCollection GetAddressBaseCollection();
    }
}
