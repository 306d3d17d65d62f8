/*
 * Extends the tech-control module with mileage calculation for a device's file sources and reading
 * back the results. CalculateMileages walks the file sources in order and computes one FileMileage
 * per file from the file and its two neighbours. It reuses a stored result when the settings hash
 * and the attributes of all three files still match. After each changed file it saves the whole
 * Mileage through _mileageIO, and at the end it caches the full per-parameter mileage in
 * _devicePrmMileages. GetFullPrmMileages and GetPrmMileagesOnDate read that cache or the stored
 * Mileage. GetAllPropertyTechControl separately returns the tech-control settings of a device
 * group.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.Messages;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.Modules.TechControl;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Classes.ModuleProviders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ZennoDor.UI.Modules.TechControl
{
	/// <summary>
	/// Модуль TechControl.
	/// </summary>
	public sealed class TechControl : ZennoDor.Modules.TechControl.TechControl
	{
		/// <summary>
		/// Loads and saves a device's Mileage, keyed by the device folder path; the calculation and
		/// both read paths share it.
		/// </summary>
		private readonly IMileageIO _mileageIO;

		/// <summary>
		/// Конструктор модуля.
		/// </summary>
		/// <param name="shell"></param>
		public TechControl(GarraTix.IZennoDor shell)
			: base(shell)
		{
			_mileageIO = new LocalDiskMileageIO();
		}

		/// <summary>
		/// Создает массив с настройками раздела тех. контроля у всех устройств указанной группы.
		/// </summary>
		/// <param name="device">Ид группы устройств.</param>
		/// <returns>Массив с настройками раздела тех. контроля у всех устройств группы или null, если таких нет.</returns>
		public RegistryProperty[] GetAllPropertyTechControl(Guid device)
		{
			//Ищем модуль, предоставляющий реестр настроек.
			InstalledModule registryProvider = global::AppBootstrap.Settings.propertiesRegistryModule;
			// Without a properties-registry module there are no settings to search, so the result
			// is null, not an empty array.
			if (registryProvider == null)
			{
				return null;
			}

			ElementSources elementSources = global::AppBootstrap.Settings.CreateElementSources(ElementType.Group, (GlobalSettings)global::AppBootstrap.Settings);

			IAutoGRAPHSettings[] commonSettings = registryProvider.getGroupableCommonSettings(device, InheritType.All, elementSources.ElementGuids, elementSources.ElementTreeViewNodes, false, out bool isInherited);
			List<IAutoGRAPHSettings[]> destPropertiesList = new List<IAutoGRAPHSettings[]> { commonSettings };
			if (destPropertiesList == null ||
				destPropertiesList.Count == 0)
			{
				return null;
			}

			// The list always holds exactly the one commonSettings array, which may itself be
			// null.
			IAutoGRAPHSettings[] destProperties = destPropertiesList[0];
			if (destProperties == null ||
				destProperties.Length == 0 ||
				!(destProperties[0] is GrpComSettings grpComSettings)
				|| grpComSettings.properties == null)
			{
				return null;
			}
			// The tech-control section is found as a read-only directory entry with exactly this
			// name; a renamed or writable entry yields null.
			RegistryProperty techControlFolderTemp = grpComSettings.properties.FirstOrDefault(x =>
				x.name == "Технический контроль" &&
				x.IsDirectory &&
				x.IsReadOnly);
			if (techControlFolderTemp == null)
			{
				return null;
			}

			// Only direct, read-only children of that folder are returned, so deeper nested
			// entries are left out; this can be an empty array.
			return grpComSettings.properties.Where(x =>
				x.ParentID == techControlFolderTemp.ID &&
				x.IsReadOnly)
				.ToArray();
		}

		/// <summary>
		/// Вычисляет пробеги устройства группы.
		/// </summary>
		/// <param name="device">Ид группы устройств.</param>
		/// <param name="ct">Токен отмены задачи.</param>
		/// <param name="reportProgress">Метод для возвращения процента обработки.</param>
		/// <param name="setIsBusy">Метод для отметки об окончании расчетов.</param>
		/// <returns>true, если в результате выполнения метода значения параметров пробега были изменены; false - в противном случае.</returns>
		public bool CalculateMileages(Guid device, CancellationToken ct, Action<int, Guid> reportProgress, Action<bool, Guid> setIsBusy)
		{
			SourceInfo[] sourcesInfo = _shell.GetSourcesInfo(device);
			if (sourcesInfo == null)
			{
				// Without sources, file sources or a folder for the first file there is nothing to
				// calculate: RemovePrmValues is called and false is returned.
				RemovePrmValues(device);
				return false;
			}

			SourceInfo[] fileSources = sourcesInfo.Where(x => x.sourceType == SourceType.File).ToArray();
			if (fileSources.Length == 0)
			{
				RemovePrmValues(device);
				return false;
			}

			SourceInfo firstSource = fileSources.FirstOrDefault();
			string deviceFolderName = GetDeviceRootFolder(firstSource);
			if (deviceFolderName == null)
			{
				RemovePrmValues(device);
				return false;
			}

			// Hash of the settings that affect the calculation; it is stored with the Mileage so a
			// later run can tell whether cached results are still valid.
			byte[] mileageInfluenceSettingsHash = ((GarraTix.UI.IZennoDor)_shell).GetAffectCalculationSettingsHash(device);

			Mileage mileage = new Mileage(device, mileageInfluenceSettingsHash);

			Mileage loadedMileage = _mileageIO.Load(deviceFolderName);
			// False when nothing was stored or the stored hash differs, which forces every file to
			// be recalculated.
			bool compareSettingsHash = loadedMileage is not null && mileageInfluenceSettingsHash.SequenceEqual(loadedMileage.SettingsHash);

			// Cancellation here returns before setIsBusy or reportProgress is ever called.
			if (ct.IsCancellationRequested)
			{
				return false;
			}

			bool anyChanges = false;

			int i = 0;
			SourceInfo prevSourceInfo = null;
			while (!ct.IsCancellationRequested && i < fileSources.Length)
			{
				setIsBusy(true, device);

				if (i == 0)
				{
					reportProgress(0, device);
				}

				Dictionary<string, FileMileage> loadedFileMileages = null;
				if (loadedMileage is not null)
				{
					loadedFileMileages = GetFilesMileages(loadedMileage);
				}

				SourceInfo currSourceInfo = fileSources[i];
				int nextSourceInfoIndex = i + 1;
				// The last file has no successor, so null stands for the missing neighbour.
				SourceInfo nextSourceInfo =
					i < fileSources.Length - 1 ?
					fileSources[nextSourceInfoIndex] :
					null;
				FileMileage fileMileage = null;

				// A file's mileage depends on its neighbours, so a stored entry is reused only if
				// the previous, current and next files all match what was recorded.
				if (compareSettingsHash &&
					loadedFileMileages is not null &&
					loadedFileMileages.ContainsKey(currSourceInfo.fileName) &&
					TryToCopyExistMileageInfo(prevSourceInfo, currSourceInfo, nextSourceInfo, loadedFileMileages[currSourceInfo.fileName]))
				{
					fileMileage = loadedFileMileages[currSourceInfo.fileName];
				}
				else
				{
					fileMileage = CalculateMileage(device, prevSourceInfo, currSourceInfo, nextSourceInfo);
					// Once set, anyChanges stays true, so every following iteration saves as well.
					anyChanges = true;
				}
				mileage.AddMileage(fileMileage);

				// Rounded percentage of files done: with 4 files, after the first file 100*1/4+0.5
				// = 25.5, giving 25, and after the last file 100.
				reportProgress((int)(100.0 * (nextSourceInfoIndex) / fileSources.Length + 0.5), device);

				if (anyChanges)
				{
					// Saving after each changed file keeps already computed results if the run is
					// cancelled later.
					_mileageIO.Save(mileage, deviceFolderName);
				}
				// Blocks the calling thread for 300 ms per file, so N files take at least 0.3·N
				// seconds.
				Task.Delay(300).Wait();

				// The current file becomes the previous neighbour for the next file.
				prevSourceInfo = fileSources[i];
				i++;
			}

			// Computed and cached even after cancellation, from whatever files were added to
			// mileage.
			_devicePrmMileages[device] = CalculateFullMileage(mileage.FileMileages, ct);

			if (ct.IsCancellationRequested)
			{
				setIsBusy(false, device);
				// Progress -1 is sent after busy is cleared on both exit paths.
				reportProgress(-1, device);
				return false;
			}

			setIsBusy(false, device);
			reportProgress(-1, device);
			// True if any file was recalculated during this run.
			return anyChanges;
		}

		/// <summary>
		/// Indexes stored entries by current file name, skipping entries without file info; two
		/// entries with the same name make ToDictionary throw ArgumentException.
		/// </summary>
		private static Dictionary<string, FileMileage> GetFilesMileages(Mileage mileage)
		{
			if (mileage is null)
			{
				return new Dictionary<string, FileMileage>();
			}

			return mileage.FileMileages
				.Where(x => x != null && x.CurrDeviceFileInfo != null)
				.ToDictionary(x => x.CurrDeviceFileInfo.FileName, x => x);
		}

		private static bool TryToCopyExistMileageInfo(SourceInfo prevInfo, SourceInfo currInfo, SourceInfo nextInfo, FileMileage fileMileage)
		{
			return
				CompareAttributes(prevInfo, fileMileage.PrevDeviceFileInfo) &&
				CompareAttributes(currInfo, fileMileage.CurrDeviceFileInfo) &&
				CompareAttributes(nextInfo, fileMileage.NextDeviceFileInfo);
		}

		/// <summary>
		/// Two nulls match and a single null does not. Otherwise sizes must be equal and the times
		/// of day, truncated to whole seconds, must be equal: 10:15:30.7 and 10:15:30.2 both give
		/// 36930 s. The date part is not compared.
		/// </summary>
		private static bool CompareAttributes(SourceInfo sourceInfo, DeviceFileInfo deviceInfo)
		{
			return
				sourceInfo == null && deviceInfo == null ||
				sourceInfo != null && deviceInfo != null &&
				sourceInfo.fileLength == deviceInfo.FileSize &&
				TimeSpan.FromSeconds((int)sourceInfo.fileWriteDateTime.TimeOfDay.TotalSeconds).TotalSeconds == TimeSpan.FromSeconds((int)deviceInfo.FileLastModifiedTime.TimeOfDay.TotalSeconds).TotalSeconds;
		}

		/// <summary>
		/// Asks the provider for parameter values over the three files with no date bound and no
		/// cancellation, and stamps every value with the current UTC time.
		/// </summary>
		private FileMileage CalculateMileage(Guid device, SourceInfo prevSourceInfo, SourceInfo currentSourceInfo, SourceInfo nextSourceInfo)
		{
			DeviceFileInfo prevFileInfo = CreateDeviceFileInfo(prevSourceInfo);
			DeviceFileInfo currentFileInfo = CreateDeviceFileInfo(currentSourceInfo);
			DeviceFileInfo nextFileInfo = CreateDeviceFileInfo(nextSourceInfo);

			TechControlPrmsInfo prmsInfo = ((TechControlProvider)_shell.TechControl).GetParameterValues(device, prevSourceInfo, currentSourceInfo, nextSourceInfo, null, null, CancellationToken.None);

			return new FileMileage(
				prevFileInfo, currentFileInfo, nextFileInfo, prmsInfo.reportTimeSpan.startDateTime, prmsInfo.reportTimeSpan.endDateTime,
				prmsInfo.prmsValues.Select(x => new PrmMileage(x.Key, DateTime.UtcNow, x.Value)).ToArray());
		}

		/// <summary>
		/// Same folder lookup as CalculateMileages: the directory of the first file source, or null
		/// when there are none.
		/// </summary>
		private string GetDeviceRootFolder(Guid device)
		{
			SourceInfo[] sourcesInfo = _shell.GetSourcesInfo(device);
			SourceInfo[] fileSources = sourcesInfo?.Where(x => x.sourceType == SourceType.File).ToArray();
			if (fileSources is null || fileSources.Length == 0)
			{
				return null;
			}

			SourceInfo firstSource = fileSources.FirstOrDefault();
			string deviceFolderName = GetDeviceRootFolder(firstSource);
			return deviceFolderName;
		}

		private static string GetDeviceRootFolder(SourceInfo sourceInfo)
		{
			// Path.GetDirectoryName returns null for a root path, which callers treat as no
			// folder.
			return sourceInfo == null ? null : System.IO.Path.GetDirectoryName(sourceInfo.fullFileName);
		}

		public PrmMileage[] GetPrmMileagesOnDate(Guid device, DateTime date, CancellationToken ct)
		{
			string deviceFolderName = GetDeviceRootFolder(device);
			if (deviceFolderName is null)
			{
				// No folder or an empty store gives an empty array rather than null.
				return new PrmMileage[0];
			}

			Mileage mileage = _mileageIO.Load(deviceFolderName);
			if (mileage is null ||
				!mileage.FileMileages.Any())
			{
				return new PrmMileage[0];
			}

			return GetPrmMileagesOnDate(device, mileage.FileMileages, date, ct);
		}

		private PrmMileage[] GetPrmMileagesOnDate(Guid device, FileMileage[] fileMileages, DateTime date, CancellationToken ct)
		{
			// Every parameter name seen in any file starts with a null value, so names with no
			// data are still returned.
			Dictionary<string, PrmMileage> prmMileages = fileMileages
				.SelectMany(x => x.Parameters)
				.Select(x => x.Name)
				.Distinct()
				.ToDictionary(x => x, x => new PrmMileage(x, date, null));

			// Relies on fileMileages being in the order CalculateMileages added them; a date
			// outside the first start and last end returns all values as null.
			FileMileage firstFileMileage = fileMileages.FirstOrDefault();
			if (firstFileMileage is not null &&
				date < firstFileMileage.StartDate)
			{
				return prmMileages.Values.ToArray();
			}

			FileMileage lastFileMileage = fileMileages.LastOrDefault();
			if (lastFileMileage is not null &&
				date > lastFileMileage.EndDate)
			{
				return prmMileages.Values.ToArray();
			}

			foreach (FileMileage fileMileage in fileMileages)
			{
				// Files are in time order, so the first file starting after the date ends the
				// summation.
				if (ct.IsCancellationRequested ||
					date < fileMileage.StartDate)
				{
					break;
				}

				PrmMileage[] fileAttributes;
				// The file containing the date is recomputed up to that date, while files ending
				// at or before it use their stored totals. For example, A=10 stored in the first
				// file plus A=3 computed up to the date in the second file gives 13.
				if (fileMileage.StartDate <= date &&
					date < fileMileage.EndDate)
				{
					SourceInfo currentSourceInfo = _shell.GetSourcesInfo(device).FirstOrDefault(x => x.fileName == fileMileage.CurrDeviceFileInfo.FileName);
					if (currentSourceInfo == null)
					{
						// If the file is no longer among the device's sources, it contributes
						// nothing.
						continue;
					}

					// The date is passed where CalculateMileage passes null, and the neighbours
					// are omitted.
					TechControlPrmsInfo prmsInfo = ((TechControlProvider)_shell.TechControl).GetParameterValues(device, null, currentSourceInfo, null, null, date, CancellationToken.None);
					fileAttributes = prmsInfo.prmsValues.Select(x => new PrmMileage(x.Key, date, x.Value)).ToArray();
				}
				else
				{
					fileAttributes = fileMileage.Parameters;
				}

				int i = 0;
				while (i < fileAttributes.Length && !ct.IsCancellationRequested)
				{
					if (prmMileages[fileAttributes[i].Name].Value is not null)
					{
						PrmMileage prmAttribute = prmMileages[fileAttributes[i].Name];
						// A null value being added counts as 0, while a first non-null value
						// replaces the initial null.
						prmAttribute.Value = prmAttribute.Value + (fileAttributes[i].Value ?? 0);
					}
					else
					{
						prmMileages[fileAttributes[i].Name].Value = fileAttributes[i].Value;
					}

					i++;
				}
			}

			return prmMileages.Values.ToArray();
		}

		/// <summary>
		/// Возвращает пробеги по всем прм.
		/// </summary>
		/// <param name="device">Ид устройства.</param>
		/// <param name="ct">Токен отмены задачи.</param>
		/// <returns>Пробеги по всем прм.</returns>
		public override PrmMileagesOnPeriod GetFullPrmMileages(Guid device, CancellationToken ct)
		{
			//Если значения пробегов были загружены - возвращаем их, иначе - пытаемся загрузить их.
			if (_devicePrmMileages.ContainsKey(device))
			{
				// A cached entry is returned as is, so a new calculation is needed to refresh it.
				return _devicePrmMileages[device];
			}

			string deviceRootFolder = GetDeviceRootFolder(device);
			if (deviceRootFolder is null)
			{
				return null;
			}

			Mileage mileage = _mileageIO.Load(deviceRootFolder);
			if (mileage is null)
			{
				return null;
			}

			// The full mileage is rebuilt from the stored per-file mileages when nothing is
			// cached.
			PrmMileagesOnPeriod result = CalculateFullMileage(mileage.FileMileages, ct);
			if (result is null)
			{
				// A null result is not cached, so the next call tries loading again.
				return null;
			}

			// The assignment both caches the result and returns it.
			return _devicePrmMileages[device] = result;
		}
	}
}
