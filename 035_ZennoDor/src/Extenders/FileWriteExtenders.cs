using System;
using System.IO;

namespace ZennoDor.Extenders
{
    /// <summary>
    /// Writes data to a file (the network settings window's files): the folder is made when missing, an existing file
    /// is replaced only when asked, and the caller's action then gets the file (e.g. to add its alternate data streams).
    /// </summary>
    public static class FileWriteExtenders
    {
        public static void WriteAsync(this byte[] data, string path, Action<FileInfo> written, bool rewriteIfExists)
        {
            var file = new FileInfo(path);
            if (file.Exists && !rewriteIfExists)
                return;
            if (file.Directory != null && !file.Directory.Exists)
                file.Directory.Create();
            File.WriteAllBytes(file.FullName, data);
            file.Refresh();
            written?.Invoke(file);
        }
    }
}
