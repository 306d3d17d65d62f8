namespace GarraTix
{
    /// <summary>
    /// Gives the address bases the program has loaded (036's from its settings, 004's from the address-base folder).
    /// </summary>
    public interface IAddressBaseProvider
    {
        AddressBaseAga2.IAddressBaseCollection GetAddressBaseCollection();
    }
}
