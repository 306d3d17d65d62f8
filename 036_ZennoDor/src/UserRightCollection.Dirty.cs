using System.Linq;
using ServerProtocol.Universal;

// The rights manager saves only what was changed since the rights were loaded or last saved (SchemeUserRightsManagerElement).
internal partial class UserRightCollection
{
	private (RightType, RightState)[] clean;

	/// <summary>Whether the rights differ from those at loading or at the last ClearDirty.</summary>
	public bool IsDirty => !this.Select(e => (e.RightType, e.RightState)).SequenceEqual(clean);

	/// <summary>Takes the present rights as the saved ones.</summary>
	public void ClearDirty() => clean = this.Select(e => (e.RightType, e.RightState)).ToArray();
}
