
/*
 * Saves, loads and deletes a Mileage object kept in a given folder.
 */
namespace ZennoDor.Modules.TechControl
{
    public interface IMileageIO
    {
        bool Save(Mileage mileage, string folder);
        Mileage Load(string folder);
        void Delete(string folder);
    }
}
