using System;
using System.Collections.Generic;
using ZennoDor;

namespace GarraTix
{
	/// <summary>
	/// The translations of a language: the common captions (CommonFields) the program shows, and the members of the
	/// expression classes (the base class and the field classes) with their translated titles.
	/// </summary>
	public interface ILocalizationStorage
	{
		Localization.CommonFields CommonFields { get; }

		// the language file's elements of the forms and user controls, by type name (036 TranslateExtendersUi translates by them)
		Dictionary<string, System.Xml.XmlElement> FormXmlElements { get; }
		Dictionary<string, System.Xml.XmlElement> UserControlXmlElements { get; }

		List<MemberClassInfo> BaseMemberClassInfo { get; }
		List<MemberClassInfo> CrdIndMemberClassInfo { get; }
		List<MemberClassInfo> CrdDepMemberClassInfo { get; }
		List<MemberClassInfo> TskDepMemberClassInfo { get; }
		List<MemberClassInfo> TripMemberClassInfo { get; }
		List<MemberClassInfo> FinalMemberClassInfo { get; }
	}
}
