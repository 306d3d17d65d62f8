/// <summary>
/// Supplies a fixed caption: the string given to the constructor is returned unchanged as
/// DefaultCaption.
/// </summary>
internal class CustomCaption : ZennoDor.MultiCaption
{
	#region Variables

	private readonly string _caption;

	#endregion

	#region Properties

	public override string DefaultCaption { get { return _caption; } }

	#endregion

	#region Constructors

	public CustomCaption(string caption)
	{
		_caption = caption;
	}

	#endregion
}
