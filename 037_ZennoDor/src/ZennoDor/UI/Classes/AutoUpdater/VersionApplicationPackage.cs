/*
 * Describes one updatable package read from an XML manifest: attributes and the command-line and
 * href elements carry its declared data, while XmlIgnore properties hold runtime state such as
 * remote size, last-modified time, download error, checked flag and progress. ExpandPlaceholders
 * separately rewrites brace-delimited placeholders using environment variables, special folders or
 * caller-supplied values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace ZennoDor.UI.Classes.AutoUpdater;

public sealed class VersionApplicationPackage
{
    private string _version;
    private string _target;
    private string _group;
    private int _hidden;
    private string _commandLine;
    private int _optional;
    private string _localFileName;
    private string _href;
    private int _length;
    private DateTime? _lastModified;
    private Exception _remoteFileError;
    private bool _isChecked;
    private int _progress;

    /// <summary>
    /// This is not serialized, so it stays null after deserialization until other code assigns it.
    /// </summary>
    [XmlIgnore]
    public VersionApplicationPackage remotePackage;

    [XmlAttribute("version")]
    public string Version
    {
        get => _version;
        set => _version = value;
    }

    [XmlAttribute("target")]
    public string Target
    {
        get => _target;
        set => _target = value;
    }

    [XmlAttribute("group")]
    public string Group
    {
        get => _group;
        set => _group = value;
    }

    [XmlAttribute("hidden")]
    public int Hidden
    {
        get => _hidden;
        set => _hidden = value;
    }

    [XmlElement("command-line")]
    public string CommandLine
    {
        get => _commandLine;
        set => _commandLine = value;
    }

    [XmlAttribute("optional")]
    public int IsOptional
    {
        get => _optional;
        set => _optional = value;
    }

    [XmlAttribute("local-file")]
    public string LocalFileName
    {
        get => _localFileName;
        set => _localFileName = value;
    }

    public string href
    {
        get => _href;
        set => _href = value;
    }

    [XmlIgnore]
    public int Length
    {
        get => _length;
        set => _length = value;
    }

    [XmlIgnore]
    public DateTime? LastModified
    {
        get => _lastModified;
        set => _lastModified = value;
    }

    [XmlIgnore]
    public Exception RemoteFileError
    {
        get => _remoteFileError;
        set => _remoteFileError = value;
    }

    [XmlIgnore]
    public bool IsChecked
    {
        get => _isChecked;
        set => _isChecked = value;
    }

    [XmlIgnore]
    public int Progress
    {
        get => _progress;
        set => _progress = value;
    }

    /// <summary>
    /// True once RemoteFileError has been set to any exception.
    /// </summary>
    [XmlIgnore]
    public bool HasError => RemoteFileError != null;

    #region Constructor

    public VersionApplicationPackage()
    {
    }

    public VersionApplicationPackage(string href, string version, string target, string group)
    {
        this.href = href;
        Version = version;
        Target = target;
        Group = group;
    }

    #endregion

    /// <summary>
    /// Only the first brace pair is resolved per call, then the method recurses on the rewritten
    /// string, so substituted text is scanned again. For example, "a{ver}b" with defExpanders {ver:
    /// 1.2} becomes "a1.2b", and the recursive call finds no brace and returns it.
    /// </summary>
    internal static string ExpandPlaceholders(string src, Dictionary<string, string> defExpanders = null)
    {
        var p = src.IndexOf(VariableSearch_Begin);
        if (p < 0)
        {
            return src;
        }
        var q = src.IndexOf(VariableSearch_End, p);
        if (q < 0)
        {
            return src;
        }
        var e = src.Substring(p + 1, q - p - 1);
        var text = e;
        // Inner text wrapped in the marker from ResourceStrings.Decrypt is an environment variable
        // name. Its first and last characters are dropped before the lookup, and an unset name
        // leaves text equal to e.
        if (e.StartsWith(ResourceStrings.Decrypt("", 58651)) && e.EndsWith(ResourceStrings.Decrypt("", 58651)))
        {
            var nm = e.Substring(1, e.Length - 2);
            text = _environmentVariables.Contains(nm) ? _environmentVariables[nm] as string : text;
        }
        else if (Enum.TryParse<Environment.SpecialFolder>(e, ignoreCase: true, out var result))
        {
            // A name such as Desktop, matched case-insensitively against
            // Environment.SpecialFolder, is replaced by that folder's path.
            text = Environment.GetFolderPath(result);
        }
        else if (defExpanders != null && defExpanders.ContainsKey(e))
        {
            text = defExpanders[e];
        }
        else
        {
            // Any other placeholder loses its first and last inner character, so "{xabcx}" yields
            // "abc".
            text = e[1..^1];
        }
        // When nothing changed, the whole string is returned as is, so placeholders after an
        // unresolved one are left unexpanded too.
        if (e == text)
        {
            return src;
        }
        var output = new StringBuilder();
        if (p > 0)
        {
            output.Append(src[..p]);
        }
        output.Append(text).Append(src[(q + 1)..]);
        src = output.ToString();
        return ExpandPlaceholders(src, defExpanders);
    }

    #region Private Members

    /// <summary>
    /// Environment variables are read once when the type is initialized, so later changes in the
    /// process are not seen here.
    /// </summary>
    private static readonly System.Collections.IDictionary _environmentVariables = Environment.GetEnvironmentVariables();

    #endregion

    #region Constants

    // In a variable expanded, it's specified surrounded by character.

    private const char VariableSearch_Begin = '{';

    // In a variable expanded, it's specified surrounded by character.

    private const char VariableSearch_End = '}';

    #endregion
}
