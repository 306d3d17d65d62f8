namespace ZennoDor.UI.SchemeUserRightsManager;

/// <summary>Which rights the rights panel shows: all, only the allowed ones, only the forbidden ones (the manager's
/// button steps through them in this order).</summary>
public enum ShowingRightsState
{
    All,
    Allowed,
    Forbidden,
}
