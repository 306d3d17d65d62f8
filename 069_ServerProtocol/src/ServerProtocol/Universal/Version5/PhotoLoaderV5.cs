/*
 * Fetches photo lists and photo files from the server for devices identified by serial number, and
 * sends the take-photo command. GetPhotoList splits requests by PhotoSource and hands each group
 * to a polling loop that repeats the list request every RequestPeriod ms until each device
 * answers, fails or runs out of retries. GetPhotoFiles keeps a tree of still-missing shots keyed
 * by serial and source, resends what remains in portions each round, and removes shots as their
 * data or a not-found status arrives. Both loops are lazy iterators, so no request is sent until
 * the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ServerProtocol.Universal.DataLoaders;
using ServerProtocol.Universal.Requests;

namespace ServerProtocol.Universal.Version5
{
	/// <summary>
	/// Photo Loader for ProtocolV05.
	/// Note: not thread safety
	/// </summary>
	internal class PhotoLoaderV5 : IPhotoLoader
	{
		private const string SuffixGetPhotoInfos = "/files/get/devshotlist";
		private const string SuffixGetPhotos = "/files/get/devshotfile";
		/// <summary>
		/// Number of DeviceNotReplied answers after which a device is dropped from photo list
		/// polling: with 3, the third such answer removes it.
		/// </summary>
		private const int MaxCountErrors = 3;
		/// <summary>
		/// Pause in milliseconds between polling rounds in both loops; the first round is sent
		/// without waiting.
		/// </summary>
		private const int RequestPeriod = 1500;
		/// <summary>
		/// Maximum shots per file request; 120 shots of one device and source go out as portions of
		/// 50, 50 and 20.
		/// </summary>
		private const int PortionSize = 50;

		public IDataLoader DataLoader => _dataLoader;
		private readonly ServerClient.ServerAdapter _dataLoader;
		public event EventHandler<PhotoLoadingProgressChangedEventArgs> PhotoLoadingProgressChanged;

		internal PhotoLoaderV5(ServerClient.ServerAdapter dataLoader)
		{
			_dataLoader = dataLoader;
		}

		public void MakePhoto(int serialNumber, int cameraNum, int cameraType,
			ManualResetEventSlim resetEvent)
		{
			// The camera type is doubled before it goes into the command, so cameraNum 3 with
			// cameraType 1 yields "PHOTOMAKE=3,2;".
			cameraType *= 2;

			string command = $"PHOTOMAKE={cameraNum},{cameraType};";
			DeviceCommandResponse response = DataLoader.GetDeviceManager()
				.SendCommand(new DeviceCommandRequest(serialNumber, new[] { command }), resetEvent);
		}

		public IEnumerable<PhotoInfo> GetPhotoList(IEnumerable<PhotoRequest> photoRequests,
			ManualResetEventSlim resetEvent)
		{
			var photoRequestList = photoRequests.ToList();
			// Sources are visited in the enum's declared order, so results come grouped by source;
			// requests whose Source is not one of the enum's values are never sent.
			foreach (PhotoSource photoSource in Enum.GetValues(typeof(PhotoSource)))
			{
				List<PhotoRequest> requests = photoRequestList.Where(request =>
					request.Source == photoSource).ToList();
				if (!requests.Any())
				{
					continue;
				}

				IEnumerable<PhotoInfo> photoInfos = GetPhotoListBySource(requests, resetEvent);
				foreach (PhotoInfo photoInfo in photoInfos)
				{
					yield return photoInfo;
				}
			}
		}

		/// <inheritdoc cref="IPhotoLoader.GetPhotoFiles"/>
		public IEnumerable<PhotoInfo> GetPhotoFiles(IEnumerable<PhotoInfo> photoInfos,
			ManualResetEventSlim resetEvent)
		{
			if (resetEvent == null)
			{
				resetEvent = new ManualResetEventSlim();
			}
			bool firstRequest = true;
			var photoInfoList = photoInfos.ToList();

			// Pending shots keyed by device serial, then by source; entries are removed as they
			// resolve, and the loop ends once the tree is empty.
			var requestTree = photoInfoList.GroupBy(pi => pi.DeviceSerial).ToDictionary(
				snGroup => snGroup.Key, 
				snGroup => snGroup.GroupBy(pi => pi.Source).ToDictionary(
					sourceGroup => sourceGroup.Key, sourceGroup => sourceGroup.ToList()));

			
			while (requestTree.Any())
			{
				if (!firstRequest)
				{
					// Wait returns as soon as the event is set, so the check below can stop the
					// loop without sitting out the full RequestPeriod.
					resetEvent.Wait(RequestPeriod);
				}
				resetEvent.ThrowCancelIfSet();
				firstRequest = false;
				// Requests are rebuilt each round from what is still in the tree, so only
				// unresolved shots are asked for again.
				var requests = new List<PhotoFilesRequest>();
				foreach (var requestsOfDevice in requestTree)
				{
					foreach (var requestOfDeviceSource in requestsOfDevice.Value)
					{
						requests.Add(new PhotoFilesRequest
						{
							SerialNumber = requestsOfDevice.Key,
							Source = requestOfDeviceSource.Key,
							Shots = requestOfDeviceSource.Value.Select(pi => new PhotoFileRequest(pi)).ToArray()
						});
					}
				}
				foreach (PhotoInfoResponse response in GetPhotoFilePortionwise(requests, resetEvent))
				{
					if (response.Result == PhotoInfoResult.Ok)
					{
						var shots = response.Shots.Select(internalPhotoInfo =>
							new PhotoInfo(response.SerialNumber, response.Source, internalPhotoInfo));
						var updatedProgress = new List<PhotoInfo>();
						foreach (PhotoInfo shot in shots)
						{
							// A shot is settled once it carries data or the server reports it
							// NotFound; anything else is still loading and stays in the tree for
							// the next round.
							if (shot.Data != null || shot.Status == PhotoLoadingStatus.NotFound)
							{
								Dictionary<PhotoSource, List<PhotoInfo>> infosOfDevice = requestTree[response.SerialNumber];
								List<PhotoInfo> infosOfSource = infosOfDevice[response.Source];
								// Matching relies on PhotoInfo.Equals; a returned shot that
								// matches no pending entry is still yielded or logged but removes
								// nothing.
								int index = infosOfSource.FindIndex(info => info.Equals(shot));
								if (index >= 0)
								{
									infosOfSource.RemoveAt(index);
									// Emptied source lists and then emptied devices are pruned, so
									// requestTree.Any() reflects only work that is left.
									if (!infosOfSource.Any())
									{
										infosOfDevice.Remove(response.Source);
										if (!infosOfDevice.Any())
										{
											requestTree.Remove(response.SerialNumber);
										}
									}
								}

								if (shot.Data != null)
								{
									yield return shot;
								}
								else
								{
									TraceLogger.Logger.Trace($"Photo file not found: {response.SerialNumber}, {response.Result}, {shot.ShotDateTime}");
								}
							}
							else
							{
								updatedProgress.Add(shot);
							}
						}
						if (updatedProgress.Any())
						{
							// Progress is reported once per response and carries only that
							// response's shots that are not yet settled.
							OnPhotoLoadingProgressChanged(new PhotoLoadingProgressChangedEventArgs(updatedProgress));
						}
					}
					else
					{
						// Any non-Ok result drops every pending shot of that device and source, so
						// they are not requested again.
						Dictionary<PhotoSource, List<PhotoInfo>> infosOfDevice = requestTree[response.SerialNumber];
						infosOfDevice.Remove(response.Source);
						if (!infosOfDevice.Any())
						{
							requestTree.Remove(response.SerialNumber);
						}
					}
				}
			}
		}

		// При изменении изменить и в PhotoLoaderV6
		private IEnumerable<PhotoInfo> GetPhotoListBySource(IList<PhotoRequest> photoRequests,
			ManualResetEventSlim resetEvent)
		{
			if (resetEvent == null)
			{
				resetEvent = new ManualResetEventSlim();
			}
			bool firstRequest = true;
			// Keyed by serial number, so a serial that appears twice in photoRequests makes
			// ToDictionary throw ArgumentException.
			var requests = photoRequests.ToDictionary(
				request => request.SerialNumber, request => new PhotoInfoRequest(request));
			var errors = photoRequests.ToDictionary(request => request.SerialNumber, request => 0);
			while (requests.Any())
			{
				if (!firstRequest)
				{
					resetEvent.Wait(RequestPeriod);
				}
				resetEvent.ThrowCancelIfSet();
				firstRequest = false;
				List<PhotoInfoResponse> responses = GetPhotoInfos(requests.Values, resetEvent);
				foreach (PhotoInfoResponse photoInfoResponse in responses)
				{
					int serialNumber = photoInfoResponse.SerialNumber;
					// Removing a serial ends polling for that device; results that are not removed
					// here, such as ListNotLoaded or any value without a case, keep the device in
					// the next round.
					switch (photoInfoResponse.Result)
					{
						case PhotoInfoResult.AccessDenied:
						case PhotoInfoResult.VirtualPairFailed:
						case PhotoInfoResult.DeviceNotConnected:
							requests.Remove(serialNumber);
							break;
						case PhotoInfoResult.DeviceNotReplied:
							if (++errors[serialNumber] >= MaxCountErrors)
							{
								requests.Remove(serialNumber);
							}
							break;
						case PhotoInfoResult.Ok:
						case PhotoInfoResult.LoadingList:
							var shots = photoInfoResponse.Shots.Select(internalPhotoInfo =>
								new PhotoInfo(photoInfoResponse.SerialNumber, photoInfoResponse.Source, internalPhotoInfo));
							foreach (PhotoInfo photoInfo in shots)
							{
								yield return photoInfo;
							}
							// LoadingList is treated like Ok: the shots returned so far are
							// yielded and the device is not polled again.
							requests.Remove(serialNumber);
							break;
						case PhotoInfoResult.ListNotLoaded:
							// Ничего не делаем, будем повторять запрос каждые 1,5 сек
							break;
					}
				}
			}
		}

		private List<PhotoInfoResponse> GetPhotoInfos(IEnumerable<PhotoInfoRequest> requests,
			ManualResetEventSlim resetEvent)
		{
			return _dataLoader.GetObjects<PhotoInfoRequest, PhotoInfoResponse>(
				SuffixGetPhotoInfos, requests, false, resetEvent);
		}
		
		private IEnumerable<PhotoInfoResponse> GetPhotoFilePortionwise(
			List<PhotoFilesRequest> requests, ManualResetEventSlim resetEvent)
		{
			foreach (PhotoFilesRequest photoFilesRequest in requests)
			{
				// Portions are sent one at a time, and their responses are yielded before the next
				// portion is requested.
				foreach (PhotoFileRequest[] portion in photoFilesRequest.Shots.ToChunk(PortionSize))
				{
					var portionRequest = new PhotoFilesRequest
					{
						SerialNumber = photoFilesRequest.SerialNumber,
						Source = photoFilesRequest.Source,
						Shots = portion
					};
					foreach (PhotoInfoResponse commonFile in
						GetPhotoFiles(new[] { portionRequest }, resetEvent))
					{
						yield return commonFile;
					}
				}
			}
			
		}

		private List<PhotoInfoResponse> GetPhotoFiles(IEnumerable<PhotoFilesRequest> requests,
			ManualResetEventSlim resetEvent)
		{
			return _dataLoader.GetObjects<PhotoFilesRequest, PhotoInfoResponse>(
				SuffixGetPhotos, requests, false, resetEvent);
		}

		protected virtual void OnPhotoLoadingProgressChanged(PhotoLoadingProgressChangedEventArgs e)
		{
			PhotoLoadingProgressChanged?.Invoke(this, e);
		}
	}
}
