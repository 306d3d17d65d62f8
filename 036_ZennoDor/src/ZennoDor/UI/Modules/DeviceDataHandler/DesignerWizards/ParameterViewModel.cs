/*
 * Holds a control parameter's Interval, Reminder and Alert in editable form and converts them to
 * and from TechControlParameter. For the parameter named DateTime they become TimeSpan values,
 * packed as a number whose whole part is days times 12 plus hours and whose two decimals are
 * minutes; other parameters keep their numeric values boxed.
 */
using System;

using GarraTix;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards {
    public class ParameterViewModel {
        private const string DateTimeParameterName = "DateTime";

        private string _Name;
        public string Name { get { return _Name; } set { _Name = value; } }

        /// <summary>
        /// Boxed: a TimeSpan for the DateTime parameter, otherwise the copied number; Reminder and
        /// Alert follow the same rule.
        /// </summary>
        private ValueType _Interval;
        public ValueType Interval { get { return _Interval; } set { _Interval = value; } }

        private ValueType _Reminder;
        public ValueType Reminder { get { return _Reminder; } set { _Reminder = value; } }

        private ValueType _Alert;
        public ValueType Alert { get { return _Alert; } set { _Alert = value; } }

        public ParameterViewModel() { }

        public ParameterViewModel(TechControlParameter techControlParameter) {
            Name = techControlParameter.Name;
            if (Name == DateTimeParameterName) {
                Interval = ConvertToParameterViewModelTimeSpan(techControlParameter.Interval);
                Reminder = ConvertToParameterViewModelTimeSpan(techControlParameter.Reminder);
                Alert = ConvertToParameterViewModelTimeSpan(techControlParameter.Alert);
            } else {
                Interval = techControlParameter.Interval;
                Reminder = techControlParameter.Reminder;
                Alert = techControlParameter.Alert;
            }
        }

        public TechControlParameter ToTechControlParameter() {
            var techControlParameter = new TechControlParameter {
                Name = Name,
                Interval = Interval is TimeSpan ? ConvertToTechControlParameterValue((TimeSpan)Interval) : Convert.ToDouble(Interval),
                Reminder = Reminder is TimeSpan ? ConvertToTechControlParameterValue((TimeSpan)Reminder) : Convert.ToDouble(Reminder),
                Alert = Alert is TimeSpan ? ConvertToTechControlParameterValue((TimeSpan)Alert) : Convert.ToDouble(Alert)
            };
            return techControlParameter;
        }

        /// <summary>
        /// Example: 1 day 3 h 25 min gives 1*12+3 = 15 plus 0.25, i.e. 15.25; seconds are dropped.
        /// </summary>
        private static double ConvertToTechControlParameterValue(TimeSpan timeSpan) {
            var secondPart = timeSpan.Minutes * Math.Pow(10, -2);
            var firstPart = timeSpan.Days * 12 + timeSpan.Hours;
            return firstPart + secondPart;
        }

        private static TimeSpan ConvertToParameterViewModelTimeSpan(double value) {
            var firstPart = (int)(value / 12d);             // Дни
            var secondPart = (int)(value % 12d);            // Часы
            // Rounding absorbs floating-point error in the fraction; 15.25 unpacks to 1 day, 3 h,
            // 25 min.
            var thirdPart = (int)Math.Round((value - (int)value) * Math.Pow(10, 2));      // Минуты
            return new TimeSpan(firstPart, secondPart, thirdPart, 0);
        }
    }
}
