namespace ZennoDor {
	// The names under which the user asks for a device's number, serial number, alias and work zone: the same hidden strings that
	// PropertiesRegistry.Extenders.GetPropName compares with (0Extenders' ModComSettingsExtenders.GetName reads them).
	internal static class Variables {
		internal static readonly string deviceNumberString = A.aa.tl(55308);
		internal static readonly string worknumberString = A.aa.tl(65603);
		internal static readonly string aliasString = A.aa.tl(65624);
		internal static readonly string workzoneString = A.aa.tl(65637);
	}

	// The localized texts read by their name: the stand-in placeholder made from the name (as Strings gives), never the text.
	internal static class Localizer {
		internal static string GetString(string name) => Strings.Get(name);
	}
}
