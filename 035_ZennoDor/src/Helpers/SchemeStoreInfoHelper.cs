/*
 * Turns a serialized header into a SchemeStoreInfo. A string goes through its UTF-8 bytes to the
 * ISchemeSerializer resolved from the global container's current scope. A null or empty string
 * yields a new default instance, and a null byte array yields null. Any exception while
 * deserializing is swallowed and also yields null.
 */
using System.IO;
using System.Text;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage;
using DryIoc;

namespace ZennoDor.Helpers
{
    public static class SchemeStoreInfoHelper
    {
        public static SchemeStoreInfo CreateFrom(string header)
        {
            return !string.IsNullOrEmpty(header)
                ? CreateFrom(Encoding.UTF8.GetBytes(header))
                : new SchemeStoreInfo();
        }

        public static SchemeStoreInfo CreateFrom(byte[] headerContent)
        {
            if (headerContent is null)
                return null;
            
            // This is resolved outside the try block, so a failure to resolve the serializer is
            // not swallowed.
            var serializer = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ISchemeSerializer>();

            SchemeStoreInfo info = null;

            try
            {
                using var memStream = new MemoryStream(headerContent);
                
                info = serializer.Deserialize<SchemeStoreInfo>(memStream);
            }
            catch { }

            return info;
        }
    }
}
