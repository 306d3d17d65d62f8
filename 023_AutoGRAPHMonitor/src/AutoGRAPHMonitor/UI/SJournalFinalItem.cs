/*
 * Extends the journal record with three optional readings, a car count and a static lookup that
 * turns a numeric code into a negative status value.
 */
namespace AutoGRAPHMonitor.UI
{
    public class SJournalFinalItem : SJournalItem
    {
        /// <summary>
        /// Nullable, so an unset reading stays null rather than 0; the second and third readings
        /// follow the same rule.
        /// </summary>
        private int? _firstReading;

        public int? FirstReading
        {
            get { return _firstReading; }
            set { _firstReading = value; }
        }

        private int? _secondReading;

        public int? SecondReading
        {
            get { return _secondReading; }
            set { _secondReading = value; }
        }

        private int? _thirdReading;

        public int? ThirdReading
        {
            get { return _thirdReading; }
            set { _thirdReading = value; }
        }
        /// <summary>
        /// Unlike the readings, Cars is not nullable and starts at 0 until set.
        /// </summary>
        private int _cars;

        public int Cars
        {
            get { return _cars; }
            set { _cars = value; }
        }

        /// <summary>
        /// Maps ten specific codes to negative values, for example 88 gives -19; any other input,
        /// such as 12, falls to the default and gives -1, so every result is negative.
        /// </summary>
        internal static int ResolveStatusCode(int code)
        {
            switch (code)
            {
                case 78: return -31;
                case 85: return -22;
                case 86: return -27;
                case 88: return -19;
                case 90: return -30;
                case 93: return -24;
                case 94: return -64;
                case 95: return -53;
                case 96: return -61;
                case 97: return -51;
                default: return -1;
            }
        }
    }
}
