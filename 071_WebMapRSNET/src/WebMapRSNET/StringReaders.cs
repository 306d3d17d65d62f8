// Stand-in for the service's localized texts (their table is not in the code): each returns the placeholder made
// from its name.
namespace WebMapRSNET
{
    internal static class Strings
    {
        private static string get(string id) => "s" + id;

        internal static string DateTimeNotificationFormat => get(nameof(DateTimeNotificationFormat));
        internal static string ErrorWithMessage => get(nameof(ErrorWithMessage));
        internal static string EventNotifierCannotGetProperty => get(nameof(EventNotifierCannotGetProperty));
        internal static string EventNotifierDQDeviceNotFound => get(nameof(EventNotifierDQDeviceNotFound));
        internal static string EventNotifierDisabledOnOrg => get(nameof(EventNotifierDisabledOnOrg));
        internal static string EventNotifierReachLimit => get(nameof(EventNotifierReachLimit));
        internal static string EventNotifierReceived => get(nameof(EventNotifierReceived));
        internal static string NotificationChannelSkipped => get(nameof(NotificationChannelSkipped));
    }
}

// Stand-in for the service's string reader A.g.bz (its table is not in the code): a placeholder made from the number.
namespace A
{
    internal static class g
    {
        internal static string bz(int n) => "s" + n;
    }
}
