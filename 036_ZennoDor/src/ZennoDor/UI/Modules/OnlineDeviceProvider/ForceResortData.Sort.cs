using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BINParser;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
	/// <summary>
	/// The forced resort's work (in no file; written from the form's calls and its grid's columns): CheckData counts each
	/// device's files in its data folder and in its sort folder (the unsorted copies the online loader keeps when the
	/// device sorts its data); SortData merges the checked devices' sort folders into their weekly files with the loader's
	/// sorter, device by device, until Stop.
	/// </summary>
	public partial class ForceResortData
	{
		// the sort folder the online provider's loader writes into (OnlineDeviceLoader's sort handler)
		private readonly DataSortHandler sortHandler = new DataSortHandler("AutoGRAPH параметры");

		private string DeviceFolder(FRDElement item)
			=> Path.Combine(((GarraTix.UI.IZennoDor)Shell).DevicesProvider.GetDataFolder(), item.Serial.ToString("D7"));

		private void LoadStats(FRDElement item)
		{
			string deviceFolder = DeviceFolder(item);
			item.LoadDirectoryStats(Path.Combine(deviceFolder, sortHandler.unsortedSubdir), deviceFolder);
		}

		private void SetBusy(bool busy, string status, int count)
		{
			progressBar.Visible = labelStatus.Visible = busy;
			labelStatus.Text = status;
			progressBar.Maximum = Math.Max(count, 1);
			progressBar.Value = 0;
			buttonStart.Enabled = buttonSelectAll.Enabled = buttonDeselectAll.Enabled = !busy;
			buttonStop.Enabled = busy;
		}

		private void Step(int done)
		{
			progressBar.Value = Math.Min(done, progressBar.Maximum);
			gridControl.RefreshDataSource();
		}

		private void CheckData(object state)
		{
			var items = state as FRDElement[] ?? new FRDElement[0];
			Invoke(new Action(() => SetBusy(true, str_DataChecking, items.Length)));
			try
			{
				for (int i = 0; i < items.Length && !resetEvent.WaitOne(0); i++)
				{
					LoadStats(items[i]);
					items[i].Checked = items[i].SFiles > 0;
					int done = i + 1;
					BeginInvoke(new Action(() => Step(done)));
				}
			}
			finally
			{
				BeginInvoke(new Action(() => SetBusy(false, str_DataChecking, 0)));
			}
		}

		private void SortData(object state)
		{
			var items = (state as FRDElement[] ?? new FRDElement[0]).Where(e => e.Checked).ToArray();
			Invoke(new Action(() => SetBusy(true, str_DataSorting, items.Length)));
			bool stopped = false;
			try
			{
				for (int i = 0; i < items.Length; i++)
				{
					if (stopped = resetEvent.WaitOne(0))
					{
						BeginInvoke(new Action(() => labelStatus.Text = str_Stopping));
						break;
					}
					string deviceFolder = DeviceFolder(items[i]);
					string unsorted = Path.Combine(deviceFolder, sortHandler.unsortedSubdir);
					string last = Directory.Exists(unsorted)
						? Directory.EnumerateFiles(unsorted, items[i].Serial.ToString("D7") + "-*.*bin").OrderBy(p => p).LastOrDefault()
						: null;
					if (last != null)
						sortHandler.ResortBinariesAll(items[i].Serial, deviceFolder, unsorted, last);
					LoadStats(items[i]);
					int done = i + 1;
					BeginInvoke(new Action(() => Step(done)));
				}
			}
			finally
			{
				BeginInvoke(new Action(() =>
				{
					SetBusy(false, str_DataSorting, 0);
					if (!stopped)
						DevExpress.XtraEditors.XtraMessageBox.Show(str_SortCompleted, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}));
			}
		}
	}
}
