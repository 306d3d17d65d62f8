using GarraTix;

namespace DBLayer.Extenders
{
    /// <summary>
    /// Says how incoming items whose pelrimex already exist are handled.
    /// </summary>
    public enum MergeMode
    {
        Skip,   //ignore duplicated pelrimex 
        Replace //replace duplicated pelrimex by adding new ones
    }
}
