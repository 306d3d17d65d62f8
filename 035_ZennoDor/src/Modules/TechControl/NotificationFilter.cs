
/*
 * Lists the four notification filters: all, without notice, reminder and alert.
 */
namespace ZennoDor.Modules.TechControl
{
    public enum NotificationFilter
    {
        All, WithoutNotice, Reminder, Alert
    }
}
