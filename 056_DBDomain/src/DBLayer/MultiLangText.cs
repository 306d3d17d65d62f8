/*
 * Handles text that may hold several language versions, stored either as a plain string or as a
 * JSON array of Text and Lang objects. ConvertText and ConvertTextToLangs parse that string into
 * an array or a language-keyed dictionary. Anything that does not start with "[{", or fails to
 * parse, becomes one default-language entry holding the whole string. GetText picks one language,
 * falling back to the default entry, and Convert turns an array into a dictionary.
 */
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DBLayer
{
  public class MultiLangText
  {
    public const string LangDefault = "default";

    public string Text { get; set; }
    public string Lang { get; set; }

    public MultiLangText()
    { }

    public MultiLangText(string text, string lang = null)
    {
      Lang = lang ?? LangDefault;
      Text = text;
    }


    private static MultiLangText getDefault(string from)
    {
      return new MultiLangText()
      {
        Text = from ?? "",
        Lang = LangDefault
      };
    }

    public static MultiLangText[] ConvertText(string from)
    {
      // A plain string such as "Hello" skips JSON parsing and becomes one entry with Lang
      // "default"; null becomes empty text.
      if (string.IsNullOrEmpty(from) || !from.StartsWith("[{"))
        return new[] { getDefault(from) };

      try
      {
        var r = JsonConvert.DeserializeObject<MultiLangText[]>(from);
        if (r == null)
          r = new MultiLangText[] { new MultiLangText() { Lang = LangDefault, Text = from ?? "" } };

        // Null texts from the JSON are replaced by empty strings.
        foreach (var v in r)
          if (v.Text == null)
            v.Text = "";

        return r;
      }
      catch
      {
        return new[] { getDefault(from) };
      }
    }
    public static Dictionary<string, string> ConvertTextToLangs(string from)
    {
      if (string.IsNullOrEmpty(from) || !from.StartsWith("[{"))
        return new Dictionary<string, string> { [LangDefault] = getDefault(from).Text };
      try
      {
        var r = JsonConvert.DeserializeObject<MultiLangText[]>(from);
        if (r == null)
          r = new MultiLangText[] { new MultiLangText() { Lang = LangDefault, Text = from ?? "" } };

        // Keys are lower-cased, and duplicates keep their first entry. An entry with a null Lang
        // throws here, so the whole string falls back to a single default entry.
        return r.GroupBy(p => p.Lang.ToLower()).ToDictionary(p => p.Key, p => p.First().Text ?? "", StringComparer.InvariantCultureIgnoreCase);
      }
      catch
      {
        return new Dictionary<string, string> { [LangDefault] = getDefault(from).Text };
      }
    }
  }

  public static class MultiLangTextExtenders
  {
    /// <summary>
    /// The match is case-sensitive. A missing language falls back to the default entry, then to an
    /// empty string.
    /// </summary>
    public static string GetText(this MultiLangText[] l, string lang = MultiLangText.LangDefault)
    {
      var r = l.FirstOrDefault(p => p.Lang == lang)?.Text;

      if (r == null)
        r = l.FirstOrDefault(p => p.Lang == MultiLangText.LangDefault)?.Text;

      if (r == null)
        r = "";

      return r;
    }

    public static Dictionary<string, string> Convert(this MultiLangText[] l)
    {
      // Null input gives an empty dictionary, and languages that differ only in case collapse to
      // the first entry.
      return (l ?? new MultiLangText[0]).GroupBy(p => p.Lang, StringComparer.InvariantCultureIgnoreCase).ToDictionary(p => p.Key, p => p.First().Text, StringComparer.InvariantCultureIgnoreCase);
    }
  }
}
