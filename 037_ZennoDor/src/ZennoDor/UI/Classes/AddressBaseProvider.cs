/*
 * Returns the Aga2 address base collection kept in GlobalSettings, without loading anything
 * itself.
 */
using GarraTix;
using ZennoDor.Classes;
using AddressBaseAga2;

namespace ZennoDor.UI.Classes
{
    public class AddressBaseProvider : IAddressBaseProvider
    {
        public IAddressBaseCollection GetAddressBaseCollection()
        {
            return GlobalSettings.addressBaseAga2;
        }
    }
}
