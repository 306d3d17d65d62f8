using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Методы расширения нарушений
    /// </summary>
    public static class ViolationExtenders
    {
        #region ::	ПЕРЕЧИСЛЕНИЯ	::

        /// <summary>
        /// Перечисление возможных ошибок
        /// </summary>
        public enum ViolationItemError
        {
            /// <summary>
            /// Нет ошибок
            /// </summary>
            None,
            /// <summary>
            /// Минимум больше максимума
            /// </summary>
            MinGreaterMax,
            /// <summary>
            /// Пересечение лимитов
            /// </summary>
            Intersection,

            // the same values under the names of 037's driving-quality editor
            NoErrors = None,
            InValidMinMaxValues = MinGreaterMax,
            IntersectionError = Intersection
        }

        #endregion
        #region ::	МЕТОДЫ	::

        public static ViolationItemError IsValid(this List<ViolationLimit> violationItems)
        {
            // дополнительные проверки
            double? temp = null;
            foreach (ViolationLimit violationItem in violationItems)
            {
                // минимум больше максимума
                temp = violationItem.MaxValue;
                if (temp.HasValue)
                {
                    temp = violationItem.MinValue;
                    double max = violationItem.MaxValue.Value;
                    if (temp >= max)
                        return ViolationItemError.MinGreaterMax;
                }

                // пересечение с другими лимитами
                var result = violationItems.Where(p => p != violationItem)
                                .FirstOrDefault(p => (p.MinValue > violationItem.MinValue && p.MinValue < violationItem.MaxValue)
                                    || (p.MaxValue > violationItem.MinValue && p.MaxValue < violationItem.MaxValue)
                                    || (p.MinValue == violationItem.MinValue && p.MaxValue == violationItem.MaxValue));
                if (result != null)
                    return ViolationItemError.Intersection;
            }

            return ViolationItemError.None;
        }

        /// <summary>
        /// The penalty points of a value of the parameter: the sum of the terms of the limits (the
        /// limits do not overlap, so at most one gives its points); empty when there are no limits.
        /// </summary>
        public static string GetExpression(this List<ViolationLimit> violationItems, string parameterName, bool excludeZero)
        {
            return string.Join("+", violationItems.Select(v => v.GetExpression(parameterName, null, excludeZero)));
        }

        /// <summary>
        /// Проверка нарушения
        /// </summary>
        /// <param name="parameterValue"></param>
        /// <param name="parameterName"></param>
        /// <param name="depParamName"></param>
        /// <param name="excludeZero"></param>
        /// <returns>Описание нарушения</returns>
        private static string GetExpression(this ViolationLimit parameterValue, string parameterName, string depParamName, bool excludeZero)
        {
            // минимальное значение
            string minValue = parameterValue.MinValue != null
                ? $"{parameterValue.MinValue.Value.ToString(CultureInfo.InvariantCulture)}&GE(#,{parameterName}{(parameterValue.MaxValue != null ? ")&" : string.Empty)}"
                : string.Empty;

            // максимальное значение
            string maxValue = parameterValue.MaxValue != null
                ? $"{parameterName}{(excludeZero && parameterValue.MaxValue == 0 ? "&GE(#," : "&LE(#,")}{parameterValue.MaxValue.Value.ToString(CultureInfo.InvariantCulture)}"
                : string.Empty;

            // условие
            string condition = $"({minValue}{maxValue})";

            return string.Format("TRNLR({0}&MUL(#,{2}),{1},0)", condition, parameterValue.Points,
                string.IsNullOrEmpty(depParamName) ? "300" : $"({depParamName})");
        }

        #endregion
    }
}
