using System;

namespace ZennoDor.Modules.TechControl
{
    /// <summary>
    /// Groups the mileage parameters of one analysis period with the device file covering that
    /// period and the files on either side of it.
    /// </summary>
    public class FileMileage
    {
        #region Свойства
        private DeviceFileInfo prevDeviceFileInfo;
        /// <summary>
        /// Последний файл модем, предшествующий периоду анализа (null если такового нет).
        /// </summary>
        public DeviceFileInfo PrevDeviceFileInfo
        {
            get => prevDeviceFileInfo;
            set => prevDeviceFileInfo = value;
        }

        private DeviceFileInfo currDeviceFileInfo;
        /// <summary>
        /// Файл модем, в котором записан (хотя бы частично) период анализа.
        /// </summary>
        public DeviceFileInfo CurrDeviceFileInfo
        {
            get => currDeviceFileInfo;
            set => currDeviceFileInfo = value;
        }

        private DeviceFileInfo nextDeviceFileInfo;
        /// <summary>
        /// Первый файл модем, следующий за периодом анализа (null если такового нет).
        /// </summary>
        public DeviceFileInfo NextDeviceFileInfo
        {
            get => nextDeviceFileInfo;
            set => nextDeviceFileInfo = value;
        }

        private PrmMileage[] parameters;
        /// <summary>
        /// Параметры.
        /// </summary>
        public PrmMileage[] Parameters
        {
            get => parameters;
            set => parameters = value;
        }

        private DateTime startDate;
        /// <summary>
        /// Дата и время начала периода.
        /// </summary>
        public DateTime StartDate
        {
            get => startDate;
            set => startDate = value;
        }

        private DateTime endDate;
        /// <summary>
        /// Дата и время окончания периода.
        /// </summary>
        public DateTime EndDate
        {
            get => endDate;
            set => endDate = value;
        }
        #endregion

        /// <summary>
        /// Leaves all three file infos and Parameters null, and both dates at DateTime.MinValue.
        /// </summary>
        public FileMileage()
        {
        }

        /// <summary>
        /// The previous and next file infos may be null when no such file exists.
        /// </summary>
        public FileMileage(DeviceFileInfo prevDeviceFileInfo, DeviceFileInfo currDeviceFileInfo, DeviceFileInfo nextDeviceFileInfo, DateTime startDate, DateTime endDate, PrmMileage[] parameters)
        {
            PrevDeviceFileInfo = prevDeviceFileInfo;
            CurrDeviceFileInfo = currDeviceFileInfo;
            NextDeviceFileInfo = nextDeviceFileInfo;
            StartDate = startDate;
            EndDate = endDate;
            // The array itself is kept, not copied, so anything the caller later writes into its
            // slots also shows up here.
            Parameters = parameters;
        }
    }
}
