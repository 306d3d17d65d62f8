/*
 * Declares the static class UserHelpers, and this declaration holds no members.
 */
namespace ServerClient
{
    internal static class UserHelpers
    {
    }
}
