using System;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Класс описания лимита нарушений
    /// </summary>
    [Serializable]
    public class ViolationLimit : IComparable
    {
        /// <summary>
        /// Минимальное значение
        /// </summary>
        public double? MinValue { get; set; }

        /// <summary>
        /// Максимальное значение
        /// </summary>
        public double? MaxValue { get; set; }

        /// <summary>
        /// Штрафные баллы за нарушения
        /// </summary>
        public int Points { get; set; }

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public ViolationLimit()
        {
            Points = 1;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        /// <param name="points"></param>
        public ViolationLimit(double? minValue, double? maxValue, int points)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            Points = points;
        }

        /// <summary>
        /// Метод сравнения одного объекта с другим
        /// </summary>
        /// <param name="obj">Обхект для сравнения</param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;

            if (!(obj is ViolationLimit other))
                throw new ArgumentException("Object is not a ViolationItem");

            double valueThis = ((MaxValue ?? 0) + (MinValue ?? 0) * 100000);
            double valueOther = ((other.MaxValue ?? 0) + (other.MinValue ?? 0) * 100000);
            return valueThis.CompareTo(valueOther);
        }
    }
}
