/*
 * Hands out the address base collection held in GlobalSettings, without loading anything.
 */
using AddressBaseAga2;
using GarraTix;
using ZennoDor.Classes;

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
