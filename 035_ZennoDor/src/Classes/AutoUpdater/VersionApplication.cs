using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Microsoft.WindowsAPICodePack.Shell;

using System.Windows.Forms;

namespace ZennoDor.Classes.AutoUpdater
{
    /// <summary>
    /// Root of version.xml: an "application" element holding one "package" element per item.
    /// </summary>
    [XmlRoot("application")]
    public sealed class VersionApplication
    {
        [XmlElement("package")]
        public VersionApplicationPackage[] Items { get; set; }
    }

#if VERSION_APPLICATION_PACKAGE_SECOND_COPY // built once, in 052 (ZennoDor.Classes.AutoUpdater.VersionApplicationPackage)
    /// <summary>
    /// One entry of the version list; the same type serves for the local copy and the remote copy,
    /// which linkToRemoteVersion pairs up.
    /// </summary>
    public sealed class VersionApplicationPackage
    {
        /// marker for replacement characters 
        private const Char PathMarkerBegin = '{';
        /// marker for replacement characters 
        private const Char PathMarkerEnd = '}';

        /// <summary>
        /// Dictionary of package replacement 'local folders'.
        /// </summary> 
        private static readonly IDictionary ReplecementFolder = new Dictionary<string, string>
        {
          { "local-app-data-dir", KnownFolders.LocalAppData.Path },
          { "personal-dir", KnownFolders.Profile.Path }
	    };

        /// <summary>
        /// The XmlAttribute and XmlElement names must match version.xml exactly, or the value
        /// silently stays at its default.
        /// </summary>
        [XmlAttribute("version")]
        public String Version { get; set; }

        [XmlAttribute("target")]
        public String Target { get; set; }

        [XmlAttribute("group")]
        public String Group { get; set; }

        [XmlAttribute("hidden")]
        public Int32 Hidden { get; set; }

        [XmlElement("command-line")]
        public String CommandLine { get; set; }

        [XmlAttribute("optional")]
        public Int32 IsOptional { get; set; }

        [XmlAttribute("local-file")]
        public String LocalFileName { get; set; }

        /// <summary>
        /// With no attribute, XmlSerializer maps this to a child element named "href".
        /// </summary>
        public String href { get; set; }

        /// <summary>
        /// The XmlIgnore members hold runtime state only and are never read from or written to the
        /// XML.
        /// </summary>
        [XmlIgnore]
        public Int32 Length { get; set; }

        [XmlIgnore]
        public DateTime? LastModified { get; set; }

        [XmlIgnore]
        public Exception RemoteFileError { get; set; }

        [XmlIgnore]
        public Boolean IsChecked { get; set; }

        [XmlIgnore]
        public Int32 Progress { get; set; }

        [XmlIgnore]
        public Boolean HasError { get { return RemoteFileError != null; } }

        /// <summary>
        /// Points to the matching package in the other list, set from both sides by
        /// linkToRemoteVersion.
        /// </summary>
        [XmlIgnore]
        public VersionApplicationPackage remotePackage;

        public VersionApplicationPackage() { }

        public VersionApplicationPackage(String href, String version, String target, String group)
        {
            this.href = href;
            this.Version = version;
            this.Target = target;
            this.Group = group;
        }

        /// <summary>
        /// Matches on the file name part of this href against the remote href as written, with a
        /// case-sensitive compare, and links the pair both ways. If nothing matches, remotePackage
        /// becomes null.
        /// </summary>
        internal void linkToRemoteVersion(VersionApplicationPackage[] items)
        {
            // Only the last path segment is compared, so a local "a/b/pkg.zip" matches a remote
            // "pkg.zip".
            var href = Path.GetFileName(this.href);
            remotePackage = items.FirstOrDefault(p => p.href == href);
            if (remotePackage != null)
            {
                remotePackage.remotePackage = this;
            }
        }

        /// <summary>
        /// Replaces "{name}" markers in a path with folder paths, one marker per pass, recursing
        /// until no marker changes. A name that starts with DISK_CHAR is looked up in
        /// ReplecementFolder after its first and last characters are dropped. Any other name is
        /// tried as an Environment.SpecialFolder (case-insensitive), then in Extra, and failing
        /// both it loses its first and last characters. Example: "{ProgramFiles}\App" becomes the
        /// Program Files path plus "\App".
        /// </summary>
        internal static String ReplacePackageTargetMarkers(String buffer, Dictionary<String, String> Extra = null)
        {
            // search of path marker begin
            Int32 ixMarkerBegin = buffer.IndexOf(VersionApplicationPackage.PathMarkerBegin);
            // No opening brace means nothing to replace.
            if (ixMarkerBegin < 0)
                return buffer;

            // search of path marker end
            Int32 ixMarkerEnd = buffer.IndexOf(VersionApplicationPackage.PathMarkerEnd, ixMarkerBegin);
            // An opening brace with no closing brace after it leaves the text as it is.
            if (ixMarkerEnd < 0)
                return buffer;

            var markName = buffer.Substring(ixMarkerBegin + 1, ixMarkerEnd - ixMarkerBegin - 1);
            // Starts equal to the name, so a name that nothing resolves stops the recursion at the
            // check below.
            string markValue = markName;

            Environment.SpecialFolder ev;
            // This branch covers names wrapped in DISK_CHAR. Its inner text is the
            // ReplecementFolder key, such as "local-app-data-dir".
            if (markName.StartsWith(AGConsts.DISK_CHAR) && markName.Contains(AGConsts.DISK_CHAR))
            {
                var driveLetter = markName.Substring(1, markName.Length - 2);
                if (ReplecementFolder.Contains(driveLetter))
                {
                    markValue = ReplecementFolder[driveLetter] as String;
                }
            }
            else
                if (Enum.TryParse(markName, true, out ev))
                {
                    markValue = Environment.GetFolderPath(ev);
                }
                else
                {
                    if (Extra != null && Extra.ContainsKey(markName))
                    {
                        markValue = Extra[markName];
                    }
                    else
                    {
                        markValue = markName.Substring(1, markName.Length - 2);
                    }
                }

            // Recurse only after a real change. If a marker resolves to itself, later markers in
            // the same string are left as they are.
            if (!markName.Equals(markValue))
            {
                StringBuilder sb = new StringBuilder();

                // chars before the marker
                if (ixMarkerBegin > 0)
                    sb.Append(buffer.Substring(0, ixMarkerBegin));

                // marker replacement
                sb.Append(markValue);

                // chars after the marker
                sb.Append(buffer.Substring(ixMarkerEnd + 1));

                // result line
                buffer = sb.ToString();

                // scan again - may be there is another marker at the same line
                return ReplacePackageTargetMarkers(buffer, Extra);
            }

            return buffer;
        }
    }
#endif
}
