/*
 * Looks up an untyped value by its string name.
 */
namespace ServerClient
{
    internal interface IValueProvider
    {
        object GetValue(string name);
    }
}
