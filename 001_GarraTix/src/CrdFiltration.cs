namespace GarraTix
{
	/// <summary>
	/// What the coordinate filtration made of a record's position. A record that holds no position
	/// keeps the default 0; an accepted position is OK, which the callers also name Valid, Normal,
	/// Accept, AcceptedByDistance, NoFiltration and PassAll; the other values tell why a position
	/// was rejected or how it was treated.
	/// </summary>
	public enum CrdFiltration : byte
	{
		OK = 1,
		/// <summary>The record's time was rejected by the time filtration.</summary>
		CrdFiltration,
		/// <summary>Not later than the last accepted position.</summary>
		Collision_1S,
		ZeroHDOP,
		Teleportation,
		Inaccuracy,
		/// <summary>Accepted, but left out of the correction.</summary>
		SkipCorrection,
		RejectedOnAngVelocity,
		RejectedOnLinAcceleration,
		InRoutePoly,
		InRoutePoly_Foreseen,
		Filtered,
		Striked,

		Valid = OK,
		_Valid = OK,
		Normal = OK,
		Accept = OK,
		AcceptedByDistance = OK,
		NoFiltration = OK,
		PassAll = OK,
	}
}
