/*
 * Read-only contact details: dealers, phone and mail lists, and a street address.
 */
namespace DBLayer.Interfaces
{
    public interface IAboutInfo
    {
        string Dealers { get; }
        string[] Phones { get; }
        string[] EMails { get; }
        string Skype { get; }
        string City { get; }
        string Street { get; }
    }
}
