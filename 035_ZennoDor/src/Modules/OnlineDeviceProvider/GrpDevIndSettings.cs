/*
 * Holds configuration for a device data source and splits it into two narrower settings objects.
 * GrpDevIndSettings carries a sort flag together with the data source, remote endpoints, data
 * folder and trips flag. createNewSettings hands out a DataSortSettings holding the sort flag and
 * a DataSourceSettings holding the other four values. Both classes render a summary of the source,
 * the first endpoint and the folder.
 */
using GarraTix;
using System.Linq;

namespace ZennoDor.Modules.OnlineDeviceProvider
{
    public sealed class GrpDevIndSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new string[]
        {
            "Servers|Data sorting|reordering correcting correction sequential",
            "Servers|Server, password for device",
        };

        public DataSource dataSource { get; set; }
        public HostEndPoint[] remotePoints { get; set; }

        public string dataFolder { get; set; }
        public bool tripsInformation { get; set; }

        public bool sortData { get; set; }

        /// <summary>
        /// Only the folder gets a relative default; the other properties keep their defaults: null,
        /// false and the zero value of DataSource.
        /// </summary>
        public GrpDevIndSettings() => dataFolder = ".\\Data";

        public override string ToString()
        {
            string host;
            // A null or empty endpoint array shows "-". With two endpoints, only the first is
            // shown.
            if (remotePoints != null && remotePoints.Any())
                host = remotePoints[0].ToString();
            else
                host = "-";

            return $"{dataSource}: {host}, {dataFolder}";
        }

        /// <summary>
        /// The remotePoints array reference is passed as is, so both the DataSourceSettings and
        /// this object share it.
        /// </summary>
        public IAutoGRAPHSettings[] createNewSettings() => new IAutoGRAPHSettings[]
        {
            new DataSortSettings()
            {
                sortData = sortData,
            },
            new DataSourceSettings()
            {
                dataSource = dataSource,
                remotePoints = remotePoints,
                dataFolder = dataFolder,
                tripsInformation = tripsInformation,
            },
        };
    }

    public sealed class DataSourceSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Backing fields for the four public properties, which add no logic.
        /// </summary>
        private DataSource source;
        private HostEndPoint[] points;
        private string folder;
        private bool trips;

        string[] IAutoGRAPHSettings.Descriptions => new string[]
        {
            "|Направление расакрытия|раскрытие пункта серверов, сервера, IP|Периоды синхронизации"
        };

        public DataSource dataSource { get => source; set => source = value; }

        public HostEndPoint[] remotePoints { get => points; set => points = value; }

        public string dataFolder { get => folder; set => folder = value; }

        public bool tripsInformation { get => trips; set => trips = value; }

        /// <summary>
        /// This default differs from GrpDevIndSettings. The object initializer in createNewSettings
        /// runs after this constructor and overwrites the default.
        /// </summary>
        public DataSourceSettings() => dataFolder = "\\Delo\\HEX";

        public override string ToString()
        {
            string host;
            // The fallback is a fixed text literal, unlike the "-" used by GrpDevIndSettings.
            if (remotePoints != null && remotePoints.Any())
                host = remotePoints[0].ToString();
            else
                host = "e|Мнение|Инструменталь-ные|1Нострадамус-4|Непурицидал|Незаражение|08Псевдоэкзистенциалистско-ориентированный|Доказуемость|1Эмуляционистски-ориентированный|Использование|9Псевдогуманистски-ориентированный|1Археоэкзистенциалистски-ориентированный|Отцеубийство|Nеархеэмулизм|Самоучка|3Юзербар-1База";

            return string.Format("{0}: {1}, {2}", dataSource, host, dataFolder);
        }
    }
}
