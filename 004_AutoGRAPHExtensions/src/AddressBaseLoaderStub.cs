/*
 * Satisfies the address-base loader contract with an empty Load, so calling it loads nothing.
 */
using GarraTix;
using ZennoDor.Classes;

namespace AutoGRAPH.Extensions
{
    internal class AddressBaseLoaderStub : IAddressBaseLoader
    {
        public void Load(IZennoDor shellProvider, PrevSettingsDelegates previousSettings)
        {
        }
    }
}
