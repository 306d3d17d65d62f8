/*
 * Tells users apart from devices; User is zero, so it is the default.
 */
namespace DBLayer.Interfaces
{
    public enum UserType
    {
        User,
        Device,
    }
}
