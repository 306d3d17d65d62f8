namespace ZennoDor.UI.Modules.MainImageSelector
{
	/// <summary>
	/// The keys under which the main image selector puts its default images (new, delete, copy) in each image set
	/// it builds.
	/// </summary>
	internal static class MainImageSelectorConstants
	{
		internal const string DEFAULT_NEW_IMAGE_KEY = "new";
		internal const string DEFAULT_DELETE_IMAGE_KEY = "delete";
		internal const string DEFAULT_COPY_IMAGE_KEY = "copy";
	}
}
