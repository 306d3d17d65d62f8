using System.Drawing;
using GarraTix;
using System.Linq;
using System;

namespace AutoGRAPHFieldsProcessing
{
    /// <summary>
    /// Holds one field's check results. Areas are stored in square metres and shown in hectares;
    /// the device lists and times are derived from DevicesImplements, which must be set and
    /// non-empty before they are read.
    /// </summary>
    public class ProcessedField
    {
        /// <summary>
        /// Shared instance with no devices, so StartTime, EndTime and the joined text properties
        /// throw if read on it.
        /// </summary>
        public static readonly ProcessedField Empty = new ProcessedField();

        public Bitmap FieldImage;

        public string FilesName;

        /// <summary>
        /// Название геофенса
        /// </summary>
        string geofenceName = string.Empty;

        public string GeofenceName
            { get { return geofenceName; } set { geofenceName = value; } }

        public DateTime StartTime
        {
            get
            {
                // Earliest start over all devices, treated as UTC and converted to local time; Min
                // throws on an empty array.
                return TimeZoneInfo.ConvertTimeFromUtc
                    ( DevicesImplements.Min(device => device.GeoFenceTime.startDateTime ),
                        TimeZoneInfo.Local );
            }
        }

        public DateTime EndTime
        {
            get
            {
                // Latest end over all devices, treated as UTC and converted to local time; with
                // several devices the span covers them all.
                return TimeZoneInfo.ConvertTimeFromUtc
                    ( DevicesImplements.Max( device => device.GeoFenceTime.endDateTime ),
                        TimeZoneInfo.Local );
            }
        }

        /// <summary>
        /// Серийный номер комбайна
        /// </summary>
        public string SerialNumber
        {
            get
            {
                // One serial per line, grouped by thousands, e.g. 1234567 becomes "1,234,567"
                // under an invariant culture. Aggregate without a seed throws on an empty array.
                return DevicesImplements.Select(device => device.DeviceSerialNo.ToString( "##,###" ))
                                        .Aggregate( ( x, y ) => x + Environment.NewLine + y);
            }
        }

        /// <summary>
        /// Название комбайна
        /// </summary>
        public string DeviceName
        {
            get { return DevicesImplements.Select(device => device.DeviceName )
                                          .Aggregate( ( x, y ) => x + Environment.NewLine + y ); }
        }

        /// <summary>
        /// Регистрационный номер комбайна
        /// </summary>
        public string RegNumber
        {
            get { return DevicesImplements.Select(device => device.DeviceRegNumber).
                                           Aggregate( ( x, y ) => x + Environment.NewLine + y ); }
        }

        /// <summary>
        /// Название рабочих органов комбайнов
        /// </summary>
        public string ImplementName
        {
            get
            {
                // One line per tool of every device, e.g. "Header - 9м"; if no device has any
                // tools, Aggregate throws.
                return DevicesImplements.SelectMany( b => b.Implements.Select( x => $"{x.Name} - {x.Width}{StrM}" ) ).
                                         Aggregate( ( x, y ) => x + Environment.NewLine + y );
            }
        }

        /// <summary>
        /// Информация о комбайне и рабочих органах комбайна
        /// </summary>
        public DeviceImplements[] DevicesImplements;

        /// <summary>
        /// Unit suffix appended to tool widths in ImplementName.
        /// </summary>
        public string StrM = "м";

        /// <summary>
        /// Square metres; the *Round properties divide by 10,000, e.g. 250000 gives 25 ha.
        /// </summary>
        double totalSquare;

        /// <summary>
        /// Площадь поля
        /// </summary>
        public double TotalSquare { get { return totalSquare; } set { totalSquare = value; } }

        /// <summary>
        /// Площадь поля в гектарах
        /// </summary>
        public double TotalSquareRound { get { return TotalSquare * 1e-4; } }

        double complSquare;

        /// <summary>
        /// Обработанная площадь
        /// </summary>
        public double ComplSquare { get { return complSquare; } set { complSquare = value; } }

        /// <summary>
        /// Обработанная площадь в гектарах
        /// </summary>
        public double ComplSquareRound { get { return ComplSquare * 1e-4; } }

        /// <summary>
        /// Обработанная площадь в гектарах вместе с процентами от общей площади
        /// </summary>
        public string ComplSquareRoundPercents
        {
            // Percent of TotalSquare, unrounded despite the name; a zero TotalSquare gives NaN or
            // infinity rather than an exception.
            get { return string.Format( "{0} га ({1}%)", ComplSquareRound, ComplSquare / TotalSquare * 100.0 ); }
        }

        double incomplSquare;

        /// <summary>
        /// Необработанная площадь
        /// </summary>
        public double IncomplSquare { get { return incomplSquare; } set { incomplSquare = value; } }

        /// <summary>
        /// Необработанная площадь в гектарах
        /// </summary>
        public double IncomplSquareRound { get { return IncomplSquare * 1.0e-4; } }

        /// <summary>
        /// Необработанная площадь в гектарах вместе с процентами от общей площади
        /// </summary>
        public string IncomplSquareRoundPercents
        {
            // Percent of TotalSquare, like ComplSquareRoundPercents, with the same result on a
            // zero total.
            get { return string.Format( "{0} га ({1}%)", IncomplSquareRound, IncomplSquare / TotalSquare * 100.0 ); }
        }

        double overSquare;

        /// <summary>
        /// Перерасход
        /// </summary>
        public double OverSquare { get { return overSquare; } set { overSquare = value; } }

        /// <summary>
        /// Перерасход в гектарах
        /// </summary>
        public double OverSquareRound { get { return OverSquare * 1.0e-4; } }

        /// <summary>
        /// Перерасход в гектарах вместе с процентами от обработанной площади
        /// </summary>
        public string OverSquareRoundPercents
        {
            // Percent of worked area, not of field area, e.g. 5000 over 50000 gives 10; a zero
            // ComplSquare gives NaN or infinity.
            get { return string.Format( "{0} га ({1}%)", OverSquareRound, OverSquare / ComplSquare * 100.0 ); }
        }

        int overCntrMax;

        /// <summary>
        /// Максимальный проход
        /// </summary>
        public int OverCntrMax { get { return overCntrMax; } set { overCntrMax = value; } }

        /// <summary>
        /// Точки связывания
        /// </summary>
        public GarraTix.BindingPoint[] BindingPoints;
    }
}
