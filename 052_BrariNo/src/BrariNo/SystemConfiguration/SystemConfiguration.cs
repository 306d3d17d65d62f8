using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BrariNo.SystemConfiguration
{
    /// <summary>
    /// The program's record of its runs: each event posted (start, scheme loaded, exit) is added, with the
    /// time, the program's version and the event's values, to the XML file the settings name. Without a file
    /// name nothing is written.
    /// </summary>
    public sealed class SystemConfiguration
    {
        private readonly string _xmlFile;
        private readonly Version _version;
        private readonly object _sync = new object();

        public SystemConfiguration(string xmlFile, Version version)
        {
            _xmlFile = xmlFile;
            _version = version;
        }

        public void Post(SCEvent scEvent)
        {
            if (string.IsNullOrEmpty(_xmlFile) || scEvent == null)
                return;
            lock (_sync)
            {
                try
                {
                    XDocument document = File.Exists(_xmlFile) ? XDocument.Load(_xmlFile) : new XDocument(new XElement("events"));
                    XElement element = scEvent.ToXml();
                    element.SetAttributeValue("time", DateTime.Now.ToString("o"));
                    element.SetAttributeValue("version", _version?.ToString());
                    document.Root.Add(element);
                    document.Save(_xmlFile);
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
                catch (System.Xml.XmlException) { }
            }
        }
    }

    /// <summary>An event of the program's run, as SystemConfiguration.Post writes it.</summary>
    public abstract class SCEvent
    {
        internal abstract XElement ToXml();
    }

    public sealed class SCEventStart : SCEvent
    {
        public TimeSpan StartDuration { get; }
        public SCEventStart(TimeSpan startDuration) { StartDuration = startDuration; }
        internal override XElement ToXml() => new XElement("start", new XAttribute("duration", StartDuration));
    }

    public sealed class SCEventExit : SCEvent
    {
        public TimeSpan RunDuration { get; }
        public SCEventExit(TimeSpan runDuration) { RunDuration = runDuration; }
        internal override XElement ToXml() => new XElement("exit", new XAttribute("duration", RunDuration));
    }

    public sealed class SCModuleInfo
    {
        public string Name { get; }
        public int Count { get; }
        public SCModuleInfo(string name, int count) { Name = name; Count = count; }
    }

    public sealed class SCEventSchemaLoad : SCEvent
    {
        public string SchemeName { get; }
        public int DevicesCount { get; }
        public int GeoFencesCount { get; }
        public TimeSpan LoadDuration { get; }
        public SCModuleInfo[] Modules { get; }

        public SCEventSchemaLoad(string schemeName, int devicesCount, int geoFencesCount, TimeSpan loadDuration, SCModuleInfo[] modules)
        {
            SchemeName = schemeName;
            DevicesCount = devicesCount;
            GeoFencesCount = geoFencesCount;
            LoadDuration = loadDuration;
            Modules = modules;
        }

        internal override XElement ToXml() => new XElement("schemeLoad",
            new XAttribute("name", SchemeName ?? string.Empty), new XAttribute("devices", DevicesCount),
            new XAttribute("geoFences", GeoFencesCount), new XAttribute("duration", LoadDuration),
            Modules?.Select(m => new XElement("module", new XAttribute("name", m.Name ?? string.Empty), new XAttribute("count", m.Count))));
    }
}
