/*
 * Represents one application package for the auto-updater, mapped to XML by its serialization
 * attributes, while download state such as length, last-modified time, error, checked flag and
 * progress is excluded from XML. LinkRemotePackage pairs a package with one from another list by
 * the file name in href and links both sides. ExpandVariables fills brace placeholders from
 * environment variables, special folder paths or caller-supplied values. It reads environment
 * variables from a snapshot taken once when the type initializes.
 */
using A;
using System;
using System.Collections;

using System.Collections.Generic;
using System.IO;

using System.Linq;
using System.Text;

using System.Xml.Serialization;

namespace ZennoDor.Classes.AutoUpdater
{
    public sealed partial class VersionApplicationPackage
    {
		private string _Version;

		private string _Target;

		private string _Group;

		private int _Hidden;

		private string _CommandLine;

		private int _IsOptional;

		private string _LocalFileName;

		private string _href;

		private int _Length;

		private DateTime? _LastModified;

		private Exception _RemoteFileError;

		private bool _IsChecked;

		private int _Progress;

		/// <summary>
		/// Counterpart set by LinkRemotePackage; when a match is found, both objects point at each
		/// other.
		/// </summary>
		[XmlIgnore]
		public VersionApplicationPackage remotePackage;

		private const char OpenBrace = '{';

		private const char CloseBrace = '}';

		/// <summary>
		/// Filled once by the static constructor, so environment changes made later in the process
		/// are not seen by ExpandVariables.
		/// </summary>
		private static readonly IDictionary EnvironmentVariables;

		[XmlAttribute("version")]
		public string Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				this._Version = value;
			}
		}

		[XmlAttribute("target")]
		public string Target
		{
			get
			{
				return this._Target;
			}
			set
			{
				this._Target = value;
			}
		}

		[XmlAttribute("group")]
		public string Group
		{
			get
			{
				return this._Group;
			}
			set
			{
				this._Group = value;
			}
		}

		[XmlAttribute("hidden")]
		public int Hidden
		{
			get
			{
				return this._Hidden;
			}
			set
			{
				this._Hidden = value;
			}
		}

		[XmlElement("command-line")]
		public string CommandLine
		{
			get
			{
				return this._CommandLine;
			}
			set
			{
				this._CommandLine = value;
			}
		}

		[XmlAttribute("optional")]
		public int IsOptional
		{
			get
			{
				return this._IsOptional;
			}
			set
			{
				this._IsOptional = value;
			}
		}

		[XmlAttribute("local-file")]
		public string LocalFileName
		{
			get
			{
				return this._LocalFileName;
			}
			set
			{
				this._LocalFileName = value;
			}
		}

		public string href
		{
			get
			{
				return this._href;
			}
			set
			{
				this._href = value;
			}
		}

		[XmlIgnore]
		public int Length
		{
			get
			{
				return this._Length;
			}
			set
			{
				this._Length = value;
			}
		}

		[XmlIgnore]
		public DateTime? LastModified
		{
			get
			{
				return this._LastModified;
			}
			set
			{
				this._LastModified = value;
			}
		}

		[XmlIgnore]
		public Exception RemoteFileError
		{
			get
			{
				return this._RemoteFileError;
			}
			set
			{
				this._RemoteFileError = value;
			}
		}

		[XmlIgnore]
		public bool IsChecked
		{
			get
			{
				return this._IsChecked;
			}
			set
			{
				this._IsChecked = value;
			}
		}

		[XmlIgnore]
		public int Progress
		{
			get
			{
				return this._Progress;
			}
			set
			{
				this._Progress = value;
			}
		}

		[XmlIgnore]
		public bool HasError
		{
			get
			{
				return this.RemoteFileError != null;
			}
		}

        public VersionApplicationPackage()
		{
		}

		public VersionApplicationPackage(string href, string version, string target, string group)
		{
			this.href = href;
			this.Version = version;
			this.Target = target;
			this.Group = group;
		}

		/// <summary>
		/// Takes the first package whose href file name equals this one's, ignoring case; with no
		/// match remotePackage becomes null.
		/// </summary>
		internal void LinkRemotePackage(VersionApplicationPackage[] packages)
		{
			VersionApplicationPackage.FileNameMatch match = new VersionApplicationPackage.FileNameMatch();
			match.FileName = Path.GetFileName(this.href);
			this.remotePackage = Enumerable.FirstOrDefault<VersionApplicationPackage>(packages, new Func<VersionApplicationPackage, bool>(match.IsMatch));
			if (this.remotePackage != null)
			{
				this.remotePackage.remotePackage = this;
			}
		}

		/// <summary>
		/// Resolves only the first brace pair, then recurses on the result. Example:
		/// "{Desktop}\app" parses Desktop as a special folder, giving the desktop path followed by
		/// \app.
		/// </summary>
		internal static string ExpandVariables(string value, Dictionary<string, string> variables = null)
		{
			int num = value.IndexOf('{');
			if (num < 0)
			{
				return value;
			}
			// The search starts at the opening brace, so a '}' before it is ignored; with no
			// closing brace the value is returned unchanged.
			int num2 = value.IndexOf('}', num);
			if (num2 < 0)
			{
				return value;
			}
			string text = value.Substring(num + 1, num2 - num - 1);
			string text2 = text;
			Environment.SpecialFolder specialFolder;
			// Text wrapped on both ends in the f.fw(0x64F) string names an environment variable;
			// an unknown name leaves it unchanged.
			if (text.Length > 1 && text.StartsWith(f.fw(0x64F)) && text.EndsWith(f.fw(0x64F)))
			{
				string variableName = text.Substring(1, text.Length - 2);
				if (VersionApplicationPackage.EnvironmentVariables.Contains(variableName))
				{
					text2 = (VersionApplicationPackage.EnvironmentVariables[variableName] as string);
				}
			}
			else
			{
				// Case is ignored, and Enum.TryParse also accepts numeric text.
				if (Enum.TryParse<Environment.SpecialFolder>(text, true, out specialFolder))
				{
					text2 = Environment.GetFolderPath(specialFolder);
				}
				else
				{
					// Caller variables are tried only when the text is not a special folder name.
					if (variables != null && variables.ContainsKey(text))
					{
						text2 = variables[text];
					}
					else
					{
						// Otherwise the placeholder is kept as is.
						text2 = text;
					}
				}
			}
			// An unresolved placeholder stops expansion, so later placeholders in the same value
			// stay unexpanded.
			if (text == text2)
			{
				return value;
			}
			if (text != text2)
			{
				// Rebuilds the value as the text before '{', the replacement, then the text after
				// '}'.
				StringBuilder stringBuilder = new StringBuilder();
				if (num > 0)
				{
					stringBuilder.Append(value.Substring(0, num));
				}
				stringBuilder.Append(text2);
				stringBuilder.Append(value.Substring(num2 + 1));
				value = stringBuilder.ToString();
			}
			// Recursion handles the next placeholder, including braces brought in by the
			// replacement.
			return VersionApplicationPackage.ExpandVariables(value, variables);
		}

		static VersionApplicationPackage()
		{
			VersionApplicationPackage.EnvironmentVariables = Environment.GetEnvironmentVariables();
		}

		private sealed partial class FileNameMatch
		{
			public string FileName;

			/// <summary>
			/// Only the file-name part of each href is compared, so different folders or URLs still
			/// match.
			/// </summary>
			internal bool IsMatch(VersionApplicationPackage package) => string.Equals(Path.GetFileName(package.href), FileName, StringComparison.OrdinalIgnoreCase);
		}
	}
}
