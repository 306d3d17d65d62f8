/*
 * Defines a readable and settable active flag for implementing types.
 */
namespace RennoNo
{
    public interface IActivatable
    {
        bool IsActive { get; set; }
    }
}
