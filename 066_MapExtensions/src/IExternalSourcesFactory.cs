/*
 * Asynchronously fetches data from an external source chosen by id, with optional coordinate pairs
 * and zoom; Supported lists the available sources.
 */
namespace Map.Extensions
{
    using System.Threading.Tasks;
    using GarraTix.Classes;

    public interface IExternalSourcesFactory
    {
        Task<ExternalSourceGetResult> Get(int id, double? lat1, double? lng1, double? lat2, double? lng2, int? zoom);

        NameItem[] Supported
        {
            get;
        }
    }
}
