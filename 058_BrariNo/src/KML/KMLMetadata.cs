/*
 * Holds the named metadata attached to KML objects and maps it to KML ExtendedData. Each
 * KMLMetaItem serialises to a Data element. KMLMetadata is a dictionary keyed by item name that
 * adds typed reads and writes, value comparison and deep copying, which the object model uses for
 * its ID, radius and Clone logic.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using System.Xml.Linq;
using BrariNo;

namespace KML
{
    public sealed class KMLMetaItem : ICloneable, IXElement
    {
        public String Name, DisplayName, Value;

        public KMLMetaItem(String name, string value)
        {
            Name = name; Value = value;
        }

        public KMLMetaItem(String name, string displayName, string value)
        {
            Name = name;
            Value = value;
            DisplayName = displayName;
        }

        public XElement ToXElement()
        {
            // Produces a Data element with a name attribute and a value child; displayName is
            // added only when non-empty.
            XElement node = new XElement("Data",
                new XAttribute("name", Name),
                new XElement("value", Value));

            if (!String.IsNullOrEmpty(DisplayName))
                node.Add(new XElement("displayName", DisplayName));
            return node;
        }

        public object Clone()
        {
            return new KMLMetaItem(Name, DisplayName, Value);
        }
    }

    /// <summary>
    /// Dictionary of metadata items
    /// </summary>
    public sealed class KMLMetadata : Dictionary<String, KMLMetaItem>
    {
        internal T SafeGet<T>(string name, T defaultValue)
        {

            if (ContainsKey(name))
            {
                try
                {
                    // Converts the stored string with Convert.ChangeType in the current culture. A
                    // missing key or a failed conversion returns the default, so "15" read as int
                    // gives 15, while "abc" gives defaultValue.
                    return (T)Convert.ChangeType(this[name].Value, typeof(T), CultureInfo.CurrentCulture);
                }
                catch
                {
                    return defaultValue;
                }
            }

            return defaultValue;
        }

        internal void SafeSet<T>(string name, T value)
        {
            // Stores the value's ToString text, or an empty string for null, and updates an
            // existing item in place.
            if (ContainsKey(name))
                this[name].Value = value != null ? value.ToString() : "";
            else
                base.Add(name, new KMLMetaItem(name, value != null ? value.ToString() : ""));
        }

        internal bool IsEqual(KMLMetadata to)
        {
            // Equal when both hold the same keys with equal DisplayName and Value; insertion order
            // and the items' Name fields are not compared.
            if (to is null || to.Count != Count) return false;

            foreach (var item in this)
            {
                if (!to.ContainsKey(item.Key)) return false;
                var toItem = to[item.Key];
                if (toItem.DisplayName != item.Value.DisplayName || toItem.Value != item.Value.Value) return false;
            }

            return true;
        }

        /// <summary>
        /// Add uniq element of KML Metadata for currect Geo Object
        /// </summary>
        /// <param name="name">Unique name of element</param>
        /// <param name="value">Value</param>
        /// <returns>Current instance of KMLMetaItem</returns>
        public KMLMetaItem Add(String name, String value)
        {
            var item = new KMLMetaItem(name, value);
            // base.Add throws ArgumentException when the name already exists, so callers check
            // ContainsKey first.
            base.Add(name, item);
            return item;
        }

        /// <summary>
        /// Remove uniq element of KML Metadata
        /// </summary>
        /// <param name="name">Unique name of element</param>
        public new void Remove(String name)
        {
            // Absent names are ignored. This method hides the base Remove, so a call made through
            // a Dictionary reference uses the base method instead.
            if (ContainsKey(name))
                base.Remove(name);
        }

        /// <summary>
        /// Deep copy: each item is rebuilt, so editing the copy leaves the original untouched.
        /// </summary>
        internal KMLMetadata Clone()
        {
            var result = new KMLMetadata();
            foreach (var item in this)
                result.Add(item.Key, new KMLMetaItem(item.Value.Name, item.Value.DisplayName, item.Value.Value));
            return result;
        }
    }
}
