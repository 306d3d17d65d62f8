using System.IO;
using Newtonsoft.Json;

namespace ZennoDor.Modules.TechControl
{
    /// <summary>
    /// Keeps a device's mileages beside its data files: the file <see cref="FileName"/> in the data folder, as JSON.
    /// A folder without the file (or with a file that does not read) has no mileages.
    /// </summary>
    public class LocalDiskMileageIO : IMileageIO
    {
        public const string FileName = "TechControl.mileage";

        public bool Save(Mileage mileage, string folder)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, FileName), JsonConvert.SerializeObject(mileage));
            return true;
        }

        public Mileage Load(string folder)
        {
            string path = Path.Combine(folder, FileName);
            if (!File.Exists(path))
                return null;
            try
            {
                return JsonConvert.DeserializeObject<Mileage>(File.ReadAllText(path));
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public void Delete(string folder)
        {
            string path = Path.Combine(folder, FileName);
            if (File.Exists(path))
                File.Delete(path);
        }
    }
}
