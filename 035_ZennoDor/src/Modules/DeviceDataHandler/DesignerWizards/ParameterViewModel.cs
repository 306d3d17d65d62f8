/*
 * Holds the interval, reminder and alert values of one technical control parameter in editable
 * form and converts them back. When the parameter is named "DateTime", the stored doubles become
 * TimeSpan values through DoubleToTimeSpan; otherwise the doubles are kept boxed.
 * ToTechControlParameter reverses this by checking each value's runtime type, and TimeSpanToDouble
 * packs days, hours and minutes into one double.
 */
using System;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    public class ParameterViewModel
    {
        private const string measureUnit = "DateTime";

        private string name;

        /// <summary>
        /// Typed as ValueType so the same field can hold either a TimeSpan or a boxed double,
        /// depending on the parameter name; the reminder and alert fields follow the same rule.
        /// </summary>
        private ValueType interval;

        private ValueType reminder;

        private ValueType alert;

        public ParameterViewModel()
        {
        }

        public ParameterViewModel(TechControlParameter techControlParameter)
        {
            this.Name = techControlParameter.Name;
            // Ordinal, case-sensitive match, so a name such as "datetime" takes the else branch
            // and keeps the raw doubles.
            if (Name == "DateTime")
            {
                this.Interval = (DoubleToTimeSpan(techControlParameter.interval));
                this.Reminder = (DoubleToTimeSpan(techControlParameter.reminder));
                this.Alert = (DoubleToTimeSpan(techControlParameter.alert));
            }
            else
            {
                this.Interval = techControlParameter.interval;
                this.Reminder = techControlParameter.reminder;
                this.Alert = techControlParameter.alert;
            }
        }


        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public ValueType Interval
        {
            get
            {
                return interval;
            }

            set
            {
                interval = value;
            }
        }

        public ValueType Reminder
        {
            get
            {
                return reminder;
            }

            set
            {
                reminder = value;
            }
        }

        public ValueType Alert
        {
            get
            {
                return alert;
            }

            set
            {
                alert = value;
            }
        }

        public TechControlParameter ToTechControlParameter()
        {
            var techControlParameter = TechControlParameter.NewNullParameter();
            techControlParameter.Name = this.Name;
            var value = this.Interval;
            techControlParameter.interval = value is TimeSpan
                ? TimeSpanToDouble((TimeSpan)value)
                : Convert.ToDouble(value);

            var value1 = this.Reminder;
            techControlParameter.reminder = value1 is TimeSpan
                ? TimeSpanToDouble(((TimeSpan)value1))
                : Convert.ToDouble(value1);

            var value2 = this.Alert;
            techControlParameter.alert = value2 is TimeSpan
                ? TimeSpanToDouble(((TimeSpan)value2))
                : Convert.ToDouble(value2);
            return techControlParameter;
        }

        private static double TimeSpanToDouble(TimeSpan a)
        {
            // Only Days, Hours and Minutes are read, so seconds and smaller parts are lost; for 2
            // days, 1 hour and 7 minutes the result is 2 * 12 + 1 + 0.07 = 25.07.
            int minutes = a.Minutes;
            int hours = a.Hours;
            return a.Days * 12 + hours + minutes * 0.01;
        }

        /// <summary>
        /// Reverses TimeSpanToDouble. 25.07 gives 2 days, 1 hour, and 7 minutes. The
        /// fraction*100 is rounded, so floating error does not lower the minutes by one.
        /// </summary>
        private static TimeSpan DoubleToTimeSpan(double a)
        {
            int month = (int)(a / 12);
            int day = (int)(a % 12);
            int hour = (int)Math.Round((a - (int)a) * 100);
            return new TimeSpan(month, day, hour, 0);
        }
    }
}
