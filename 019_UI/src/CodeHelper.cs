using System.Drawing;
using GeoClasses;

using KML;

/// <summary>
/// Holds a hit object by reference, with its anchor point and hit kind.
/// </summary>
internal class CodeHelper {
	internal CodeHelper(object target, PointF anchor, HitKind style) {
		this.Target = target;
		this.Anchor = anchor;
		this.Style = style;
	}

	internal object Target;

	internal PointF Anchor;

	internal HitKind Style;

	// The map view reads the hit's kind and object under these names.
	internal HitKind Kind => Style;
	internal object Data => Target;
}
