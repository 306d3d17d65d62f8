/*
 * Adds an initial-value mode to display settings, kept in one field and mirrored by two boolean
 * flags that serializers skip.
 */
using MsgPack.Serialization;
using Newtonsoft.Json;
using Polenter.Serialization;

namespace ZennoDor.Modules.DeviceDataHandler;

public sealed class DifferentialSettings : DisplaySettings
{
    private InitialValType _initVal;

    public InitialValType initVal { get => _initVal; set => _initVal = value; }

    [MessagePackIgnore]
    [ExcludeFromSerialization]
    [JsonIgnore]
    public bool firstValueType
    {
        get => initVal == InitialValType.FirstValue;
        // Assigning false is ignored, so a flag only selects its mode and never clears it.
        set { if (value) initVal = InitialValType.FirstValue; }
    }

    [MessagePackIgnore]
    [ExcludeFromSerialization]
    [JsonIgnore]
    public bool zeroType
    {
        get => initVal == InitialValType.Zero;
        set { if (value) initVal = InitialValType.Zero; }
    }

    public DifferentialSettings() { }

    public DifferentialSettings(TotalSettings value)
        : base(value)
    {
        // Other TotalSettings leave initVal at its default.
        if (value is DifferentialSettings ds)
            initVal = ds.initVal;
    }
}
