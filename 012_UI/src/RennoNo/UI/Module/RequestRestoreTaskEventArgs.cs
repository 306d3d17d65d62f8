/*
 * Event data carrying one file-loading task snapshot, stored in a readonly field at construction
 * and exposed through a read-only property.
 */
using System;
using RennoNo.UI.Module.Loading.LoadingTask;

namespace RennoNo.UI.Module;

public class RequestRestoreTaskEventArgs : EventArgs
{
    private readonly IFileLoadingTaskSnapshot snapshot;

    public IFileLoadingTaskSnapshot Snapshot => snapshot;

    public RequestRestoreTaskEventArgs(IFileLoadingTaskSnapshot snapshot)
    {
        this.snapshot = snapshot;
    }
}
