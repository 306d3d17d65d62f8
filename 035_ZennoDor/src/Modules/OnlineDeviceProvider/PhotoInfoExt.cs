using System;
using System.IO;
using DataLoader;
using GarraTix;

namespace ZennoDor.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Photo entry for the loader grid: wraps PhotoInfo with the device identity, the file
    /// descriptor used for size, and the status and progress shown during download.
    /// </summary>
    public class PhotoInfoExt : PhotoInfo
    {
        public ResponseFileItem FileItem;
        public PhotoRequestResult PhotoRequestResult;

        private bool selected;
        private PhotoStatuses _Status;
        private double _Percent;

        private string _DeviceName;
        private string _DeviceNumber;

        public IDataLoader Loader;

        /// <summary>
        /// -1 means the entry is not yet bound to a grid row.
        /// </summary>
        public int RowHandle = -1;

        /// <summary>
        /// Фотография, загруженная с устройства
        /// </summary>
        /// <param name="fileItem">Элемент списка с описанием фотографии [на устройстве]</param>
        /// <param name="serialNo">Серийный номер</param>
        /// <param name="deviceName">Имя устройства</param>
        /// <param name="deviceNumber">Номер устройства</param>
        /// <param name="loader">Загрузчик данных</param>
        public PhotoInfoExt(ResponseFileItem fileItem, Int32 serialNo, string deviceName, String deviceNumber, IDataLoader loader)
        {
            FileItem = fileItem;
            // The first constructor builds an entry for a file already in a download list, so the
            // stored path comes from the file item.
            FullFileName = OnlineDeviceProvider.CorrectPhotoFileName(FileItem);

            DeviceID = serialNo;
            DeviceName = deviceName;
            DeviceNumber = deviceNumber;

            Loader = loader;

            // Camera, time and photo number are copied from the local photo store when it already
            // holds this photo; otherwise they keep their defaults.
            var localItem = Program.PhotoProvider.GetPhoto(this);
            if (localItem != null)
            {
                Camera = localItem.Camera;
                DT = localItem.DT;
                PhotoNo = localItem.PhotoNo;
            }
        }

        /// <summary>
        /// Фотография с устройства
        /// </summary>
        /// <param name="photoListEntry">Элемент списка с описанием фотографии на устройстве</param>
        /// <param name="serialNo">Серийный номер</param>
        /// <param name="deviceName">Имя устройства</param>
        /// <param name="deviceNumber">Номер устройства</param>
        /// <param name="loader">Загрузчик данных</param>
        /// <param name="photoRequestResult">Контейнер с результатами запроса</param>
        public PhotoInfoExt(PhotoListEntry photoListEntry, Int32 serialNo, string deviceName, String deviceNumber, IDataLoader loader, PhotoRequestResult photoRequestResult)
        {
            PhotoRequestResult = photoRequestResult;
            // The file name is derived from the device list entry and serial number, so both
            // constructors name the same photo the same way.
            FullFileName = PhotoExportFileNameConvertor.GetFileName(photoListEntry, serialNo);

            DeviceID = serialNo;
            DeviceName = deviceName;
            DeviceNumber = deviceNumber;

            Loader = loader;

            Camera = photoListEntry.Camera;
            DT = photoListEntry.DT;
            PhotoNo = photoListEntry.Id;

            // A file item is synthesized so FileSizeKB and downloading work the same for photos
            // that exist only on the device.
            FileItem = new ResponseFileItem("", FullFileName)
                           {
                               DeviceID = serialNo,
                               Source = FileSource.Serializer,
                               Length = photoListEntry.Size
                           };
        }

        /// <summary>
        /// Короткая форма имени файла
        /// </summary>
        public string ShortFileName
        {
            get
            {
                return Path.GetFileName(FullFileName);
            }
        }
        /// <summary>
        /// Размер Kb
        /// </summary>
        public double FileSizeKB
        {
            // Example: a Length of 2048 gives 2.0; with no file item the size reads as 0.
            get { return FileItem != null ? FileItem.Length / 1024.0 : 0; }
        }

        /// <summary>
        /// Дата время в локальной временной зоне
        /// </summary>
        public DateTime DateTimeLocal
        {
            get
            {
                return DT.AsLocalDT();
            }
        }

        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                // A photo that is already loaded can never be selected, so assigning true to it
                // stores false. Set Status before Selected, or a later status change leaves a
                // stale selection.
                selected = Status == PhotoStatuses.Loaded ? false : value;
            }
        }
        /// <summary>
        /// Статус фотографии
        /// </summary>
        public PhotoStatuses Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        /// <summary>
        /// Текушее состояние загрузки файла
        /// </summary>
        public double Percent
        {
            get { return _Percent; }
            set { _Percent = value; }
        }
        /// <summary>
        /// Имя устройства, с которого загружена фотография
        /// </summary>
        public string DeviceName
        {
            get { return _DeviceName; }
            set { _DeviceName = value; }
        }
        public string DeviceNumber
        {
            get { return _DeviceNumber; }
            set { _DeviceNumber = value; }
        }

        /// <summary>
        /// Алиас устройства: имя устройства и его номер
        /// </summary>
        public string DeviceAlias
        {
            get
            {
                // The space is added only when a number exists, so "Unit" plus "12" gives "Unit
                // 12", and a missing number gives just "Unit".
                string number = String.IsNullOrEmpty(DeviceNumber) ? "" : " " + DeviceNumber;
                return DeviceName + number;
            }
        }
    }
}
