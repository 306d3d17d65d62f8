/*
 * Portable application settings that hold the selected tractor units, with one description entry
 * the settings framework can read for display.
 */
using GarraTix;

namespace ZennoDor.Modules.ProcessedAreaCalculation
{
    public sealed class GrpComSettings : IAutoGRAPHSettings
    {
        public Unit[] Units
        {
            get;
            set;
        }

        string[] IAutoGRAPHSettings.Descriptions
        {
            get 
            {
                return new string[] { "Properties|Units|sections aggregates" };
            }
        }
    }
}
