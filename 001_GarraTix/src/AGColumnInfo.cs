namespace GarraTix
{
	/// <summary>
	/// A column of a report or grid: the parameter it shows, its caption, width and alignment.
	/// </summary>
	public class AGColumnInfo
	{
		public string name;
		public string caption;
		public float width;
		public HAlignment hAlignment;
		public DevPrmInfo prmInfo;
		public string fieldName;
		// the row of the band the column starts in, and the rows it spans
		public int rowIndex;
		public int rowCount = 1;

		public AGColumnInfo(string name)
		{
			this.name = name;
		}
	}
}
