/*
 * Creates a new, uniquely named subdirectory under a base directory and returns its path.
 */
using System;
using System.IO;

namespace ZennoDor.UI.Extenders
{
    public static class DirectoryExtenders
    {
        public static String GetTempPath(String baseDir) {
            String path;
            // Random names are drawn until one is not an existing directory.
            do {
                path = Path.Combine(baseDir, Path.GetRandomFileName());
            } while (Directory.Exists(path));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
