/*
 * Holds a settable Units array; its explicit Descriptions member returns null.
 */
using GarraTix;

namespace AutoGRAPHFieldsProcessing
{
    public sealed class GrpComSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => null;

        public Unit[] Units { get; set; }
    }
}
