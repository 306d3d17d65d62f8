using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GarraTix;
using KML;
using TaskInfo;
using Xunit;

namespace Tests.PluginUI2
{
    /// <summary>The UI halves of the finder, tasks editor, transport stops editor and vehicle card modules.</summary>
    public class PluginUIPanelsTests
    {
        static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        /// <summary>043: a task header shown in the editor is saved back as it was (dates and times joined, in UTC).</summary>
        [Fact]
        public void A_task_header_shown_in_the_tasks_editor_is_saved_back_unchanged()
        {
            using (var form = new AutoGRAPHTasksEditor.UI.ucMainForm())
            {
                var header = new TaskHeaderItem("route 7")
                {
                    description = "morning",
                    IsStrictOrderTask = true,
                    IsDeleteEndTime = true,
                    beginTime = new DateTime(2026, 3, 1, 6, 30, 0, DateTimeKind.Utc),
                    endTime = new DateTime(2026, 3, 2, 18, 45, 0, DateTimeKind.Utc)
                };

                Call(form, "ApplyToForm", header);
                var saved = (TaskHeaderItem)Call(form, "TaskHeaderItemCopyToinfo");

                Assert.Equal((header.name, header.description, true, false, true, header.beginTime, header.endTime),
                    (saved.name, saved.description, saved.IsStrictOrderTask, saved.IsStrictRouteLine, saved.IsDeleteEndTime, saved.beginTime, saved.endTime));
            }
        }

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

        /// <summary>051: a field's drop-down offers a local value for an inherited field, inherit and clear for a local one.</summary>
        [Fact]
        public void The_vehicle_card_field_menu_offers_what_fits_the_field()
        {
            using (var form = new Form())
            {
                var sheet = new AutoGRAPHVehicleCard.UI.VehicleCardElmDevComOptCertSheet();
                form.Controls.Add(sheet);
                form.Show();
                var field = Field<ButtonEdit>(sheet, "licencePlate_But");
                var menu = new[] { "selectAll", "copy", "paste" };

                field.Properties.ReadOnly = true;
                Call(sheet, "control_ButtonPressed", field, new ButtonPressedEventArgs(new EditorButton(ButtonPredefines.Combo)));
                Assert.Equal(new[] { false, true, false }, menu.Select(m => Field<BarButtonItem>(sheet, m).Enabled));

                field.Properties.ReadOnly = false;
                Call(sheet, "control_ButtonPressed", field, new ButtonPressedEventArgs(new EditorButton(ButtonPredefines.Combo)));
                Assert.Equal(new[] { true, false, true }, menu.Select(m => Field<BarButtonItem>(sheet, m).Enabled));
            }
        }
    }
}
