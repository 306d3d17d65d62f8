namespace RennoNo.UI.Module.Form
{
	/// <summary>What the confirm button of a setup form does (and says): add a new item, apply, or OK.</summary>
	public enum AddButtonType
	{
		Add,
		Apply,
		Ok,
	}
}
