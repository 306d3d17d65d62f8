/*
 * Name, caption, alignment and width shared by column descriptions such as JUserColumn.
 */
using GarraTix;
using ZennoDor;
using DBLayer;

namespace AutoGRAPH.Extensions
{
	public class JBaseColumnInfo
	{
		public string Name { get; set; }

		public string Caption { get; set; }

		public HAlignment Align { get; set; }
		
		public int Width { get; set; }
	}
}
