/*
 * Holds a named mileage value tied to a timestamp. FileMileage carries an array of these as its
 * parameters.
 */
using System;

namespace ZennoDor.Modules.TechControl
{
    public class PrmMileage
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
        /// Метка времени.
        /// </summary>
        public DateTime Date
        {
            get => date;
            set => date = value;
        }

        /// <summary>
        /// Nullable, so a record can carry no mileage at all, which stays distinct from a mileage
        /// of 0.
        /// </summary>
        private double? value;
        /// <summary>
        /// Пробег.
        /// </summary>
        public double? Value
        {
            get => value;
            set => this.value = value;
        }
        #endregion

        /// <summary>
        /// Leaves Name null, Date at DateTime.MinValue and Value null.
        /// </summary>
        public PrmMileage()
        {
        }

        public PrmMileage(string name, DateTime date, double? value)
        {
            Name = name;
            Date = date;
            Value = value;
        }
    }
}
