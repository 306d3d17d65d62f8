using System;
using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// The result of a processed-area calculation: the image of the field and its binding points.
	/// </summary>
	public struct AreaInfo
	{
		public static readonly AreaInfo Empty = new AreaInfo();

		public BindingPoint[] BindingPoints;
		public Bitmap BmpImage;
	}
}
