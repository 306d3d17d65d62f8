using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataLoader;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using Tacho;

namespace TeltaTix.UI
{
	// The panel's jobs its handlers call and no file held: the activity chart, the file's days, the downloaded and the
	// opened files, and the release of the panel's watchers when the module closes.
	public partial class MainPanel
	{
		/// <summary>Fills the Gantt chart: one series per activity type, a bar from each item's start to its end.</summary>
		private void ShowData(CalculatedDriverActivityItem[] items, bool allDays)
		{
			GanttChart.Series.Clear();
			foreach (var type in ActivityTypes)
			{
				var builder = new ActivitySeriesBuilder { SeriesName = ActivityColors.TryGetValue(type, out var caption) ? caption : type.ToString(), Filter = new ActivityFilter { ActivityType = type, Owner = this } };
				var series = new Series(builder.SeriesName);
				series.Points.AddRange(items.Where(builder.Filter.MatchesActivity).Select(builder.CreateSeriesPoint).ToArray());
				GanttChart.Series.Add(series);
			}
			if (items.Length > 0 && GanttChart.Diagram is GanttDiagram diagram)
				ConfigureGanttAxes(diagram, items.Min(i => i.DT), items.Max(i => i.DT.Add(i.Duration)), !allDays);
		}

		/// <summary>Lists the selected file's days and redraws the charts (all days or the focused one).</summary>
		private void ShowFiles(DFileInfo file, bool allDays)
		{
			DayGrid.DataSource = file?.From.CardDriverActivities?.Items
				.Select(record => DelegateCache.Instance.ToDayItem(new CalculatedDriverActivityDay(record)))
				.ToArray();
			OnRefreshClick(this, null);
		}

		/// <summary>Writes the files downloaded from the server into the data folder, then lists the folder again.</summary>
		private void ProcessDownloadedFiles(GetFileItem[] files)
		{
			var batch = new FileBatch { Owner = this, Files = files };
			Task.Factory.StartNew(batch.CopyFiles).ContinueWith(batch.ResolveFile).ContinueWith(ApplyFileListResult);
		}

		/// <summary>Lists the .ddd files the user opens, the first of them selected.</summary>
		private void OnOpenFileClick(object sender, ItemClickEventArgs e)
		{
			if (openFileDialog.ShowDialog(this) != DialogResult.OK)
				return;
			var scan = new FileScanContext { Panel = this, Files = openFileDialog.FileNames, Folder = openFileDialog.FileName };
			Task.Factory.StartNew(scan.BuildFileList).ContinueWith(ApplyFileListResult);
		}

		/// <summary>Stops the card monitor and ends the reader and file-list watchers.</summary>
		internal void RemoveClientHandlers()
		{
			StopCardMonitoring();
			readersGate.Set();
			ReleaseFileListGate();
		}
	}
}
