/*
 * String helpers for text search, culture lookup by language code, INI section names, quoted lists
 * and reversal, plus a parser that reads polygons written as bracketed coordinate pairs. The two
 * parsers are hand-written state machines. On the first character they do not expect, they stop
 * and keep what they have already collected. ChpCoordinates holds each parsed point, and its split
 * flag tells the polygon parser where one ring ends and the next begins.
 */
using GarraTix;
using GarraTix.Extenders;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ZennoDor.Extenders
{
    using KML;
    public static partial class StringExtenders
    {
        /// <summary>
        /// Only the first match is checked for whole-word bounds, e.g. "cat" in "concat" is found
        /// at index 3. Because 'n' precedes it, the result is false even if a later standalone
        /// "cat" exists.
        /// </summary>
        public static bool FindText(this string source, string value, bool matchCase, bool matchWholeWord, bool ignoreAmpersandPrefix) 
        {
            if (ignoreAmpersandPrefix)
                source = OtherExtenders.RemoveAmpersandPrefix(source);

            // The comparison uses the current culture, so case folding follows the thread's
            // culture settings.
            var index = source.IndexOf(value, matchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase);
            if (index < 0)
                return false;
            if (!matchWholeWord)
                return true;

            var flag = true;
            if (index > 0 && char.IsLetterOrDigit(source, index - 1))
                flag = false;
            index += value.Length;
            if (index < source.Length && char.IsLetterOrDigit(source, index))
                flag = false;
            return flag;
        }

        /// <summary>
        /// Searches only neutral cultures, comparing case-insensitively. It returns null when no
        /// neutral culture has that two-letter code.
        /// </summary>
        public static CultureInfo getCultureInfoByTwoLetter(this string lang)
        {
            var l = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
            return l.FirstOrDefault(n =>
            {
                return string.Compare(n.TwoLetterISOLanguageName, lang, true) == 0;
            });
        }

        /// <summary>
        /// Expects text like "(1 2,3 4),(5 6,7 8)": groups in parentheses separated by commas, each
        /// pair made of two whitespace-separated numbers. In each pair, the first number is stored
        /// as latitude and the second as longitude. It returns one point list per group, or null if
        /// no pair was completed.
        /// </summary>
        public static List<List<KMLSinglePoint>> loadPolygonsFromString(this string str)
        {
            var lc = new List<ChpCoordinates>();
            var state = 0;
            var split = false;
            double value2 = 0.0;
            double value1 = 0.0;
            var length = str.Length;
            for (var i = 0; i < length; i++)
            {
                var c = str[i];
                var isSpc = c == ' ' || c == '\t';
                var ret = (char.IsDigit(c) || c == '.' || c == '-' || c == '+');
                switch (state)
                {
                    // State 0 waits for '('. State 1 waits for the first number. State 2 skips the
                    // rest of that number up to whitespace. State 3 waits for the second number.
                    // State 4 skips to ',' or ')'. State 5 waits for the ',' between groups.
                    case 0:
                        if (c == '(')
                        {
                            state = 1;
                            break;
                        }
                        if (!isSpc)
                        {
                            c = '\0';
                        }
                        break;
                    case 1:
                        if (ret)
                        {
                            // ScanNumber parses at i without moving i. The following states skip
                            // the remaining number characters themselves.
                            if (!str.ScanNumber(i, ref value1))
                            {
                                c = '\0';
                                break;
                            }
                            state = 2;
                            break;
                        }
                        if (!isSpc)
                        {
                            c = '\0';
                        }
                        break;
                    case 2:
                        if (isSpc)
                        {
                            state = 3;
                            break;
                        }
                        if (!ret)
                        {
                            c = '\0';
                        }
                        break;
                    case 3:
                        if (ret)
                        {
                            if (!str.ScanNumber(i, ref value2))
                            {
                                c = '\0';
                                break;
                            }
                            state = 4;
                            break;
                        }
                        if (!isSpc)
                        {
                            c = '\0';
                        }
                        break;
                    // The second number must be followed directly by ',' or ')'. Whitespace here
                    // counts as an unexpected character and ends the scan.
                    case 4:
                        if (c == ')')
                        {
                            // The point closing a group keeps the current flag, and split then
                            // turns true. As a result, the flag marks the first point of every
                            // group after the first.
                            lc.Add(new ChpCoordinates(value2, value1, split));
                            split = true;
                            state = 5;
                        }
                        else
                        {
                            if (c != ',')
                            {
                                if (!ret)
                                {
                                    c = '\0';
                                }
                            }
                            else
                            {
                                lc.Add(new ChpCoordinates(value2, value1, split));
                                split = false;
                                state = 1;
                            }
                        }
                        break;
                    case 5:
                        if (c == ',')
                        {
                            state = 0;
                            break;
                        }
                        if (!isSpc)
                        {
                            c = '\0';
                        }
                        break;
                }
                // Setting c to '\0' is the shared signal for an unexpected character. Parsing
                // ends, and an unfinished pair or group is dropped.
                if (c == '\0')
                {
                    break;
                }
            }
            if (lc.Count == 0)
            {
                return null;
            }
            // Groups are cut at each point whose split flag is set. For example, flags
            // [false,false,true,false] give groups [0,1] and [2,3]. cnt starts one past ix, so the
            // first point of a group never ends that group.
            var val = lc.Count;
            var ix = 0;
            var cnt = 1;
            var ret1 = new List<List<KMLSinglePoint>>();
            while (ix < val)
            {
                while (cnt < val)
                {
                    if (lc[cnt].split)
                    {
                        break;
                    }
                    cnt++;
                }

                var p = new List<KMLSinglePoint>(cnt - ix);
                for (var j = ix; j < cnt; j++)
                {
                    p.Add(new KMLSinglePoint(lc[j].latitude, lc[j].longitude, 0.0));
                }
                ret1.Add(p);
                ix = cnt;
                cnt++;
            }
            return ret1;
        }

        /// <summary>
        /// "Default" maps to serial 0. Any other name must parse as an integer from 1 to 9,999,999.
        /// On false, serialNo is left unchanged.
        /// </summary>
        public static bool testIniSection(this string section, ref int serialNo)
        {
            if (section == "Default")
            {
                serialNo = 0;
                return true;
            }
            // Default int parsing accepts a sign and surrounding whitespace, so " 42" passes as
            // 42.
            var ret = int.TryParse(section, out var n);
            if (!ret) return false;
            if (n <= 0) return false;
            if (n >= 10000000) return false;
            serialNo = n;
            return true;
        }

        /// <summary>
        /// Parses a comma-separated list of double-quoted items, where "" inside an item stands for
        /// one quote. For example, "a", "b""c" yields a and b"c. Any malformed character stops the
        /// scan, and the items found so far are returned.
        /// </summary>
        internal static List<string> SplitQuotedList(this string text, bool keepEmpty)
        {
            // betweenItems means we are outside quotes. expectItem means a new item may start, so
            // a comma is allowed only after a closed item. quoteSeen means the previous character
            // inside an item was a quote.
            bool quoteSeen = false, betweenItems = true, expectItem = true, stop = false;
            var str = string.Empty;
            var result = new List<string>();
            var length = text.Length;
            for (var i = 0; i < length && !stop; i++)
            {
                var c = text[i];
                if (betweenItems)
                {
                    switch (c)
                    {
                        case '\t':
                        case ' ':
                            break;
                        case '"':
                            if (expectItem)
                            {
                                betweenItems = false;
                                expectItem = false;
                            }
                            else
                                stop = true;
                            break;
                        // A comma with no item before it, as in ",," or a leading ",", ends the
                        // scan.
                        case ',':
                            if (expectItem)
                                stop = true;
                            else
                                expectItem = true;
                            break;
                        default:
                            stop = true;
                            break;
                    }
                    continue;
                }
                if (quoteSeen)
                {
                    quoteSeen = false;
                    // A comma right after a closing quote both ends the item and allows the next
                    // one. Rewriting it to a space reuses the item-ending branch below.
                    if (c == ',')
                    {
                        expectItem = true;
                        c = ' ';
                    }
                    switch (c)
                    {
                        case '\t':
                        case ' ':
                            // With keepEmpty, leading whitespace and empty items are kept. Without
                            // it, items are fully trimmed and blank ones skipped.
                            if (keepEmpty)
                                result.Add(str.TrimEnd());
                            else if (!string.IsNullOrWhiteSpace(str))
                                result.Add(str.Trim());
                            str = string.Empty;
                            betweenItems = true;
                            break;
                        case '"':
                            str += c;
                            break;
                        default:
                            stop = true;
                            break;
                    }
                    continue;
                }
                if (c == '"')
                    quoteSeen = true;
                else
                    str += c.ToString();
            }
            // An item whose closing quote is the last character is added here. An item left
            // unclosed at the end is dropped.
            if (quoteSeen)
            {
                if (keepEmpty)
                    result.Add(str.TrimEnd());
                else if (!string.IsNullOrWhiteSpace(str))
                    result.Add(str.Trim());
            }
            // Trailing empty or blank items are removed, so keepEmpty keeps only the empty items
            // that have a non-empty item after them.
            if (keepEmpty)
            {
                var index2 = result.Count - 1;
                while (index2 >= 0)
                {
                    if (!string.IsNullOrEmpty(result[index2].TrimEnd()))
                        break;
                    result.RemoveAt(index2);
                    --index2;
                }
            }
            return result;
        }

        public static string Reverse( this string s )
        {
            // Reverses UTF-16 code units one by one.
            char[] charArray = s.ToCharArray();
            Array.Reverse( charArray );
            return new string( charArray );
        }
    }

    /// <summary>
    /// One parsed point. split is true on the first point of each polygon after the first, and
    /// loadPolygonsFromString groups points by it.
    /// </summary>
    public struct ChpCoordinates
    {
        /// <summary>
        /// Default value, with both coordinates zero and split false.
        /// </summary>
        public static readonly ChpCoordinates Empty;
        public double longitude;
        public double latitude;
        public bool split;

        public ChpCoordinates(double longitude, double latitude, bool split)
        {
            this.longitude = longitude;
            this.latitude = latitude;
            this.split = split;
        }
    }
}
