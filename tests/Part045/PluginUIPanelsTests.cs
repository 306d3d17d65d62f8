using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using KML;
using Xunit;

namespace Tests.Part045
{
    /// <summary>The UI half of the transport stops editor's panel.</summary>
    public class PluginUIPanelsTests
    {
        static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        /// <summary>045: a stop's stored settings fill the editor; a stop without them clears it.</summary>
        [Fact]
        public void A_stop_shows_its_stored_announcements_and_a_stop_without_settings_clears_the_editor()
        {
            using (var panel = new AutoGRAPHTransportStopsEditor.UI.ucMainForm())
            {
                var param = new AutoGRAPHTransportStopsEditor.TransportStopsParam { indexTransportStops = 2 };
                param.listAnnouncement.Add(new AutoGRAPHTransportStopsEditor.AnnouncementParam { nameFile = "stop1.wav" });
                var xml = new StringWriter();
                new XmlSerializer(typeof(AutoGRAPHTransportStopsEditor.TransportStopsParam)).Serialize(xml, param);
                var stop = new KMLPoint { Name = "Stop 1" };
                stop.Metadata.Add("TransportStopsParam", new KMLMetaItem("TransportStopsParam", xml.ToString()));
                var file = new KMLFile("stops", stop, new KMLPoint { Name = "Stop 2" });

                Call(panel, "LoadNode", file, stop, true);
                var list = Field<List<AutoGRAPHTransportStopsEditor.AnnouncementParam>>(panel, "listAnnouncement");
                Assert.Equal((2, "stop1.wav"), (Field<RadioGroup>(panel, "rgTransportStops").SelectedIndex, list.Single().nameFile));

                Call(panel, "LoadNode", file, file.Items[1], true);
                Assert.Equal((0, 0, false), (Field<RadioGroup>(panel, "rgTransportStops").SelectedIndex, list.Count,
                    Field<DevExpress.XtraGrid.GridControl>(panel, "gcAnnouncement").Enabled));
            }
        }
    }
}
