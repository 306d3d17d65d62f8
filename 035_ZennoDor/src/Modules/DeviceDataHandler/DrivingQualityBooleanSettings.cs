namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Класс настроек оценки срабатывания по датчикам
    /// </summary>
    public class DrivingQualityBooleanSettings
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
        /// Признак срабатывания датчика
        /// </summary>
        public bool SensorOn { get; set; }

        /// <summary>
        /// Баллы за нарушения
        /// </summary>
        public int PenaltyPoints { get; set; }

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public DrivingQualityBooleanSettings()
        {
            PeriodOfTime = 60;
            PenaltyPoints = 1;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="periodOfTime"></param>
        /// <param name="minSpeedLimit"></param>
        /// <param name="sensorOn"></param>
        /// <param name="penaltyPoints"></param>
        public DrivingQualityBooleanSettings(int periodOfTime, int minSpeedLimit, bool sensorOn, int penaltyPoints)
        {
            PeriodOfTime = periodOfTime;
            MinSpeedLimit = minSpeedLimit;
            SensorOn = sensorOn;
            PenaltyPoints = penaltyPoints;
        }

        /// <summary>
        /// Метод возвращает ограничение во времени нарушений
        /// </summary>
        /// <param name="parameterOfTime"></param>
        /// <returns>Ограничение во времени нарушений</returns>
        public string GetExpression(string parameterOfTime)
        {
            string expression = $"{PenaltyPoints.ToString()}&LENGTH(0,{parameterOfTime},{PeriodOfTime.ToString()}";

            return expression;
        }
    }
}
