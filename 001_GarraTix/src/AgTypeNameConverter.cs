using Polenter.Serialization.Advanced;

namespace GarraTix
{
	/// <summary>
	/// The type names that the settings files store, written and read as SharpSerializer's
	/// converter does with the given parts of the assembly name.
	/// </summary>
	public class AgTypeNameConverter : TypeNameConverter
	{
		public AgTypeNameConverter(bool includeAssemblyVersionInTypeName, bool includeCultureInTypeName, bool includePublicKeyTokenInTypeName)
			: base(includeAssemblyVersionInTypeName, includeCultureInTypeName, includePublicKeyTokenInTypeName)
		{
		}
	}
}
