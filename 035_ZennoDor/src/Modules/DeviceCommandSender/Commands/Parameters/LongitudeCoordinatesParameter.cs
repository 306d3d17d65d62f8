
/*
 * Longitude version of the coordinates parameter. It supplies three input masks built from the
 * base class's templates and decimal separator, a signed output format and E or W as the
 * hemisphere letter.
 */
namespace ZennoDor.Modules.DeviceCommandSender.Commands.Parameters
{
    public class LongitudeCoordinatesParameter : CoordinatesParameterBase
    {
        private static readonly string Degrees180Part = string.Format(TWO_DIGIT, DecSeparator);
        private static readonly string Mask180 = string.Format(DECIMAL_MASK, Degrees180Part, DecSeparator);
        private static readonly string Degrees360Part = string.Format(THREE_DIGIT, DecSeparator);
        private static readonly string Mask360 = string.Format(DECIMAL_MASK, Degrees360Part, DecSeparator);
        private static readonly string DegMinPart = string.Format(FIVE_DIGIT, DecSeparator);
        private static readonly string MaskDegMin = string.Format(DECIMAL_MASK, DegMinPart, DecSeparator);

        /// <summary>
        /// The order is fixed: the 180 mask, then the 360 mask, then the degrees-minutes mask.
        /// </summary>
        private readonly string[] _coordinateMasks = { Mask180, Mask360, MaskDegMin };
        
        public override string[] CoordinateMasks => _coordinateMasks;
        /// <summary>
        /// There are three sections, for positive, negative and zero. So 37.5 is padded to
        /// +037.50000, -5.25 to -005.25000, and zero is written with a plus sign.
        /// </summary>
        protected override string OutFormat => "{0:+000.00000;-000.00000;+000.00000}";
        
        public LongitudeCoordinatesParameter() {}
        public LongitudeCoordinatesParameter(string name, string description) : base(name, description) {}
        
        /// <summary>
        /// true gives E and false gives W.
        /// </summary>
        public override string GetSignSymbol(bool sign) => sign ? "E" : "W";
    }
}
