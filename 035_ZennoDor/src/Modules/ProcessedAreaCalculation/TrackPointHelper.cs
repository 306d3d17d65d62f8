/*
 * Holds the hitch data for one device and implement pair: their ids, the UnitHelper array and a
 * list of TrackPointSplit entries. The constructor fills every field and starts with an empty
 * split list, so callers can add entries without a null check.
 */
using System;
using System.Collections.Generic;

namespace ZennoDor.Modules.ProcessedAreaCalculation
{
    /// <summary>
    /// Класс-контейнер для хранения констант сцепки
    /// </summary>
    public class TrackPointHelper
    {
        #region Поля
        private Guid deviceId;
        private Guid implementId;
        /// <summary>
        /// The constructor stores the array reference passed in, so later changes to that array are
        /// seen here.
        /// </summary>
        private UnitHelper[] unit;
        private List<TrackPointSplit> trackPointSplits;
        #endregion

        #region Свойства
        public Guid DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; }
        }
        public Guid ImplementId
        {
            get { return implementId; }
            set { implementId = value; }
        }
        public UnitHelper[] Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        public List<TrackPointSplit> TrackPointSplits
        {
            get { return trackPointSplits; }
            set { trackPointSplits = value; }
        }
        #endregion

        #region Конструктор
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="deviceId">ID устройства</param>
        /// <param name="units">Конструктивные особенности устройства</param>
        public TrackPointHelper(Guid deviceId, UnitHelper[] units, Guid implementId)
        {
            Unit = units;
            DeviceId = deviceId;
            ImplementId = implementId;
            // Each instance gets its own empty list; the setter can still replace it, including
            // with null.
            TrackPointSplits = new List<TrackPointSplit>();
        }
        #endregion
    }
}
