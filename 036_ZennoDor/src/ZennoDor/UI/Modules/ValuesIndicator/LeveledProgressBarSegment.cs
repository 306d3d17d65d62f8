using System.Drawing;

namespace ZennoDor.UI.Modules.ValuesIndicator
{
	/// <summary>A coloured part of a leveled progress bar, as many units long as its count.</summary>
	public class LeveledProgressBarSegment
	{
		public LeveledProgressBarSegment(Color color, int count)
		{
			Color = color;
			Count = count;
		}

		public Color Color { get; set; }

		public int Count { get; set; }
	}
}
