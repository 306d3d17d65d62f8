/*
 * Describes one counter bound to a named parameter, with an optional correction date and value. A
 * fresh instance gets its own Guid and an empty parameter name, so CounterEnable stays false until
 * both Enable and ParameterName are set.
 */
using System;

namespace ZennoDor.Modules.TechControl;
public sealed class CounterSettings
{
    public bool CounterEnable => Enable && !string.IsNullOrEmpty(ParameterName);

    public bool Enable { get; set; }

    public Guid ID { get; set; }

    public string ParameterName { get; set; }

    public DateTime? CorrectionDate { get; set; }

    public double CorrectionValue { get; set; }

    /// <summary>
    /// Maps a missing correction date to DateTime.MinValue and is left out of both JSON and
    /// MessagePack output.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    [MsgPack.Serialization.MessagePackIgnore]
    public DateTime GetCorrectionDate => CorrectionDate ?? DateTime.MinValue;

    public string CorrectionDescription { get; set; }

    public CounterSettings()
    {
        Enable = false;
        ID = Guid.NewGuid();
        ParameterName = string.Empty;
        CorrectionValue = 0;
        CorrectionDate = null;
    }

}
