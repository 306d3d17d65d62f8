/*
 * Lists the cursor styles a theme can pick; Default is zero, the unset value.
 */
namespace DBLayer.Interfaces
{
    public enum ThemeCursor
    {
        Default,
        Arrow,
    };
}
