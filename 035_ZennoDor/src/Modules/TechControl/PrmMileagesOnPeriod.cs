/*
 * Groups an array of PrmMileage records with the start and end of the period they cover. The
 * constructor sets all three, and they stay settable afterwards.
 */
using System;

namespace ZennoDor.Modules.TechControl
{
    public class PrmMileagesOnPeriod
    {
        #region Свойства
        private PrmMileage[] mileages;
        /// <summary>
        /// Пробеги.
        /// </summary>
        public PrmMileage[] Mileages
        {
            get => mileages;
            set => mileages = value;
        }

        private DateTime start;
        /// <summary>
        /// Дата и время начала периода.
        /// </summary>
        public DateTime Start
        {
            get => start;
            set => start = value;
        }

        private DateTime end;
        /// <summary>
        /// Дата и время окончания периода.
        /// </summary>
        public DateTime End
        {
            get => end;
            set => end = value;
        }
        #endregion

        /// <summary>
        /// Keeps the caller's array reference, so later changes to its elements show here. A null
        /// array or a start later than end is stored as given.
        /// </summary>
        public PrmMileagesOnPeriod(PrmMileage[] mileages, DateTime start, DateTime end)
        {
            Mileages = mileages;
            Start = start;
            End = end;
        }
    }
}
