using System.Threading.Tasks;

namespace Map.Extensions.Services
{
    /// <summary>
    /// Partner data by request host name. No partner store is in the project (no table, setting or file holds partner
    /// data), so no host has a partner: the answer is null. Registered by RegisterWebCommon; nothing calls it yet.
    /// </summary>
    public class PartnerInfoService : IPartnerInfoService
    {
        public Task<string> LoadAsync(string hostName) => Task.FromResult<string>(null);
    }
}
