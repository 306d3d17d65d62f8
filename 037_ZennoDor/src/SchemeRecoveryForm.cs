/*
 * Holds handler snapshot data: OnlineHandlerSnapshot fixes its shell, flags and its own handler
 * map at construction, leaving connection state and two time windows to set later, while
 * SnapshotContext pairs a snapshot with an active flag.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;

internal sealed class SnapshotContext
{
    public SnapshotContext(OnlineHandlerSnapshot snapshot, bool isActive)
    {
        Snapshot = snapshot;
        IsActive = isActive;
    }

    public OnlineHandlerSnapshot Snapshot;
    public bool IsActive;
}

/// <summary>
/// Параметры сканирования схемы
/// </summary>
internal sealed class TimeWindow
{
    public TimeWindow(int index, TimeSpan start, TimeSpan end)
    {
        Index = index;
        Start = start;
        End = end;
    }

    public int Index;
    public TimeSpan Start;
    public TimeSpan End;
}

/// <summary>
/// Класс для кэширования и возврата результатов сканирования
/// </summary>
internal sealed class OnlineHandlerSnapshot
{
    public OnlineHandlerSnapshot(IZennoDor shell, Dictionary<Guid, HandlerOnlineInfo> onlineHandlers, bool isEnabled, bool isAutomatic)
    {
        Shell = shell;

        // A fresh dictionary with a new HandlerOnlineInfo per entry, so adding or removing keys in
        // the caller's map later leaves this one unchanged; a null map throws in the loop.
        OnlineHandlers = new Dictionary<Guid, HandlerOnlineInfo>();
        foreach (var pair in onlineHandlers)
            OnlineHandlers.Add(pair.Key, new HandlerOnlineInfo(pair.Value));

        IsEnabled = isEnabled;
        IsAutomatic = isAutomatic;
    }

    public readonly IZennoDor Shell;
    public readonly Dictionary<Guid, HandlerOnlineInfo> OnlineHandlers;
    public readonly bool IsEnabled;
    public readonly bool IsAutomatic;

    /// <summary>
    /// The constructor leaves these unset, so they read false and null until assigned.
    /// </summary>
    public bool IsConnected;
    public TimeWindow PrimaryWindow;
    public TimeWindow SecondaryWindow;
}
