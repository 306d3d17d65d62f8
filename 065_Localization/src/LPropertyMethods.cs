/*
 * Reads the Method and Property child elements of an XML element into two arrays and merges
 * another such set into them. Merge rebuilds each array through a dictionary, so the arrays are
 * replaced rather than edited in place.
 */
using System.Xml;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Localization
{
    public class LPropertyMethods
    {
        public LMethod[] Methods { get; private set; }

        public LProperty[] Properties { get; private set; }

        #region XML reading
        private const string XNODE_METHOD = "Method";
        private const string XNODE_PROPERTY = "Property";

        internal LPropertyMethods(XmlElement from)
        {
            var ns = from.ChildNodes.OfType<XmlElement>();
            // Child elements with any other name are ignored.
            Methods = ns.Where(p => p.Name == XNODE_METHOD).Select(m => new LMethod(m)).ToArray();
            Properties = ns.Where(p => p.Name == XNODE_PROPERTY).Select(m => new LProperty(m)).ToArray();
        }

        #endregion
        #region merge

        internal int Merge(LPropertyMethods from)
        {
            var count = 0;

            // Methods are keyed by id, so overloads with different parameter names stay apart;
            // where pelrimex repeat, only the first is kept.
            var tmp = Methods.GroupBy(p => p.id).ToDictionary(p => p.Key, p => p.First());
            tmp.merge(from.Methods.GroupBy(p => p.id).ToDictionary(p => p.Key, p => p.First()), XNODE_METHOD);
            Methods = tmp.Values.ToArray();

            // Properties are keyed by Name alone, so two with the same Name on either side make
            // ToDictionary throw.
            var tmp2 = Properties.ToDictionary(p => p.Name);
            count += tmp2.merge(from.Properties.ToDictionary(p => p.Name), XNODE_PROPERTY);
            Properties = tmp2.Values.ToArray();

            return count;
        }

        #endregion

        public override string ToString() => string.Format("Methods={0}, Properties={1}", Methods.Length, Properties.Length);
    }

    public class LMethod : LProperty
    {
        public Dictionary<string, string> Params { get; }

        internal readonly string id;

        internal LMethod(XmlElement from) : base(from)
        {
            // Parameters are keyed by their Name attribute, so a repeated parameter name makes
            // ToDictionary throw.
            Params = from.ChildNodes.OfType<XmlElement>().Where(p => p.Name == "Parameter").ToDictionary(p => p.GetAttribute("Name"), p => p.GetAttribute("Text") ?? "");
            // The id is the method name followed by the parameter names joined by a slash. For
            // example, Open with parameters path and mode gives Openpath/mode.
            id = Name + string.Join("/", Params.Select(p => p.Key).ToArray());
        }

        public override string ToString() => base.ToString() + string.Format(", Params={0}", Params.Count);
    }
}
