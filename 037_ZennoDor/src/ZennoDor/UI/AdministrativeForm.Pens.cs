/*
 * Builds shared drawing tables for rights levels: translucent fills, faint line pens and opaque
 * focused pens, each ordered red, orange, green, so one index picks matching entries across all
 * three arrays. IsCurrentRole checks a role's name against the role name held in the form's
 * options store.
 */
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using System.Drawing;

namespace ZennoDor.UI
{
    public partial class AdministrativeForm : CustomSetupForm
    {
        #region Fields

        static AdministrativeForm()
        {
            rightsFillColors = new Color[]
            {
                Color.FromArgb(40, Color.Red),
                Color.FromArgb(40, Color.Orange),
                Color.FromArgb(40, Color.Green),
            };
            rightsLinePens = new Pen[]
            {
                new Pen(Color.FromArgb(20, Color.Red)),
                new Pen(Color.FromArgb(20, Color.Orange)),
                new Pen(Color.FromArgb(20, Color.Lime)),
            };
            rightsFocusedLinePens = new Pen[]
            {
                new Pen(Color.Red),
                new Pen(Color.Orange),
                new Pen(Color.Lime),
            };
        }

        #endregion

        #region Event handlers

        private bool IsCurrentRole(RoleDefinition role)
        {
            // The explicit cast throws InvalidCastException when OptionsStore holds another type.
            return role.Role == ((AdministrativeFormStore)OptionsStore).roleName;
        }

        #endregion
    }
}
