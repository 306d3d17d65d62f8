namespace GarraTix.UI.ModuleProviders
{
	/// <summary>
	/// Shell-side access to the viewers player module.
	/// </summary>
	public interface IViewersPlayerProvider
	{
	}
}
