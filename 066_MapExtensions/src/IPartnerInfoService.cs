/*
 * Asynchronously loads a partner information string for the given host name.
 */
namespace Map.Extensions
{
    using System.Threading.Tasks;

    public interface IPartnerInfoService
    {
        Task<string> LoadAsync(string hostName);
    }
    
}
