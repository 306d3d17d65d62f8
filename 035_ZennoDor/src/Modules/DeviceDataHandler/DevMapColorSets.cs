namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>The colour sets of a trip's route or area by a parameter that depends on the coordinates.</summary>
    internal sealed class DevMapColorSets
    {
    }

    /// <summary>The colour sets of a trip's route or area by a parameter that does not depend on the coordinates.</summary>
    internal sealed class ColorSetsQuadro
    {
    }
}
