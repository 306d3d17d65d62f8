/*
 * Creates a new uniquely named subdirectory under baseDir, retrying random names until one does
 * not exist yet, and returns its path.
 */
using System.IO;

namespace ZennoDor.UI.Extenders {
    public static class DirectoryExtenders {
        public static string GetTempPath(string baseDir) {
            string directory;
            do { directory = Path.Combine(baseDir, Path.GetRandomFileName()); }
            while (Directory.Exists(directory));
            Directory.CreateDirectory(directory);
            return directory;
        }
    }
}
