/// <summary>
/// Gives its base caption type a default caption fixed at construction.
/// </summary>
class FixedCaption : ZennoDor.MultiCaption
{
	readonly private string _doc;

	public override string DefaultCaption => _doc;

	public FixedCaption(string doc)
	{
		_doc = doc;
	}

}
