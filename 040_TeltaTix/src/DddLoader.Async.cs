using System.Collections.Generic;
using System.Threading.Tasks;
using DataLoader;

namespace TeltaTix
{
    // The two members of 054's IDataLoader that the loader was written without: the asynchronous forms of
    // its own device-list and file-list reads.
    public partial class DddLoader
    {
        public Task<Dictionary<int, GetFileListResult>> GetFileListAsync(int[] devicePelrimex, FileSource source)
        {
            return Task.Run(() => GetFileList(devicePelrimex, source));
        }

        public Task<IEnumerable<GetFileItem>> GetFileAsync(ResponseFileItem[] items, FileProgressDelegate progressDelegate = null)
        {
            return Task.Run(() => GetFile(items, progressDelegate));
        }
    }
}
