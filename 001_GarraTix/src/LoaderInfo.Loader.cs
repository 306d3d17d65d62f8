using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GarraTix
{
	/// <summary>What a parameter's calculation by loader reads of a loader: its file, its first entry, the pattern of a text file's lines.</summary>
	public partial class LoaderInfo
	{
		/// <summary>The pattern of the lines of a text file the loader read (null: the file is not read by a pattern).</summary>
		public Regex rgx;

		/// <summary>The names of the pattern's columns (its groups), null without a pattern.</summary>
		public List<string> columns => rgx == null ? null : new List<string>(rgx.GetGroupNames());

		/// <summary>The pattern has columns besides the whole line.</summary>
		public bool hasAdditional => rgx != null && rgx.GetGroupNumbers().Length > 1;

		/// <summary>The class of the records the loader read (the loader's own class).</summary>
		public Type dtClass => loader?.GetType();

		/// <summary>The loader's file.</summary>
		public string fil => fileName;

		/// <summary>The loader's first entry in its file.</summary>
		public int fileIdIndex => offset;
	}
}
