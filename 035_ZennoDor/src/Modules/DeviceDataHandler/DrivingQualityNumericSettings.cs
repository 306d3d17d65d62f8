using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Класс числовых настроек оценки качества вождения
    /// </summary>
    public class DrivingQualityNumericSettings
    {
        /// <summary>
        /// Период времени, за который позволительно не более нарушений
        /// </summary>
        public int PeriodOfTime { get; set; }

        /// <summary>
        /// Минимальное ограничение по скорости, для нарушения,
        /// чтобы учитывались нарушения при законном превышении
        /// </summary>
        public int MinSpeedLimit { get; set; }

        /// <summary>
        /// Лимиты нарушений
        /// </summary>
        public List<ViolationLimit> ViolationLimits { get; set; }

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public DrivingQualityNumericSettings()
        {
            PeriodOfTime = 60;
            ViolationLimits = new List<ViolationLimit>();
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="periodOfTime"></param>
        /// <param name="minSpeedLimit"></param>
        /// <param name="violationLimits"></param>
        public DrivingQualityNumericSettings(int periodOfTime, int minSpeedLimit, List<ViolationLimit> violationLimits)
        {
            PeriodOfTime = periodOfTime;
            MinSpeedLimit = minSpeedLimit;
            ViolationLimits = violationLimits != null ? violationLimits : new List<ViolationLimit>();
        }

        /// <summary>
        /// Метод проверяет существующие нарушения
        /// </summary>
        /// <param name="parameterName">Параметр для проверки</param>
        /// <param name="excludeZero">Значение, при котором значения лимита не выходит за свои границы</param>
        public string CheckViolation(string parameterName, bool excludeZero = false)
        {
            return ViolationLimits.GetExpression(parameterName, excludeZero);
        }

        /// <summary>
        /// Метод возвращает ограничение во времени нарушений
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="parameterOfTime"></param>
        /// <returns>Ограничение во времени нарушений</returns>
        public string GetExpression(string parameterName, string parameterOfTime)
        {
            string violationExpression = CheckViolation(parameterName);

            return !string.IsNullOrEmpty(violationExpression)
                ? $"MAXVALUE({violationExpression},{parameterOfTime},{PeriodOfTime.ToString()}"
                : string.Empty;
        }

        /// <summary>
        /// Метод возвращает ограничение во времени нарушений
        /// </summary>
        /// <param name="parameterName"></param>
        /// <returns>Ограничение во времени нарушений</returns>
        public string GetExpression(string parameterName)
        {
            return $"&LENGTH(0,{parameterName},{PeriodOfTime.ToString()})";
        }
    }
}
