/*
 * Pairs a fixed update source with a package list and an error, both of which are set after
 * construction.
 */
using System;
using ZennoDor.UI.Classes.AutoUpdater;

internal sealed class UpdateContext
{
    internal readonly UpdateSource Source;

    internal Exception Error;

    internal VersionApplication Application;

    internal UpdateContext(UpdateSource source)
    {
        Source = source;
    }
}
