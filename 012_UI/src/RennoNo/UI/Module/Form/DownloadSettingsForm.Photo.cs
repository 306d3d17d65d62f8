using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol.Universal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RennoNo.UI.Module.Form
{
	// The download dialog's photo task (okButton's CreateLoadingTask calls it, no file holds it).
	public partial class DownloadSettingsForm
	{
		/// <summary>
		/// The photos of the devices for the period: one task, or, for more devices than a block, a pool of up to the
		/// thread limit of tasks of at least a block of devices each (as the file types are split).
		/// </summary>
		private IFileLoadingTask CreateLoadingTask(LoadingMode loadingMode, IPhotoLoader photoLoader, int[] devices, DateTime dateTimeFrom, DateTime dateTimeTo, int maxLoadingThreadCount, int minBlockSize)
		{
			int chunkCount = Math.Max(1, Math.Min(maxLoadingThreadCount, devices.Length / Math.Max(1, minBlockSize)));
			if (chunkCount == 1)
				return new PhotoLoadingPeriodTask(photoLoader, photoProvider, photoDirectoryLocker, devices, dateTimeFrom, dateTimeTo, loadingMode);
			var tasks = devices.Select((serial, index) => new { serial, index })
				.GroupBy(p => p.index % chunkCount, p => p.serial)
				.Select(g => (IFileLoadingTask)new PhotoLoadingPeriodTask(photoLoader, photoProvider, photoDirectoryLocker, g.ToArray(), dateTimeFrom, dateTimeTo, loadingMode));
			return new FileLoadingTaskPool(maxLoadingThreadCount, new List<IFileLoadingTask>(tasks));
		}
	}
}
