/*
 * Holds the options for a BasicSettings subclass: whether to include the last data time and last
 * coordinates time, whether to mark old data and old coordinates (each with its own time limit and
 * image string), and three flags for CAN total distance, total consumption and motohours. Every
 * property reads and writes its backing field directly, with no validation or side effects.
 */
using System.Collections.Generic;

using DotLiquid;

using GarraTix;


namespace ZennoDor.Modules.DeviceDataHandler
{
    public class FinalParamsSettings : BasicSettings
    {
        private bool needLastDataTime = false;
        private bool needLastCoordsTime = false;

        private bool needOldData = false;
        /// <summary>
        /// Starts at 0; setters accept any int, including negatives, and the unit is not fixed
        /// here.
        /// </summary>
        private int oldDataTimeLimit = 0;
        /// <summary>
        /// Null until assigned, since it has no initializer.
        /// </summary>
        private string oldDataImage;

        private bool needOldCoords = false;
        private int oldCoordsTimeLimit = 0;
        private string oldCoordsImage;

        private bool can_TotalDistance = false;
        private bool can_TotalConsumption = false;
        private bool can_Motohours = false;

        public bool NeedLastDataTime { get => needLastDataTime; set => needLastDataTime = value; }
        public bool NeedLastCoordsTime { get => needLastCoordsTime; set => needLastCoordsTime = value; }

        public bool NeedOldData { get => needOldData; set => needOldData = value; }
        public int OldDataTimeLimit { get => oldDataTimeLimit; set => oldDataTimeLimit = value; }
        public string OldDataImage { get => oldDataImage; set => oldDataImage = value; }

        public bool NeedOldCoords { get => needOldCoords; set => needOldCoords = value; }
        public int OldCoordsTimeLimit { get => oldCoordsTimeLimit; set => oldCoordsTimeLimit = value; }
        public string OldCoordsImage { get => oldCoordsImage; set => oldCoordsImage = value; }

        public bool CANTotalDistance { get => can_TotalDistance; set => can_TotalDistance = value; }
        public bool CANTotalConsumption { get => can_TotalConsumption; set => can_TotalConsumption = value; }
        public bool CANMotohours { get => can_Motohours; set => can_Motohours = value; }

        /// <summary>
        /// Ignores every argument, null or not, and always returns string.Empty, so this class adds
        /// no expression text.
        /// </summary>
        public override string GetExpression(List<DesignerParam> paramsList, DesignerWizards.DesignerMainSettings.BasicMainSettings mainSettings, DesignerParamExpression param, IZennoDor baseShellProvider)
        {
            return string.Empty;
        }
    }
}
