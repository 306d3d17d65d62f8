using GarraTix;

namespace ZennoDor.Classes
{
    /// <summary>
    /// Loads the address base that the data handler's settings name (036's loader; 004's stand-in loads none); the
    /// data handler calls it when its settings change.
    /// </summary>
    public interface IAddressBaseLoader
    {
        void Load(IZennoDor shellProvider, PrevSettingsDelegates previousSettings);
    }
}
