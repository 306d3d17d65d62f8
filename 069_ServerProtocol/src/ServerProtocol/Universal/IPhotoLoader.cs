namespace ServerProtocol.Universal
{
    /// <summary>
    /// Класс для работы с фотографиями.
    /// </summary>
    public interface IPhotoLoader
    {
        /// <summary>
        /// Класс для загрузки данных с сервера.
        /// </summary>
        IDataLoader DataLoader { get; }

        /// <summary>
        /// Событие, возникающее при смене статуса загрузки фотографий.
        /// </summary>
        event System.EventHandler<PhotoLoadingProgressChangedEventArgs> PhotoLoadingProgressChanged;


        /// <summary>
        /// Получает информацию о фотофайлах.
        /// </summary>
        System.Collections.Generic.IEnumerable<PhotoInfo> GetPhotoList(System.Collections.Generic.IEnumerable<Requests.PhotoRequest> photoRequests, System.Threading.ManualResetEventSlim resetEvent);

        /// <summary>
        /// Получает информацию о файлах (заполняет информацию о файле).
        /// </summary>
        System.Collections.Generic.IEnumerable<PhotoInfo> GetPhotoFiles(System.Collections.Generic.IEnumerable<PhotoInfo> photoInfos, System.Threading.ManualResetEventSlim resetEvent);

        /// <summary>
        /// Asks the device to take a photo. cameraType is passed as an int holding a CameraType
        /// code: Remote = 0, Local = 1.
        /// </summary>
        void MakePhoto(int serialNumber, int cameraNum, int cameraType, System.Threading.ManualResetEventSlim resetEvent);
    }
}
