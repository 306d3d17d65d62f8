using ZennoDor;

namespace ZennoDor.Classes;

public partial class Elements
{
	/// <summary>
	/// The settings the elements belong to (066's trees read the elements' images through them).
	/// </summary>
	public GlobalSettings Settings => _settings;
}
