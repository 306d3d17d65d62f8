/*
 * Fetches device photos through a server adapter in two phases: listing the shots available per
 * device and source, then downloading the shot data. GetPhotoList splits requests by PhotoSource
 * and hands each group to LoadPhotoList, which polls until every serial number has a final answer.
 * GetPhotoFiles keeps a serial→source→pending-shots map and keeps requesting whatever is still
 * pending, in chunks, raising PhotoLoadingProgressChanged for shots not yet ready. Both polling
 * loops pause up to 1500 ms between rounds on the caller's reset event and check it for
 * cancellation before each round. Results are iterators, so nothing is sent until the caller
 * enumerates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ServerProtocol;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;

namespace ServerClient
{
    internal partial class PhotoLoader : IPhotoLoader
    {

        // ReSharper disable once InconsistentNaming
        private const string PHOTO_LIST_URI = @"/files/get/devshotlist";
        // ReSharper disable once InconsistentNaming
        private const string PHOTO_FILE_URI = @"/files/get/devshotfile";
        // ReSharper disable once InconsistentNaming
        private const int PHOTO_NOT_EXIST_MAX = 3;
        // ReSharper disable once InconsistentNaming
        private const int PHOTO_LOAD_WAITING = 1500;
        // ReSharper disable once InconsistentNaming
        private const int PHOTO_LIST_MAX_COUNT = 50;

        /// <summary>
        /// The same adapter sends all requests and is exposed as DataLoader.
        /// </summary>
        private readonly ServerAdapter m_rpcService;

        /// <summary>
        /// Backing delegate for the explicit event accessors; GetPhotoFiles copies it to a local
        /// before invoking.
        /// </summary>
        private EventHandler<PhotoLoadingProgressChangedEventArgs> m_photoLoadingProgressChanged;


        internal PhotoLoader(ServerAdapter rpcService)
        {
            this.m_rpcService = rpcService;
        }


        public IDataLoader DataLoader
        {
            get { return this.m_rpcService; }
        }

        public event EventHandler<PhotoLoadingProgressChangedEventArgs> PhotoLoadingProgressChanged
        {
            add { this.m_photoLoadingProgressChanged += value; }
            remove { this.m_photoLoadingProgressChanged -= value; }
        }


        public void MakePhoto(int serialNumber, int cameraNum, int cameraType, ManualResetEventSlim resetEvent)
        {
            // The camera type is doubled before formatting, so cameraNum 2 and cameraType 1
            // produce "CPHOTO,2,2".
            cameraType = cameraType*2;
            var command = string.Format("CPHOTO,{0},{1}", cameraNum, cameraType);
            var cResponse = this.DataLoader.GetDeviceManager().SendCommand(new DeviceCommandRequest(serialNumber, new[] { command }), resetEvent);
        }


        /// <summary>
        /// Because this is an iterator, the requests are materialized only on first enumeration.
        /// Sources with no requests are skipped.
        /// </summary>
        public IEnumerable<PhotoInfo> GetPhotoList(IEnumerable<PhotoRequest> photoRequests, ManualResetEventSlim resetEvent)
        {
            var requestList = photoRequests.ToList();

            // Enum.GetValues returns the values sorted by their underlying value, so sources are
            // queried one after another in that order.
            foreach (var source in Enum.GetValues(typeof(PhotoSource)).Cast<PhotoSource>())
            {
                var sourceRequests = requestList.Where(r => r.Source == source).ToList();
                if (!sourceRequests.Any()) continue;

                foreach (var photoInfo in LoadPhotoList(sourceRequests, resetEvent))
                {
                    yield return photoInfo;
                }
            }
        }

        public IEnumerable<PhotoInfo> GetPhotoFiles(IEnumerable<PhotoInfo> photoInfos, ManualResetEventSlim resetEvent)
        {
            // With a null event a new unset one is used, so each later Wait runs its full timeout.
            if (resetEvent == null) resetEvent = new ManualResetEventSlim();

            var waitProcessNeeded = false;

            var sCollection = photoInfos.ToList();

            // Entries are removed as shots resolve and empty levels are pruned, so the loop ends
            // once every shot has an answer or its group has failed.
            var sourceArray = sCollection.GroupBy(photoInfo => photoInfo.DeviceSerial).ToDictionary(
                e => e.Key,
                e => e.GroupBy(photoInfo => photoInfo.Source).ToDictionary(
                    e1 => e1.Key, e1 => e1.ToList()));

            while (sourceArray.Any())
            {
                // The first round runs at once; later rounds wait up to 1500 ms, returning early
                // if the event is set.
                if (waitProcessNeeded) resetEvent.Wait(PHOTO_LOAD_WAITING);

                resetEvent.ThrowCancelIfSet();

                waitProcessNeeded = true;

                // The request is rebuilt each round from what is still pending, so resolved shots
                // are not asked for again.
                var requestList = new List<PhotoShotsRequest>();
                foreach (var srcArray in sourceArray)
                {
                    foreach (var src in srcArray.Value)
                    {
                        requestList.Add(new PhotoShotsRequest
                        {
                            SerialNumber = srcArray.Key,
                            Source = src.Key,
                            Shots = src.Value.Select(ph => new PhotoShot(ph)).ToArray()
                        });
                    }
                }

                var readyCollection = SendRequestsByBatches(requestList, resetEvent);

                foreach (var command in readyCollection)
                {
                    var jCommand = command;
                    // Any result other than OK drops the whole serial/source group, and its
                    // pending shots are neither retried nor yielded.
                    if (jCommand.Result == DeviceListStatus.OK)
                    {
                        // Null Shots counts as an empty answer; nothing is removed, so the group
                        // is requested again next round.
                        var shots = jCommand.Shots ?? new PhotoShot2[0];

                        var photoList = new List<PhotoInfo>();

                        foreach (var photoInfo in shots.Select(shot => new PhotoInfo
                        {
                            DeviceSerial = jCommand.SerialNumber,
                            Source = jCommand.Source,
                            ShotDateTime = shot.DateTime,
                            Data = shot.Block != null ? Convert.FromBase64String(shot.Block) : null,
                            Status = (shot.Error == null) ? PhotoLoadingStatus.LoadingSuccessful : PhotoLoadingStatus.LoadingError
                        }))
                        {

                            // A shot is resolved when it carries data or reports an error. It is
                            // matched by ShotDateTime, and only the first pending entry with that
                            // time is removed.
                            if (photoInfo.Data != null || photoInfo.Status == PhotoLoadingStatus.LoadingError)
                            {
                                var photoList1 = sourceArray[jCommand.SerialNumber][jCommand.Source];
                                var photoIndex = photoList1.FindIndex(p => p.ShotDateTime == photoInfo.ShotDateTime);
                                // If no pending entry has that time, the map is left unchanged.
                                if (photoIndex >= 0)
                                {
                                    photoList1.RemoveAt(photoIndex);
                                    // Emptied lists and serials are pruned, which is what lets the
                                    // while condition end.
                                    if (!photoList1.Any())
                                    {
                                        sourceArray[jCommand.SerialNumber].Remove(jCommand.Source);
                                        if (!sourceArray[jCommand.SerialNumber].Any())
                                            sourceArray.Remove(jCommand.SerialNumber);
                                    }
                                }
                            }

                            if (photoInfo.Data != null)
                            {
                                yield return photoInfo;
                            }
                            else if (photoInfo.Status == PhotoLoadingStatus.LoadingError)
                            {
                                // Errored shots are only traced, not yielded.
                                AppLogging.Logger.Trace(string.Format("photo null {0} {1} {2}", jCommand.SerialNumber, jCommand.Result, photoInfo.ShotDateTime));
                            }
                            else
                            {
                                // Shots with neither data nor error stay pending and are reported
                                // through the progress event.
                                photoList.Add(photoInfo);
                            }
                        }


                        var photoList2 = photoList.Where(
                                photoInfo => photoInfo.Data == null).
                                ToList();

                        if (photoList2.Any())
                        {
                            // The local copy keeps an unsubscribe between the null check and the
                            // call from leaving a null delegate to invoke.
                            var handler = m_photoLoadingProgressChanged;
                            if (handler != null)
                                handler(this, new PhotoLoadingProgressChangedEventArgs(photoList2));
                        }


                    }
                    else
                    {
                        sourceArray[jCommand.SerialNumber].Remove(jCommand.Source);
                        if (!sourceArray[jCommand.SerialNumber].Any())
                            sourceArray.Remove(jCommand.SerialNumber);
                    }
                }

            }
        }



        /// <summary>
        /// One PhotoQuery per serial number is polled until that serial ends. ToDictionary throws
        /// if two requests for the same source share a serial number.
        /// </summary>
        private IEnumerable<PhotoInfo> LoadPhotoList(IList<PhotoRequest> photoRequests, ManualResetEventSlim resetEvent)
        {
            if (resetEvent == null) resetEvent = new ManualResetEventSlim();

            var waitProcessNeeded = false;

            var sourceArray = photoRequests.ToDictionary(pRequest => pRequest.SerialNumber, 
                pRequest => new PhotoQuery(pRequest));

            // Counts FileNotExist answers per serial number to bound retries.
            var notExistCount = photoRequests.ToDictionary(
                pRequest => pRequest.SerialNumber, pRequest => 0);

            while (sourceArray.Any())
            {
                if (waitProcessNeeded)
                    resetEvent.Wait(PHOTO_LOAD_WAITING);

                resetEvent.ThrowCancelIfSet();

                waitProcessNeeded = true;

                var readyCollection = SendRequests(sourceArray.Values, resetEvent);

                foreach (var command in readyCollection)
                {
                    var jCommand = command;
                    var serialNumber = jCommand.SerialNumber;
                    switch (jCommand.Result)
                    {
                        case DeviceListStatus.OK:
                        // ListPartial is treated like OK: the listed shots are yielded as
                        // InitSuccessful and the serial is not polled again.
                        case DeviceListStatus.ListPartial:
                            var shots = jCommand.Shots ?? new PhotoShot2[0];

                            foreach (var photoInfo in shots.Select(shot => new PhotoInfo
                            {
                                DeviceSerial = jCommand.SerialNumber,
                                Source = jCommand.Source,
                                ShotDateTime = shot.DateTime,
                                SizeKb = shot.Size,
                                Status = PhotoLoadingStatus.InitSuccessful
                            }))
                            {
                                yield return photoInfo;
                            }
                            sourceArray.Remove(serialNumber);
                            break;

                        case DeviceListStatus.FileNotExist:
                            // With the limit of 3, the first two FileNotExist answers keep the
                            // serial for another round after the wait; the third drops it without
                            // yielding anything.
                            ++notExistCount[serialNumber];
                            if (notExistCount[serialNumber] >= PHOTO_NOT_EXIST_MAX)
                            {
                                sourceArray.Remove(serialNumber);
                            }
                            break;

                        // These statuses end polling for the serial. A status not listed in this
                        // switch leaves the serial in the map, so it is queried again next round.
                        case DeviceListStatus.Error:
                        case DeviceListStatus.DeviceNotFound:
                        case DeviceListStatus.DeviceOffline:
                            sourceArray.Remove(serialNumber);
                            break;
                    }

                }

            }
        }

        /// <summary>
        /// Each request's shots are split with ToChunk using a size of 50. Each chunk is sent as
        /// its own single request with the same serial and source. Because this is an iterator, the
        /// next chunk is sent only after the caller has consumed the responses to the previous one.
        /// </summary>
        private IEnumerable<PhotoResponse> SendRequestsByBatches(List<PhotoShotsRequest> requests, ManualResetEventSlim resetEvent)
        {
            foreach (var request in requests)
            {
                foreach (var shots in request.Shots.ToChunk(PHOTO_LIST_MAX_COUNT))
                {
                    var batchRequest = new PhotoShotsRequest
                    {
                        SerialNumber = request.SerialNumber,
                        Source = request.Source,
                        Shots = shots
                    };

                    foreach (var response in SendRequests(new[] { batchRequest }, resetEvent))
                    {
                        yield return response;
                    }
                }
            }
        }
    }
}
