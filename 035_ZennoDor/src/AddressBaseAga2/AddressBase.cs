// Stand-in for the address base (AddressBaseAga2), the engine that finds the address nearest to a
// point: it is not in the code. The stand-in holds no addresses, so every search finds none.
using System;

namespace AddressBaseAga2
{
    /// <summary>
    /// The loaded address bases; hands out a search over them in the chosen language.
    /// </summary>
    public interface IAddressBaseCollection
    {
        // the server asks without a language: the Russian search, the program's own language
        SettingsFindAddressCollection GetSettingsFindAddressCollection(bool isRus = true);
    }

    /// <summary>
    /// Gives the address bases the program has loaded (none when the adapter holds null).
    /// </summary>
    /// <summary>
    /// Loads address base files (.aga2). Their reader is not in the code: each file is reported to the
    /// caller's error handler as unreadable and no base is loaded (null).
    /// </summary>
    public static class BaseLoader
    {
        public static IAddressBaseCollection LoadBaseCollectionAga2Web(string[] files, Action<Exception> onError)
        {
            foreach (var file in files)
                onError?.Invoke(new NotSupportedException("The address base reader is not available: " + file));
            return null;
        }

        // The converter of an address list (CSV) to a base file is not in the code either: nothing is
        // converted or saved, and the caller is told so (false).
        public static bool LoadCSVFileAndSave(string source, string target, System.Globalization.CultureInfo culture) => false;

        public static bool LoadCSVFileAndSave(System.IO.Stream stream, string target, string tempName, System.Globalization.CultureInfo culture) => false;
    }

    public interface IAddressBaseCollectionAdapter
    {
        IAddressBaseCollection GetIAddressBaseCollection();
    }

    public class AddressBaseCollectionAdapter : IAddressBaseCollectionAdapter
    {
        private readonly IAddressBaseCollection collection;

        public AddressBaseCollectionAdapter(IAddressBaseCollection collection)
        {
            this.collection = collection;
        }

        public IAddressBaseCollection GetIAddressBaseCollection() => collection;
    }

    /// <summary>
    /// A search over the address bases. Holding no addresses, it finds none: the index it returns
    /// is -1 and the distance infinite.
    /// </summary>
    public class SettingsFindAddressCollection : IDisposable
    {
        public int SearchAddressByLocationIndex(double latitude, double longitude, double threshold, out double distance, out int baseID)
        {
            distance = double.PositiveInfinity;
            baseID = -1;
            return -1;
        }

        /// <summary>The address nearest to a point within the radius: none, so null.</summary>
        public ResultFindAddress SearchAddressByLocation(double latitude, double longitude, double radius, out double distance, out int calls)
        {
            distance = double.PositiveInfinity;
            calls = 0;
            return null;
        }

        /// <summary>
        /// The address with the given index in the given base: none here, as the stand-in holds no addresses.
        /// </summary>
        public ResultFindAddress GetAddressByIndex(int addrID, int baseID)
        {
            return null;
        }

        public string GetAddressByIndexToString(int addrID, int baseID)
        {
            return string.Empty;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// An address the search found: its street, house, city and region.
    /// </summary>
    public class ResultFindAddress
    {
        public string Street { get; set; }
        public string House { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
    }
}
