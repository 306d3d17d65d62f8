namespace GarraTix
{
	/// <summary>
	/// Figures of a processed area: the whole field (Total), the part processed once (Complete),
	/// processed more than once (Overlap, FullOverlap for the part covered completely again), not
	/// processed fully (Incomplete), and the most passes over one spot. They are counted in pixels of
	/// the field's image and Scale turns them into area units.
	/// </summary>
	public class Area
	{
		public int Total { get; set; }

		public int Complete { get; set; }

		public int Overlap { get; set; }

		public int FullOverlap { get; set; }

		public int Incomplete { get; set; }

		public int MaxOverlapDepth { get; set; }

		/// <summary>
		/// Multiplies the areas (not the depth) by the area of one pixel.
		/// </summary>
		public void Scale(double pixelArea)
		{
			Total = (int)(Total * pixelArea);
			Complete = (int)(Complete * pixelArea);
			Overlap = (int)(Overlap * pixelArea);
			FullOverlap = (int)(FullOverlap * pixelArea);
			Incomplete = (int)(Incomplete * pixelArea);
		}
	}

	/// <summary>
	/// The area processed by one implement.
	/// </summary>
	public class ImplementArea
	{
		public ImplementArea(System.Guid id, Area area)
		{
			Id = id;
			Area = area;
		}

		public System.Guid Id { get; }

		public Area Area { get; }
	}

	/// <summary>
	/// The area processed by one device, in all and per implement.
	/// </summary>
	public class DeviceArea
	{
		public DeviceArea(System.Guid id, Area area, ImplementArea[] implementAreas)
		{
			Id = id;
			Area = area;
			ImplementAreas = implementAreas;
		}

		public System.Guid Id { get; }

		public Area Area { get; }

		public ImplementArea[] ImplementAreas { get; }
	}
}
