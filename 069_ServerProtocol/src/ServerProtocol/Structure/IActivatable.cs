/*
 * Read-write active flag, shared by servers and users.
 */
namespace ServerProtocol.Structure
{
    public interface IActivatable
    {
        bool IsActive { get; set; }
    }
}
