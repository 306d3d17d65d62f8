namespace ZennoDor.UI.Modules.RemoteSupport
{
	// The support window's texts and log lines (its string table is not in the code): each holds its own key, as the
	// program's other missing resource strings do.
	internal static class Translations
	{
		internal static class Strs
		{
			public static string EDF_20 => nameof(EDF_20);
			public static string EDF_21 => nameof(EDF_21);
			public static string EDF_22 => nameof(EDF_22);
			public static string EDF_30 => nameof(EDF_30);
			public static string EDF_31 => nameof(EDF_31);
			public static string EDF_32 => nameof(EDF_32);
			public static string EDF_33 => nameof(EDF_33);
			public static string EDF_34 => nameof(EDF_34);
			public static string EDF_35 => nameof(EDF_35);
			public static string EDF_60 => nameof(EDF_60);
			public static string EDF_61 => nameof(EDF_61);
		}

		internal static class Errs
		{
			public static string EDF_02 => nameof(EDF_02);
			public static string EDF_04 => nameof(EDF_04);
			public static string EDF_24 => nameof(EDF_24);
		}

		internal static class Msgs
		{
			public static string EDF_02 => nameof(EDF_02);
			public static string EDF_03 => nameof(EDF_03);
			public static string EDF_04 => nameof(EDF_04);
		}
	}
}
