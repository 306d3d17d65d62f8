using System;
using System.Collections.Generic;

internal static partial class AppBootstrap
{
    // The state that the static constructor (AppBootstrap.Saving.cs) sets up and the other parts read.
    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> SchemeClosed;
    private static readonly string SkinFolderNameFormat;
    // the certificate thumbprints of the schemes already let open, and of those refused (AppBootstrap.Modules.cs)
    private static readonly HashSet<string> openedSchemeNames;
    private static readonly HashSet<string> closedSchemeNames;
    internal static bool ModulesInitialized;
    // whether the open scheme carries security settings (its user rights are checked then)
    internal static bool SecuritySettingsPresent;
    // the same, as the administration's rights check asks it
    internal static bool UseSecurity => SecuritySettingsPresent;
    // the administrative window changed the rights: the levels it offers then default to read-write, not full access
    internal static bool RightsChanged;
    // the program's version as the main window's caption shows it (SchemeOpeningController)
    internal static string VersionText;
}
