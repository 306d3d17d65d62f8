namespace BINParser
{
	/// <summary>
	/// Sorts a device's downloaded record files into files of one week each (054's RecordSorter): the folder the unsorted
	/// files go to, the sorting of the newest files after a download, and the sorting of them all.
	/// </summary>
	public interface IDataSortHandler
	{
		string FixDirectoryPath(string directoryName);
		void ResortBinaries(int serial, string deviceDirectory, string fileName, byte[] data, int? minRecordSize = null);
		void ResortBinariesAll(int serial, string deviceDirectory, string unsortedDirectory, string lastFileFullName);
	}
}
