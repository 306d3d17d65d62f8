/*
 * Computes and caches per-device parameter mileages from a device's local source files, extending
 * the base tech-control module. CalculateMileages walks the local-file sources in order. It reuses
 * each stored FileMileage whose previous, current and next files still match, recomputes the rest
 * through the shell's tech-control provider, then stores the summed total for the device. Stored
 * mileages are loaded and saved through _mileageIO in the directory of the first local file, which
 * GetPrmMileagesOnDate and GetFullPrmMileages also read. Per-device totals are kept in
 * _devicePrmMileages, filled by CalculateMileages and lazily by GetFullPrmMileages.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.Modules.TechControl;
using ZennoDor.UI.Classes.ModuleProviders;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace ZennoDor.UI.Modules.TechControl
{
	public sealed class TechControl : global::ZennoDor.Modules.TechControl.TechControl
	{
		/// <summary>
		/// Reads and writes the Mileage record for a device directory; the constructor always sets
		/// it to a local-disk implementation.
		/// </summary>
		private readonly IMileageIO _mileageIO;

		public TechControl(GarraTix.IZennoDor shell) : base(shell)
		{
			_mileageIO = new LocalDiskMileageIO();
		}

		/// <summary>
		/// Returns null when no properties-registry module is installed or no matching settings
		/// exist. Otherwise it takes the first settings entry for the device with full inheritance,
		/// finds the read-only directory property selected by name, and returns the read-only
		/// properties whose ParentID is that directory's ID.
		/// </summary>
		public RegistryProperty[]? GetAllPropertyTechControl(Guid device)
		{
			InstalledModule? e = AppBootstrap.AppSettings.propertiesRegistryModule;
			if (e == null)
				return null;

			ElementSources obj = AppBootstrap.AppSettings.CreateElementSources(ElementType.Device, AppBootstrap.AppSettings);
			IAutoGRAPHSettings[]? array = e.getGroupableCommonSettings(device, InheritType.Full, obj.ElementGuids, obj.ElementTreeViewNodes, false, out var _);
			List<IAutoGRAPHSettings[]?> obj2 = new List<IAutoGRAPHSettings[]?> { array };
			if (obj2.Count != 0)
			{
				IAutoGRAPHSettings[]? array2 = obj2[0];
				if ((array2 != null && array2.Length > 0
					&& array2[0] is GrpComSettings grpComSettings) 
					&& grpComSettings.properties != null)
				{
					RegistryProperty? registryProperty = grpComSettings.properties.FirstOrDefault((RegistryProperty p) => p.name == "" && p.IsDirectory && p.IsReadOnly);
					if (registryProperty != null)
						return grpComSettings.properties.Where((RegistryProperty p) => p.ParentID == registryProperty.ID && p.IsReadOnly).ToArray();
				}
			}
			return null;
		}


		/// <summary>
		/// Returns true only if at least one file's mileage was recomputed rather than copied from
		/// the stored record. Returns false with parameter values removed when the device has no
		/// sources, no local-file sources or no directory path. If cancelled before work starts, it
		/// returns false without calling either callback.
		/// </summary>
		public bool CalculateMileages(Guid device, CancellationToken ct, Action<int, Guid> reportProgress, Action<bool, Guid> setIsBusy)
		{
			SourceInfo[] sourcesInfo = _shell.GetSourcesInfo(device);
			if (sourcesInfo == null)
			{
				RemovePrmValues(device);
				return false;
			}
			SourceInfo[] array = sourcesInfo.Where((SourceInfo s) => s.sourceType == SourceType.LocalFile).ToArray();
			if (array.Length == 0)
			{
				RemovePrmValues(device);
				return false;
			}
			SourceInfo start = array.FirstOrDefault();

			string? fileDirectoryPath = GetDirectoryPath(start);

			if (fileDirectoryPath == null)
			{
				RemovePrmValues(device);
				return false;
			}

			byte[] affectCalculationSettingsHash = ((GarraTix.UI.IZennoDor)_shell).GetAffectCalculationSettingsHash(device);
			Mileage mileage = new Mileage(device, affectCalculationSettingsHash);
			
			Mileage? result = _mileageIO.Load(fileDirectoryPath);

			// Stored results are reused only when the settings hash they were made with equals the
			// current one byte for byte; any difference forces every file to be recomputed.
			bool canCopyResultFileMileages = result != null 
				&& affectCalculationSettingsHash.SequenceEqual(result.SettingsHash);

			if (ct.IsCancellationRequested)
				return false;

			bool isNewCalculate = false;

			setIsBusy(true, device);
			reportProgress(0, device);
			Dictionary<string, FileMileage> resultFileMileages = GetFileMileagesByFileName(result);
			SourceInfo? previous = null;
			SourceInfo? current = start;

			// Each file is judged together with its neighbours: previous and current shift one
			// step per pass and next is null for the last file, so a stored entry is reused only
			// if all three files are unchanged.
			for (int i = 0; i < array.Length; i++)
			{
				if (ct.IsCancellationRequested)
				{
					setIsBusy(false, device);
					reportProgress.Invoke(-1, device);
					return false;
				}

				int num = i + 1;
				SourceInfo? next = ((i < array.Length - 1) ? array[num] : null);

				if (!canCopyResultFileMileages
					|| !resultFileMileages.TryGetValue(current.fileName, out FileMileage? fileMileage)
					|| !MatchesFileMileage(previous, current, next, fileMileage))
				{
					fileMileage = CreateFileMileage(device, previous, current, next);
					isNewCalculate = true;
				}

				mileage.AddMileage(fileMileage);

				// Progress is rounded to the nearest percent: with 3 files the first pass gives
				// (int)(33.33 + 0.5) = 33 and the last gives 100.
				reportProgress.Invoke((int)(100.0 * num / array.Length + 0.5), device);
				previous = current;
				current = next;
				// isNewCalculate is never reset, so after the first recomputed file the whole
				// mileage built so far is saved again after each later file as well.
				if (isNewCalculate)
				{
					_mileageIO.Save(mileage, fileDirectoryPath);
				}
				Thread.Sleep(300);
			}

			// Totals are only stored after the loop runs to the end without cancellation.
			_devicePrmMileages[device] = TechControl.CalculateFullMileage(mileage.FileMileages, ct);
			setIsBusy(false, device);
			reportProgress.Invoke(-1, device);
			return isNewCalculate;
		}

		/// <summary>
		/// Keys stored file mileages by their current file name, skipping entries with no
		/// current-file info; a null record gives an empty dictionary, and two entries with the
		/// same file name make ToDictionary throw.
		/// </summary>
		private static Dictionary<string, FileMileage> GetFileMileagesByFileName(Mileage? mileage)
		{
			return mileage?.FileMileages.
				Where((FileMileage p) => p != null && p.CurrDeviceFileInfo != null).
				ToDictionary((FileMileage e) => e.CurrDeviceFileInfo.FileName, (FileMileage e) => e) ?? new Dictionary<string, FileMileage>(0);
		}

		private static bool MatchesFileMileage(SourceInfo? previous, SourceInfo? current, SourceInfo? next, FileMileage value)
		{

			bool result = 
				TechControl.IsSameFile(previous, value.PrevDeviceFileInfo) &&
				TechControl.IsSameFile(current, value.CurrDeviceFileInfo) &&
				TechControl.IsSameFile(next, value.NextDeviceFileInfo);

			return result;
		}

		/// <summary>
		/// Two missing files match; one missing and one present do not. Otherwise files match when
		/// the whole seconds of the write time within the day and the lengths are equal, so the
		/// calendar date of the write is not compared.
		/// </summary>
		private static bool IsSameFile(SourceInfo? device, DeviceFileInfo? deviceFileInfo)
		{
			if (device == null && deviceFileInfo == null)
				return true;

			if (device != null && deviceFileInfo != null)
				return (int)device.fileWriteDateTime.TimeOfDay.TotalSeconds == (int)deviceFileInfo.FileLastModifiedTime.TimeOfDay.TotalSeconds && 
					device.fileLength == deviceFileInfo.FileSize;
			
			return false;
		}

		/// <summary>
		/// Snapshots the three neighbouring files and asks the shell's tech-control provider for
		/// parameter values over the current file with its neighbours, stamping each parameter with
		/// the current UTC time and the report's start and end.
		/// </summary>
		private FileMileage CreateFileMileage(Guid device, SourceInfo? prev, SourceInfo current, SourceInfo? next)
		{
			var prevDeviceFileInfo = TechControl.CreateDeviceFileInfo(prev);
			var currDeviceFileInfo = TechControl.CreateDeviceFileInfo(current);
			var nextDeviceFileInfo = TechControl.CreateDeviceFileInfo(next);

			var calculateResult = ((TechControlProvider)_shell.TechControl).GetParameterValues(device, prev, current, next);
			return new FileMileage(prevDeviceFileInfo, currDeviceFileInfo, nextDeviceFileInfo, 
				calculateResult.reportTimeSpan.startDateTime, calculateResult.reportTimeSpan.endDateTime, 
				calculateResult.prmsValues.Select(p => new PrmMileage(p.Key, DateTime.UtcNow, p.Value)).ToArray());
		}


		/// <summary>
		/// Uses the directory of the device's first local-file source, or returns null when there
		/// is none.
		/// </summary>
		private string? GetFileDirectoryPath(Guid device)
		{
			SourceInfo[] sourcesInfo = _shell.GetSourcesInfo(device);
			SourceInfo[] array;
			if (sourcesInfo == null || (array = sourcesInfo.
				Where((SourceInfo s) => s.sourceType == SourceType.LocalFile).ToArray()
				).Length == 0)
			{
				return null;
			}
			return GetDirectoryPath(array.FirstOrDefault());
		}

		private static string? GetDirectoryPath(SourceInfo? sourceInfo)
		{
			if (sourceInfo != null)
				return Path.GetDirectoryName(sourceInfo.fullFileName);

			return null;
		}

		/// <summary>
		/// Returns an empty array when there is no directory, no stored record, or the record has
		/// no file mileages.
		/// </summary>
		public PrmMileage[] GetPrmMileagesOnDate(Guid device, DateTime date, CancellationToken ct)
		{
			string? fullDirectoryFileName = GetFileDirectoryPath(device);
			if (fullDirectoryFileName == null)
				return Array.Empty<PrmMileage>();

			Mileage? mileage = _mileageIO.Load(fullDirectoryFileName);
			if (mileage == null || !mileage.FileMileages.Any())
				return Array.Empty<PrmMileage>();

			return CalculatePrmMileagesOnDate(device, mileage.FileMileages, date, ct);
		}

		/// <summary>
		/// Starts every parameter name seen in any file at a null value for the date, so dates
		/// before the first file's start or after the last file's end return all names with null
		/// values.
		/// </summary>
		private PrmMileage[] CalculatePrmMileagesOnDate(Guid device, FileMileage[] fileMileages, DateTime date, CancellationToken ct)
		{
			Dictionary<string, PrmMileage> oldValues = (from e in fileMileages.SelectMany((FileMileage m) => m.Parameters)
														 select e.Name).Distinct().ToDictionary((string e) => e, (string p)
														 => new PrmMileage(p, date, null));


			FileMileage? firstFileMileage = fileMileages.FirstOrDefault();
			if (firstFileMileage != null && date < firstFileMileage.StartDate)
			{
				return oldValues.Values.ToArray();
			}

			FileMileage? lastFileMileage = fileMileages.LastOrDefault();
			if (lastFileMileage != null && date > lastFileMileage.EndDate)
			{
				return oldValues.Values.ToArray();
			}

			FileMileage[] array = fileMileages;

			// Relies on files being in chronological order, since the loop stops at the first file
			// that starts after the date. Files that end at or before the date add their stored
			// totals. The file containing the date is recomputed from its source up to that date,
			// and is skipped if its source is no longer listed.
			for (int i = 0; i < array.Length; i++)
			{
				FileMileage fileMileage = array[i];

				if (ct.IsCancellationRequested)
					break;
				if (date < fileMileage.StartDate)
					break;

				PrmMileage[] mileages;
				if (fileMileage.StartDate <= date && date < fileMileage.EndDate)
				{
					SourceInfo? srcInfo = _shell.GetSourcesInfo(device).FirstOrDefault((SourceInfo s) => s.fileName == fileMileage.CurrDeviceFileInfo.FileName);
					if (srcInfo == null)
						continue;

					mileages = ((TechControlProvider)_shell.TechControl).GetParameterValues(device, null, srcInfo, null, null, date).prmsValues
						.Select(p => new PrmMileage(p.Key, date, p.Value)).ToArray();
				}
				else
				{
					mileages = fileMileage.Parameters;
				}

				for (int j = 0; j < mileages.Length; j++)
				{
					PrmMileage prmMileage = mileages[j];
					if (ct.IsCancellationRequested)
						break;
					// The first value for a name replaces the null and later ones are added, with
					// a null value counted as zero; for example 5, then null, then 3 gives 8.
					if (!oldValues[prmMileage.Name].Value.HasValue)
						oldValues[prmMileage.Name].Value = prmMileage.Value;
					else
						oldValues[prmMileage.Name].Value += prmMileage.Value ?? 0;
					
				}
			}


			return oldValues.Values.ToArray();

		}


		/// <summary>
		/// Serves the cached total for the device if present; otherwise it loads the stored record,
		/// computes the total and caches it. Null results are not cached, so a later call tries
		/// again.
		/// </summary>
		public override PrmMileagesOnPeriod? GetFullPrmMileages(Guid device, CancellationToken ct)
		{
			if (!_devicePrmMileages.ContainsKey(device))
			{
				string? deviceFileStorageDirectory = GetFileDirectoryPath(device);
				if (deviceFileStorageDirectory == null)
					return null;

				Mileage? mileage = _mileageIO.Load(deviceFileStorageDirectory);
				if (mileage == null)
					return null;

				PrmMileagesOnPeriod? fullMileage = TechControl.CalculateFullMileage(mileage.FileMileages, ct);
				if (fullMileage == null)
					return null;

				return _devicePrmMileages[device] = fullMileage;
			}
			return _devicePrmMileages[device];
		}

	}
}
