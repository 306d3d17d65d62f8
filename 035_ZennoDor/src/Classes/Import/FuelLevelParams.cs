namespace ZennoDor.Classes.Import
{
    /// <summary>
    /// The fuel level section of an imported device's fuel settings; its values are read by nothing, so it keeps none
    /// (the JSON reader skips them).
    /// </summary>
    public class FuelLevelParams
    {
    }
}
