/*
 * Maps an XML document with an "application" root and repeated "package" elements onto objects
 * through System.Xml.Serialization attributes. Members marked XmlIgnore hold run-time state such
 * as length, last-modified time, remote error, checked flag, progress and the paired package; the
 * serializer neither reads nor writes them. FindRemotePackage pairs a local package with a remote
 * one by the file-name part of Href and links the two both ways. ExpandPlaceholders replaces
 * {name} blocks in a string with an environment variable, a special folder path or a
 * caller-supplied value.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Xml.Serialization;
using System.Collections;

namespace ZennoDor.UI.Classes.AutoUpdater
{
    [XmlRoot("application")]
    public sealed class VersionApplication
    {
        VersionApplicationPackage[] mItems;

        /// <summary>
        /// Each "package" child becomes one array element, in document order.
        /// </summary>
        [XmlElement("package")]
        public VersionApplicationPackage[] Items
        {
            get { return mItems; }
            set { mItems = value; }
        }
    }

    public sealed class VersionApplicationPackage
    {
        string mVersion;
        string mTarget;
        string mGroup;
        int mHidden;
        string mCommandLine;
        int mIsOptional;
        string mLocalFileName;
        string mhref;
        int mLength;
        DateTime? mLastModified;
        Exception mRemoteFileError;
        bool mIsChecked;
        int mProgress;

        [XmlAttribute("version")]
        public string Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }

        [XmlAttribute("target")]
        public string Target
        {
            get { return mTarget; }
            set { mTarget = value; }
        }

        [XmlAttribute("group")]
        public string Group
        {
            get { return mGroup; }
            set { mGroup = value; }
        }

        /// <summary>
        /// Hidden and IsOptional are parsed as integers, so a non-numeric attribute value makes
        /// deserialization fail.
        /// </summary>
        [XmlAttribute("hidden")]
        public int Hidden
        {
            get { return mHidden; }
            set { mHidden = value; }
        }

        [XmlElement("command-line")]
        public string CommandLine
        {
            get { return mCommandLine; }
            set { mCommandLine = value; }
        }

        [XmlAttribute("optional")]
        public int IsOptional
        {
            get { return mIsOptional; }
            set { mIsOptional = value; }
        }

        [XmlAttribute("local-file")]
        public string LocalFileName
        {
            get { return mLocalFileName; }
            set { mLocalFileName = value; }
        }

        [XmlElement("href")]
        public string Href
        {
            get { return mhref; }
            set { mhref = value; }
        }

        /// <summary>
        /// The XmlIgnore members from here on start at their defaults (0, null, false) after
        /// deserialization and are filled in by code.
        /// </summary>
        [XmlIgnore]
        public int Length
        {
            get { return mLength; }
            set { mLength = value; }
        }

        [XmlIgnore]
        public DateTime? LastModified
        {
            get { return mLastModified; }
            set { mLastModified = value; }
        }

        [XmlIgnore]
        public Exception RemoteFileError
        {
            get { return mRemoteFileError; }
            set { mRemoteFileError = value; }
        }

        [XmlIgnore]
        public bool IsChecked
        {
            get { return mIsChecked; }
            set { mIsChecked = value; }
        }

        [XmlIgnore]
        public int Progress
        {
            get { return mProgress; }
            set { mProgress = value; }
        }

        [XmlIgnore]
        public bool HasError
        {
            // Derived, not stored: true once RemoteFileError has been set.
            get { return RemoteFileError != null; }
        }

        /// <summary>
        /// Set by FindRemotePackage and points to the counterpart package; null when no match was
        /// found.
        /// </summary>
        [XmlIgnore]
        public VersionApplicationPackage remotePackage;

        /// <summary>
        /// Braces mark placeholders, and the environment table below is a snapshot taken once at
        /// type initialization, so variables changed later in the process are not seen.
        /// </summary>
        const char VAR_BEGIN_SIGN = '{';
        const char VAR_END_SIGN = '}';

        /// <summary>
        /// Переменные окружения кэшируем
        /// </summary>
        static readonly IDictionary EnvironmentVariables = Environment.GetEnvironmentVariables();


        /// <summary>
        /// The serializer needs this parameterless constructor to create instances.
        /// </summary>
        public VersionApplicationPackage()
        {
        }

        public VersionApplicationPackage(string href, string version, string target, string group)
        {
            this.Href = href;
            this.Version = version;
            this.Target = target;
            this.Group = group;
        }

        /// <summary>
        /// Находим удаленный пакет для локального
        /// </summary>
        internal void FindRemotePackage(VersionApplicationPackage[] remotePackages)
        {
            // Matching uses only the file name, with an exact case-sensitive comparison: Href
            // "dl/v2/app.zip" matches "app.zip" but not "App.zip".
            string fileName = Path.GetFileName(Href);
            // The first match wins, so later remote packages with the same file name are ignored.
            remotePackage = remotePackages.FirstOrDefault(delegate(VersionApplicationPackage x)
            {
                return Path.GetFileName(x.Href) == fileName;
            });

            // The back link lets code reach the local package from the remote one. When nothing
            // matches, remotePackage is overwritten with null.
            if (remotePackage != null)
                remotePackage.remotePackage = this;
        }

        /// <summary>
        /// Заменяем переменные окружения Windows в нашей строке
        /// </summary>
        internal static string ExpandPlaceholders(string text, Dictionary<string, string> customValues = null)
        {
            int openPos = text.IndexOf(VAR_BEGIN_SIGN);
            while (openPos >= 0)
            {
                int firstPos = openPos;
                // The closing brace is the first '}' after the '{', so "{a{b}" yields the name
                // "a{b".
                int closePos = text.IndexOf(VAR_END_SIGN, firstPos);
                // An unclosed '{' stops expansion, and the rest of the text is returned as it is.
                if (closePos < 0)
                    return text;

                StringBuilder result = new StringBuilder();

                // The name excludes the braces, so "{}" gives an empty name.
                string variableName = text.Substring(firstPos + 1, closePos - firstPos - 1);
                // The value starts equal to the name. If it is still equal later, nothing was
                // found and the block is left in place.
                string variableValue = variableName;
                // Lookup order is a delimited environment name, then a SpecialFolder name
                // (case-insensitive, so "appdata" works), then customValues. The first branch that
                // applies decides, so a custom key that parses as a folder name is never used.
                Environment.SpecialFolder spFolder;
                {
                    // удаляем обрамляющие символы
                    if (variableName.Length > 1 && variableName.StartsWith(ResourceStrings.DecryptString("啽ڵ\\", -22938)) && variableName.EndsWith(ResourceStrings.DecryptString("啽ڵ\\", -22938)))
                    {
                        // Drops one character from each end to get the bare variable name.
                        string environmentName = variableName.Substring(1, variableName.Length - 2);
                        // If the variable is missing, the value stays equal to the name and the
                        // block is skipped.
                        if (EnvironmentVariables.Contains(environmentName))
                            variableValue = EnvironmentVariables[environmentName] as string;
                    }
                    // или спец папки Windows
                    else if (Enum.TryParse(variableName, true, out spFolder))
                        variableValue = Environment.GetFolderPath(spFolder);
                    // наши значения
                    else if (customValues != null && customValues.ContainsKey(variableName))
                        variableValue = customValues[variableName];
                }

                // заменяем блок {...} найденным значением
                if (variableName != variableValue)
                {
                    // Append the text that precedes the item.
                    if (openPos > 0)
                        result.Append(text.Substring(0, openPos));

                    // Append the substitution string. 
                    result.Append(variableValue);

                    // Append the remainder of the text.
                    result.Append(text.Substring(closePos + 1));

                    // Append to the current string.
                    text = result.ToString();

                    // Use the remainder of the current string value.
                    return ExpandPlaceholders(text, customValues);
                }

                // блок не изменился - ищем следующий
                openPos = text.IndexOf(VAR_BEGIN_SIGN, closePos + 1);
            }

            // Reached when no further '{' remains. Text with no expandable block comes back
            // unchanged.
            return text;
        }

    }
}
