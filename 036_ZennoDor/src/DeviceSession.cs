/*
 * Holds one data-collection session: the shell reference, its own copy of the online handler
 * table, fixed primary and enabled flags, a mutable connected flag and two time ranges. It also
 * maps a few integer codes to negative status values.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;

/// <summary>
/// Сессия сбора данных с устройств
/// </summary>
internal sealed class DeviceSession
{
    public readonly IZennoDor Shell;
    public readonly Dictionary<Guid, HandlerOnlineInfo> OnlineHandlers;
    public readonly bool IsPrimary;
    public readonly bool IsEnabled;
    public bool IsConnected;
    public TimeRange PrimaryRange;
    public TimeRange SecondaryRange;

    public DeviceSession(IZennoDor shell, Dictionary<Guid, HandlerOnlineInfo> onlineHandlers, bool isPrimary, bool isEnabled)
    {
        Shell = shell;
        // The session builds a new dictionary and wraps each value in a new HandlerOnlineInfo, so
        // later adds or removes on the caller's dictionary do not reach this table. A null
        // argument throws when the loop enumerates it.
        OnlineHandlers = new Dictionary<Guid, HandlerOnlineInfo>();
        foreach (KeyValuePair<Guid, HandlerOnlineInfo> pair in onlineHandlers)
            OnlineHandlers.Add(pair.Key, new HandlerOnlineInfo(pair.Value));
        IsPrimary = isPrimary;
        IsEnabled = isEnabled;
    }

    internal static int MapCodeToStatus(int code)
    {
        switch (code)
        {
            case 145:
                return -239;
            case 148:
                return -238;
            case 150:
                return -235;
            case 152:
                return -246;
            case 156:
                return -230;
            case 158:
                return -234;
            // Any code not listed above, including zero and negative codes, yields -1.
            default:
                return -1;
        }
    }
}
