using System;

using KML;
using GarraTix.UI;

class PointSnapshot{
	internal ImageProperties[] Images;
	internal KMLSinglePoint Center;
	internal Guid Id;
	internal Guid[] ChildPelrimex;
	internal KMLSinglePoint Anchor;
	internal KMLSinglePoint Pivot;

	internal PointSnapshot()
	{ }
	/// <summary>
	/// Copies field by field. Images and ChildPelrimex share the source's arrays, so element changes
	/// show in both snapshots.
	/// </summary>
	internal PointSnapshot(PointSnapshot e)
	{
        Images = e.Images;
        
        Pivot = e.Pivot;
        Anchor = e.Anchor;
        Center = e.Center;
		ChildPelrimex = e.ChildPelrimex;
		Id = e.Id;
	}
}
