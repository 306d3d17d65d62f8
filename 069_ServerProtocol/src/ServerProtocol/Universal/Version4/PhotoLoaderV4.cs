// Photos of a version 4 server: the photo list through the photo request (CameraRequest.PhotoRequestRecord.cs
// gives its record, DataTranslatorV4 the PhotoListResponse reply), the photo files from the
// device's Photo catalog through the file request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ServerProtocol.Universal.DataLoaders;
using ServerClient;
using ServerProtocol.Universal.Requests;

namespace ServerProtocol.Universal.Version4
{
    /// <summary>
    /// Photos of a version 4 server.
    /// </summary>
    internal class PhotoLoaderV4 : IPhotoLoader
    {
        private readonly DataLoaderV4 _dataLoader;

        public PhotoLoaderV4(DataLoaderV4 dataLoader)
        {
            _dataLoader = dataLoader;
        }

        public IDataLoader DataLoader => _dataLoader;

        public event EventHandler<PhotoLoadingProgressChangedEventArgs> PhotoLoadingProgressChanged;

        public IEnumerable<PhotoInfo> GetPhotoList(IEnumerable<PhotoRequest> photoRequests, ManualResetEventSlim resetEvent)
        {
            var requests = photoRequests.Select(r => (PhotoRequestV4Base)new DateRangeRequest(r.SerialNumber, PhotoRequestType.Create,
                r.Source == PhotoSource.Local ? CameraType.Local : CameraType.Remote, r.FromDateTime, r.ToDateTime)).ToList();
            if (requests.Count == 0)
                return new PhotoInfo[0];
            return _dataLoader.GetPhotoResponses(requests, resetEvent).SelectMany(response => response.Photos).ToList();
        }

        public IEnumerable<PhotoInfo> GetPhotoFiles(IEnumerable<PhotoInfo> photoInfos, ManualResetEventSlim resetEvent)
        {
            foreach (var photo in photoInfos)
            {
                resetEvent.ThrowCancelIfSet();
                var file = _dataLoader.GetCommonFiles(new[]
                {
                    new CommonFileRequestV4
                    {
                        SerialNumber = photo.DeviceSerial,
                        Username = _dataLoader.Username,
                        CatalogType = DownloadFilesV2CatalogType.Photo,
                        Filename = photo.GetFilename()
                    }
                }, resetEvent).FirstOrDefault();
                yield return file != null ? new PhotoInfo(photo.DeviceSerial, file) : photo;
            }
        }

        public void MakePhoto(int serialNumber, int cameraNum, int cameraType, ManualResetEventSlim resetEvent)
        {
            _dataLoader.GetPhotoResponses(new[]
            {
                new CameraRequest(serialNumber, (CameraType)cameraType, cameraNum)
            }, resetEvent);
        }
    }
}
