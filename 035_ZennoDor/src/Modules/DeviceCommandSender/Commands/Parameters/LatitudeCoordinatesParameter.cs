/*
 * Formats latitudes as two-digit degrees, two-digit minutes, a comma, five digits of fractional
 * minutes and a sign. The masks are built once, in the static constructor, from the base class's
 * decimal separator.
 */
using System.Globalization;

namespace ZennoDor.Modules.DeviceCommandSender.Commands.Parameters
{
    public class LatitudeCoordinatesParameter : CoordinatesParameterBase
    {
        private static readonly string Mask1;
        private static readonly string Mask2;
        private static readonly string Mask3;
        private static readonly string Mask4;
        private static readonly string Mask5;
        private static readonly string Mask6;
        
        /// <summary>
        /// Example: 55 degrees, 42.5 minutes, positive gives "5542,50000+".
        /// </summary>
        protected override string OutFormat => "{0:D2}{1:D2},{2:D5}{3}";

        /// <summary>
        /// The static constructor runs before any instance exists, so these masks are already set
        /// when this initializer runs.
        /// </summary>
        private readonly string[] _coordinateMasks = {Mask2, Mask4, Mask6};
        public override string[] CoordinateMasks => _coordinateMasks;

        public LatitudeCoordinatesParameter()
        {
        }

        public LatitudeCoordinatesParameter(string name, string description) : base(name, description)
        {
        }

        public override string GetSignSymbol(bool sign)
        {
            // These signs keep their default values, because the base class sets only the decimal
            // separator.
            return sign ? NumberFormatInfo.PositiveSign : NumberFormatInfo.NegativeSign;
        }

        static LatitudeCoordinatesParameter()
        {
            var decSep = CoordinatesParameterBase.DecSeparator;

            Mask1 = string.Format(@"-(\d{{2}})[\{0}]\d*\|", decSep);
            Mask2 = string.Format(@"^(\d{{2}})\|(\d)[\{0}]\d*\|", Mask1, decSep);
            Mask3 = string.Format(@"-(\d{{2}})[\{0}]\d*", decSep);
            Mask4 = string.Format(@"^(\d{{2}})\|(\d)[\{0}]\d*", Mask3, decSep);
            Mask5 = string.Format(@"-(\d{{2}})[\{0}]\d*\|{0}\d*", decSep);
            Mask6 = string.Format(@"^(\d{{2}})\|(\d)[\{0}]\d*\|{0}\d*", Mask5, decSep);
        }
    }
}
