namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Explicit int values. Keep them fixed wherever they are stored or compared as numbers.
    /// </summary>
    public enum RefuelObjectType : int
    {
        Refueller = 0,
        Vehicle = 1,
        // as 036's tank wizard lists them, in the same order
        Fuel = Refueller,
        DryBulk = Vehicle
    }
}
