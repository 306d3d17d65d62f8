using System.Reflection;

namespace GarraTix
{
	/// <summary>
	/// A field, property or method that calculated-parameter expressions may use: what it is, the type
	/// it returns, its name, parameters, title and description, the kind of value it gives, the
	/// groups it belongs to and its units.
	/// </summary>
	public class AGBaseMember
	{
		public MemberTypes memberType;
		public ReturnType returnType;
		public string name;
		public AGBaseMemberPrm[] prms;
		public string title;
		public string fullDescription;
		public DeviceParameterKind kind;
		public AGInfoGroupType groupType;

		/// <summary>Rows of the member's description table: a caption and its text.</summary>
		public string[][] description;

		public string units;

		public AGBaseMember(MemberTypes memberType, ReturnType returnType, string name, AGBaseMemberPrm[] prms, string title, string fullDescription, DeviceParameterKind kind, AGInfoGroupType groupType)
		{
			this.memberType = memberType;
			this.returnType = returnType;
			this.name = name;
			this.prms = prms;
			this.title = title;
			this.fullDescription = fullDescription;
			this.kind = kind;
			this.groupType = groupType;
		}

		/// <summary>The title, or the name where there is none.</summary>
		public override string ToString()
		{
			return string.IsNullOrEmpty(title) ? name : title;
		}
	}
}
