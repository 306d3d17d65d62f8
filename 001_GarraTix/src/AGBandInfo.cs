using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// A band of a report or grid header: its caption, width, the bands under it and its columns.
	/// </summary>
	public class AGBandInfo
	{
		public string name;
		public string caption;
		public float width;
		public int rowCount = 1;
		public List<AGBandInfo> children = new List<AGBandInfo>();
		public List<AGColumnInfo> columns = new List<AGColumnInfo>();

		public AGBandInfo(string name, string caption)
		{
			this.name = name;
			this.caption = caption;
		}
	}
}
