namespace GarraTix
{
	/// <summary>
	/// What the coordinate filtration made of a record's coordinates: OK (under its other names
	/// Normal, Valid, _Valid, Accept) keeps them; each other value tells why they were dropped.
	/// </summary>
	public enum CrdFiltration : byte
	{
		OK,
		Teleportation,
		CrdFiltration,
		Collision_1S,
		ZeroHDOP,
		Inaccuracy,
		SkipCorrection,
		RejectedOnLinAcceleration,
		RejectedOnAngVelocity,
		AcceptedByDistance,
		Striked,
		InRoutePoly,
		InRoutePoly_Foreseen,
		Filtered,
		Normal = OK,
		Valid = OK,
		_Valid = OK,
		Accept = OK,
	}
}
