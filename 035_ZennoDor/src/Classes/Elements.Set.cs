using ZennoDor;

namespace ZennoDor.Classes;

public partial class Elements
{
	/// <summary>
	/// Empties the elements (004's settings container, when it drops an organisation's settings).
	/// </summary>
	public void Set()
	{
		Set(new ElementNode[0]);
	}
}
