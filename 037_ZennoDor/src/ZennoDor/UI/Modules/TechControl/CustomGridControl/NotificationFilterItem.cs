/*
 * Pairs a display label with a NotificationFilter value, forming one entry of the find panel's
 * filter lookup, which binds to the Value property.
 */
using GarraTix;

namespace ZennoDor.UI.Modules.TechControl.CustomGridControl;

public class NotificationFilterItem
{
    private string displayText;

    private NotificationFilter filterValue;

    [Translatable]
    public string Display
    {
        get
        {
            return displayText;
        }
        set
        {
            displayText = value;
        }
    }

    public NotificationFilter Value
    {
        get
        {
            return filterValue;
        }
        set
        {
            filterValue = value;
        }
    }

    /// <summary>
    /// Stores both arguments through the setters without validation, so a null label is kept as
    /// given.
    /// </summary>
    public NotificationFilterItem(string display, NotificationFilter value)
    {
        Display = display;
        Value = value;
    }
}
