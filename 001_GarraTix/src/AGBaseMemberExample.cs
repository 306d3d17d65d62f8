namespace GarraTix
{
	/// <summary>
	/// A member that calculated-parameter expressions may use, with examples of its values (the help's table of
	/// examples).
	/// </summary>
	public class AGBaseMemberExample : AGBaseMember
	{
		public string[] examples;

		public AGBaseMemberExample(AGBaseMember member, string[] examples)
			: base(member.memberType, member.returnType, member.name, member.prms, member.title, member.fullDescription, member.kind, member.groupType)
		{
			description = member.description;
			units = member.units;
			this.examples = examples;
		}
	}
}
