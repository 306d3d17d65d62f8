using System.ComponentModel;

namespace GarraTix
{
	/// <summary>
	/// Panels begin and end their designer set-up on themselves (as on their controls); there is
	/// nothing to defer.
	/// </summary>
	public partial class ModuleControl : ISupportInitialize
	{
		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
