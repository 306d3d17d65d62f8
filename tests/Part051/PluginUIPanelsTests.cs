using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Xunit;

namespace Tests.Part051
{
    /// <summary>The UI half of the vehicle card's certificate sheet.</summary>
    public class PluginUIPanelsTests
    {
        static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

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
