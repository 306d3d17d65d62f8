/*
 * Contract for building an ElementsStore from bytes, from suffix-matched files in a directory, or
 * from zip entries.
 */
using ZennoDor;
using Ionic.Zip;

namespace ImportExport.ElementLoader {
    public interface IElementLoader {
        ElementsStore Load(byte[] from);
        ElementsStore Load(string quantumDirectory, string suffix);
        ElementsStore Load(ZipEntry[] quantumItems);
    }
}
