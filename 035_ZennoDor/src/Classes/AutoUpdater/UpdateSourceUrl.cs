/*
 * Builds the address of version.xml for the release and beta update channels. Each getter looks
 * for an override file next to the executable and uses the trimmed first line of that file as the
 * base address. When that read gives null, the getter falls back to a built-in address. It then
 * appends "/version.xml".
 */
using ZennoDor;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.Classes.AutoUpdater
{
    public static class UpdateSourceUrl
    {
        private const string VersionXmlLink = "version.xml";

        /// <summary>
        /// These fallback base addresses apply only when ReadUrl returns null.
        /// </summary>
        private const string RealeaseUpdateUrl = @"http://updates.example/soft/AGPro";
        private const string BetaUpdateUrl = @"http://updates.example/soft/AGProBeta";

        private const string UpdateUrlRelease = "UpdateUrlRelease.txt";
        private const string UpdateUrlBeta = "UpdateUrlBeta.txt";

        public static string GetReleaseUrl()
        {
            var fullPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), UpdateUrlRelease);

            string url = ReadUrl(fullPath) ?? RealeaseUpdateUrl;

            return url.TrimEnd('/') + "/" + VersionXmlLink;
        }

        public static string GetBetaUrl()
        {
            var fullPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), UpdateUrlBeta);

            string url = ReadUrl(fullPath) ?? BetaUpdateUrl;

            return url.TrimEnd('/') + "/" + VersionXmlLink;
        }

        /// <summary>
        /// Returns null for an empty file. A missing or unreadable file throws inside the try, and
        /// the error is logged before null is returned.
        /// </summary>
        private static string ReadUrl(string path)
        {
            try
            {
                return File.ReadLines(path)
                    .FirstOrDefault()?
                    .Trim();
            }
            catch (Exception ex)
            {
                GlobalSettings.SaveLogMessage($"Ошибка чтения: {ex.Message}");
                return null;
            }
        }
    }
}
