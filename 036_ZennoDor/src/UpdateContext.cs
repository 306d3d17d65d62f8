/*
 * Holds the state of one update run: a fixed source status, plus an error and a parsed application
 * that can be set later.
 */
using System;
using ZennoDor.UI.Classes.AutoUpdater;

internal sealed class UpdateContext
{
    internal readonly UpdateStatus Source;
    internal Exception Error;
    internal VersionApplication Application;

    internal UpdateContext(UpdateStatus source)
    {
        Source = source;
    }
}
