using System;

namespace GarraTix
{
	/// <summary>
	/// What the coordinate filtration made of a record's coordinates (DataArrays.llf, one a record). A new array holds OK
	/// everywhere: the handler marks the rejected ones, and the track, distances and geofences use the OK ones only.
	/// </summary>
	public enum CrdFiltration
	{
		OK,
		// rejected by the record's own filtration flag, two records in one second, no fix (HDOP 0), a jump, too inaccurate
		CrdFiltration,
		Collision_1S,
		ZeroHDOP,
		Teleportation,
		Inaccuracy,
		// kept out of the time correction
		SkipCorrection,
		// rejected on the angular velocity or the linear acceleration of the move to it
		RejectedOnAngVelocity,
		RejectedOnLinAcceleration,
		// inside a route's polygon (seen or foreseen), then filtered out
		InRoutePoly,
		InRoutePoly_Foreseen,
		Filtered,
		// struck out
		Striked,

		// the same value under the names some callers use (new values go above these)
		Normal = OK,
		Valid = OK,
		_Valid = OK,
		Accept = OK,
		NoFiltration = OK,
		// the jump check's answer for a move it accepts (the handler compares it with OK)
		AcceptedByDistance = OK,
	}
}
