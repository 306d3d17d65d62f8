/*
 * Toolbar handlers of the data viewer panel that split the focused raw file at the focused entry,
 * save the selected entries to a new file, or erase them, each passing its request to Shell.Viewer
 * as an IViewerProvider. All of them map a grid row to a data index through the int array bound to
 * GridControl, then decode that index through EntryIndexes. Each packed value holds a one-based
 * position in fileGrid's FileItem array in its top byte and a one-based entry number within that
 * file in its low 24 bits. BuildEntryMap groups the selected rows by source file name for the save
 * and erase requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix.UI;
using FileItem = ZennoDor.Modules.DataViewer.FileItem;
using ModuleControl = GarraTix.ModuleControl;
using SaveEntriesForm = ZennoDor.Modules.DataViewer.SaveEntriesForm;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
		/// <summary>
		/// Обработчик нажатия кнопки Разбить на файлы.
		/// </summary>
		private void SplitSelectedFile(object sender, ItemClickEventArgs e)
		{
			// Both arrays are needed to decode entries and build fragment names, so the handler
			// does nothing until they are loaded.
			if (EntryIndexes == null || timestamps == null)
				return;
			// Есть ли выделенный файл.
			object focusedRow = bandedView.GetFocusedRow();
			int rowIndex;
			// The focused row object is the int data index itself, not a visible row number.
			if (focusedRow != null)
				rowIndex = (int)focusedRow;
			else
				rowIndex = -1;
			if (rowIndex < 0)
				return;
			FileItem fileItem = GetFileItem(rowIndex);
			if (fileItem == null)
				return;
			// Only a file with a known start and end can be split.
			if (fileItem.start is null || fileItem.end is null)
				return;
			string name = Path.GetFileNameWithoutExtension(fileItem.fileName);
			string extension = Path.GetExtension(fileItem.fileName);
			if (string.IsNullOrWhiteSpace(name))
				return;
			// Префикс имени файла.
			string prefix = name.Split('-')[0];
			int itemIndex = GetItemIndex(rowIndex);
			if (itemIndex < 0)
				return;
			string firstName = null;
			// Subtracting the entry's position within its file gives the data index of the file's
			// first entry, assuming the file's entries are contiguous; for rowIndex 120 and
			// itemIndex 20 that is 100.
			int firstIndex = rowIndex - itemIndex;
			// If that index falls outside the timestamps, firstName stays null and the form
			// receives null for the first fragment.
			if (firstIndex >= 0 && firstIndex < timestamps.Length)
			{
				// Timestamps are stored in UTC and shown in the panel's TimeZone, so fragment
				// names use local time.
				DateTime firstTime = TimeZoneInfo.ConvertTimeFromUtc(timestamps[firstIndex], TimeZone);
				firstName = String.Format("{0}-{1}", prefix,  firstTime.ToString("yyyyMMdd_HHmmss"));
			}
			// The second fragment is named after the focused entry's time, the point where the
			// file is split.
			DateTime splitTime = TimeZoneInfo.ConvertTimeFromUtc(timestamps[rowIndex], TimeZone);
			string secondName = String.Format("{0}-{1}", prefix, splitTime.ToString("yyyyMMdd_HHmmss"));
			SplitIntoForm form = new SplitIntoForm(firstName, secondName);
			// Перевод формы на выбранный пользователем язык.
			Shell.TranslateForm(form);
			if (form.ShowDialog(this) != DialogResult.OK)
				return;
			// Проверка наличия имён фрагментов файла.
			if (form.CreateFile1 == false && form.CreateFile2 == false)
				return;
			// Имя первого фрагмента
			string fileName1 = form.FileName1 + extension;
			// Если пользователь ввёл имя первого фрагмента?
			if (form.CreateFile1)
			{
				// Надо ли переписывать файл-фрагмент?
				if (((GarraTix.UI.ModuleProviders.IViewerProvider)Shell.Viewer).FileExists(fileItem.dataBaseGuid, DeviceGuid, fileName1))
				{
					// Пользователь получает предупреждение о перезаписи.
					string message1 = String.Format("{0}{1}{2}", fileName1, Environment.NewLine, FileOverwriteQuestion);
					// Declining the overwrite cancels the whole split, including the other
					// fragment.
					if (XtraMessageBox.Show(this, message1, Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						return;
				}
			}
			// Имя второго фрагмента
			string fileName2 = form.FileName2 + extension;
			// Создаётся ли второй фрагмент?
			if (form.CreateFile2)
			{
				if (((GarraTix.UI.ModuleProviders.IViewerProvider)Shell.Viewer).FileExists(fileItem.dataBaseGuid, DeviceGuid, fileName2))
				{
					// Пользователь получает предупреждение о перезаписи.
					string message2 = String.Format("{0}{1}{2}", fileName2, Environment.NewLine, FileOverwriteQuestion);
					if (XtraMessageBox.Show(this, message2, Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						return;
				}
			}
			((GarraTix.UI.ModuleProviders.IViewerProvider)Shell.Viewer).SplitFile(fileItem.dataBaseGuid, DeviceGuid, fileItem.fileName, itemIndex, form.CreateFile1 ? fileName1 : null, form.CreateFile2 ? fileName2 : null);
		}
		private void SaveSelectedEntries(object sender, ItemClickEventArgs e)
		{
			// The serial number forms the default file name, so saving stops when the device has
			// none.
			int? serial = Shell.GetSerialNumber(DeviceGuid);
			if (serial == null)
				return;
			// The source file and default timestamp come from the first selected row only.
			int dataIndex = GetSelectedDataIndex();
			FileItem fileItem = GetFileItem(dataIndex);
			if (fileItem == null)
				return;
			// Таймштамп в исходном файле
			DateTime time = TimeZoneInfo.ConvertTimeFromUtc(timestamps[dataIndex], TimeZone);
			string extension = Path.GetExtension(fileItem.fileName);
			SaveEntriesForm form = new SaveEntriesForm(String.Format("{0}-{1}", serial.ToString(), time.ToString("yyyyMMdd_HHmmss")));
			// Перевод формы на выбранный пользователем язык.
			Shell.TranslateForm(form);
			if (form.ShowDialog(this) != DialogResult.OK)
				return;
			string fileName = form.FileName + extension;
			// The map covers every selected row and may include several files, but the request
			// uses the first file's database.
			Dictionary<string, int[]> entries = BuildEntryMap();
			// Nothing is sent when no selected row decodes to a valid entry.
			if (entries.Any() == false)
				return;
			((GarraTix.UI.ModuleProviders.IViewerProvider)Shell.Viewer).SaveEntriesToFile(fileItem.dataBaseGuid, DeviceGuid, entries, fileName);
		}
		private int GetSelectedDataIndex()
		{
			// The grid's data source maps each visible row to a data index.
			int[] data = (int[])GridControl.DataSource, selectedRows = bandedView.GetSelectedRows();
			// Expects at least one selected row.
			int row = selectedRows.First();
			return (data[row]);
		}
		private void EraseSelectedEntries(object sender, ItemClickEventArgs e)
		{
			int dataIndex = GetSelectedDataIndex();
			FileItem fileItem = GetFileItem(dataIndex);
			if (fileItem == null)
				return;
			Dictionary<string, int[]> entries = BuildEntryMap();
			if (entries.Any() == false)
				return;
			((GarraTix.UI.ModuleProviders.IViewerProvider)Shell.Viewer).EraseItem(fileItem.dataBaseGuid, DeviceGuid, entries);
		}
		private Dictionary<string, int[]> BuildEntryMap()
		{
			int[] selectedRows = bandedView.GetSelectedRows();
			if (selectedRows == null || selectedRows.Length == 0)
				return(new Dictionary<string, int[]>(0));
			int[] data = (int[])GridControl.DataSource;
			FileItem fileItem = null;
			Dictionary<FileItem, List<int>> map;
			map = new Dictionary<FileItem, List<int>>();
			int position = 0;
			// The loop runs at least once, because an empty selection has already returned.
			for (;;)
			{
				int dataIndex = data[selectedRows[position]];
				fileItem = GetFileItem(dataIndex);
				if (fileItem != null)
				{
					int itemIndex = GetItemIndex(dataIndex);
					// A low part of zero decodes to -1, and such rows are skipped.
					if (itemIndex >= 0)
					{
						if (map.ContainsKey(fileItem))
							map[fileItem].Add(itemIndex);
						else
							map[fileItem] = new List <int>() { itemIndex };
					}
				}
				position++;
				if (position >= selectedRows.Length)
					break;
			}
			return (map.ToDictionary(a => a.Key.fileName, a => a.Value.ToArray()));
		}
		// Получение номера точки из бита информации.
		private int GetItemIndex(int index)
		{
			// Low 24 bits hold the one-based entry number: 0x02000005 gives 5 - 1 = 4, and a zero
			// low part gives -1.
			return (EntryIndexes[index] & 0xffffff) - 1;
		}
		// Получение сырого файла, в котором хранилась точка.
		private FileItem GetFileItem(int index)
		{
			// The top byte is a one-based index into fileGrid's items: 0x02000005 >> 24 is 2,
			// which selects element 1.
			return (((FileItem[])fileGrid.DataSource)[(EntryIndexes[index] >> 24) - 1]);
		}
	}
}
