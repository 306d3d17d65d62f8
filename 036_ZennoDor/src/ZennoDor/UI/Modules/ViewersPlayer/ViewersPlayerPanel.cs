/*
 * Holds the speed multiplier, kept within ViewersPlayer's speedmin and speedmax, and the
 * translatable captions used in labels and tooltips.
 */
namespace ZennoDor.UI.Modules.ViewersPlayer
{
    public partial class ViewersPlayerPanel
    {
        int speed
        {
            get { return speedValue; }
            set
            {
                // Out-of-range values are clamped, so speeds loaded from settings are too; a value
                // below speedmin becomes speedmin. Direct writes to speedValue skip this check.
                if (value < ZennoDor.Modules.ViewersPlayer.ViewersPlayer.speedmin)
                {
                    value = ZennoDor.Modules.ViewersPlayer.ViewersPlayer.speedmin;
                }
                else if (value > ZennoDor.Modules.ViewersPlayer.ViewersPlayer.speedmax)
                {
                    value = ZennoDor.Modules.ViewersPlayer.ViewersPlayer.speedmax;
                }

                speedValue = value;
            }
        }

        /// <summary>
        /// These are format arguments and tooltip texts for the position, zero and span labels and
        /// for the play/pause button.
        /// </summary>
        [GarraTix.Translatable]
        public string str_Play   = "&Play";
        [GarraTix.Translatable]
        public string str_Pause  = "P&ause";
        [GarraTix.Translatable]
        public string str_from   = "From: ";
        [GarraTix.Translatable]
        public string str_to     = " to ";
        [GarraTix.Translatable]
        public string str_pos    = "play";
        [GarraTix.Translatable]
        public string str_zero   = "Current timestamp bound: ";
        [GarraTix.Translatable]
        public string str_NoTripsSelector = "No active time span";
        [GarraTix.Translatable]
        public string str_NoTimeSpan = "No such time span on mouse monitor";
    }
}
