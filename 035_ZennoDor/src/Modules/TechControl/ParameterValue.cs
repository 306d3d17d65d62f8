/*
 * Stores one recorded parameter reading: the measured value, its correction and their sum, which
 * is recomputed whenever either part is set.
 */
using System;

namespace ZennoDor.Modules.TechControl
{
    public class ParameterValue
    {
        #region Свойства
        private string name;
        /// <summary>
        /// Имя параметра.
        /// </summary>
        public string Name
        {
            get => name;
            set => name = value;
        }

        private DateTime date;
        /// <summary>
        /// Момент записи значения.
        /// </summary>
        public DateTime Date
        {
            get => date;
            set => date = value;
        }

        private double rawValue;
        /// <summary>
        /// Измеренное значение.
        /// </summary>
        public double RawValue
        {
            get => rawValue;
            set
            {
                rawValue = value;
                // Recomputes the sum with the current correction, so any number assigned earlier
                // through Value is overwritten.
                this.value = RawValue + Correction;
            }
        }

        private double correction;
        /// <summary>
        /// Поправка.
        /// </summary>
        public double Correction
        {
            get => correction;
            set
            {
                correction = value;
                this.value = RawValue + Correction;
            }
        }

        private double value;
        /// <summary>
        /// Значение с поправкой.
        /// </summary>
        public double Value
        {
            get => value;
            // Assigning Value directly leaves RawValue and Correction unchanged, and the next
            // change to either replaces it with their sum again.
            set => this.value = value;
        }
        #endregion

        public ParameterValue(string name, DateTime date, double rawValue, double correction)
        {
            Name = name;
            Date = date;
            // RawValue is set while Correction is still 0, then Correction recomputes the sum. For
            // raw 10.5 and correction -0.5, Value goes from 10.5 to 10.0.
            RawValue = rawValue;
            Correction = correction;
        }
    }
}
