using System.Collections.Generic;

namespace ZennoDor.Classes.Import
{
    /// <summary>
    /// One calibration table row; every field is 0 when missing.
    /// </summary>
    public class Tbl
    {
        public double a { get; set; } = 0;
        public double b { get; set; } = 0;
        public double x { get; set; } = 0;
    }

    /// <summary>
    /// Sensor import record; single-letter names must match the JSON keys exactly.
    /// </summary>
    public class Sensor
    {
        public string c { get; set; }
        public string d { get; set; }
        /// <summary>
        /// VT – тахометр, % - 1; VS – спидометр, %- 2; Число в квадратных скобках – номер канала CAN-шины. 3 ; DI – дискретный, %- 4 ; AI- аналоговый, % - 5 ; CANHS – высокоскоростной CAN, % - 6 ; CANLS – низкоскоростной CAN, % - 7
        /// </summary>
        public double f { get; set; } = 0;
        public int id { get; set; } = 0;
        /// <summary>
        /// Тип параметра
        /// </summary>
        public string m { get; set; }
        public string n { get; set; }
        public string p { get; set; }
        public string t { get; set; }
        /// <summary>
        /// Calibration rows; stays null when the JSON omits "tbl".
        /// </summary>
        public List<Tbl> tbl { get; set; }
        public double vs { get; set; } = 0;
        public double vt { get; set; } = 0;
    }
}
