using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.PropertiesRegistry;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    /// <summary>
    /// The module's common settings sheet (in no file; written from its settings' first description, "Aliases, start and
    /// end time, work zones radiuses"): the names of the properties that hold a device's number, its display name and its
    /// work zone, and the default start and end time of new property values (the module's ModComSettings).
    /// </summary>
    public class PropertiesRegistryModComOptPrmsSheet : ModuleControl
    {
        private TextEdit teNumberProperty;
        private TextEdit teAliasProperty;
        private TextEdit teWorkZoneProperty;
        private TimeSpanEdit tseDefaultStart;
        private TimeSpanEdit tseDefaultEnd;

        public PropertiesRegistryModComOptPrmsSheet()
        {
            InitializeComponent();
        }

        private void PropertiesRegistryModComOptPrmsSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ModComSettings settings)
            {
                teNumberProperty.Text = settings.deviceNumberPropertyName;
                teAliasProperty.Text = settings.aliasPropertyName;
                teWorkZoneProperty.Text = settings.workZonePropertyName;
                tseDefaultStart.TimeSpan = settings.defaultTimeStartProp;
                tseDefaultEnd.TimeSpan = settings.defaultTimeEndProp;
            }
        }

        private void PropertiesRegistryModComOptPrmsSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ModComSettings settings)
            {
                settings.deviceNumberPropertyName = teNumberProperty.Text;
                settings.aliasPropertyName = teAliasProperty.Text;
                settings.workZonePropertyName = teWorkZoneProperty.Text;
                settings.defaultTimeStartProp = tseDefaultStart.TimeSpan;
                settings.defaultTimeEndProp = tseDefaultEnd.TimeSpan;
            }
        }

        private static Label AddLabel(Control parent, string text, int top)
        {
            var label = new Label { Text = text, Location = new Point(8, top + 3), Size = new Size(180, 20) };
            parent.Controls.Add(label);
            return label;
        }

        private void InitializeComponent()
        {
            this.teNumberProperty = new TextEdit();
            this.teAliasProperty = new TextEdit();
            this.teWorkZoneProperty = new TextEdit();
            this.tseDefaultStart = new TimeSpanEdit();
            this.tseDefaultEnd = new TimeSpanEdit();
            this.SuspendLayout();
            AddLabel(this, "Number property", 8);
            this.teNumberProperty.Location = new Point(196, 8);
            this.teNumberProperty.Size = new Size(180, 20);
            AddLabel(this, "Alias property", 36);
            this.teAliasProperty.Location = new Point(196, 36);
            this.teAliasProperty.Size = new Size(180, 20);
            AddLabel(this, "Work zone property", 64);
            this.teWorkZoneProperty.Location = new Point(196, 64);
            this.teWorkZoneProperty.Size = new Size(180, 20);
            AddLabel(this, "Default start time", 92);
            this.tseDefaultStart.Location = new Point(196, 92);
            this.tseDefaultStart.Size = new Size(120, 20);
            AddLabel(this, "Default end time", 120);
            this.tseDefaultEnd.Location = new Point(196, 120);
            this.tseDefaultEnd.Size = new Size(120, 20);
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.teNumberProperty);
            this.Controls.Add(this.teAliasProperty);
            this.Controls.Add(this.teWorkZoneProperty);
            this.Controls.Add(this.tseDefaultStart);
            this.Controls.Add(this.tseDefaultEnd);
            this.Name = nameof(PropertiesRegistryModComOptPrmsSheet);
            this.Size = new Size(400, 257);
            this.Text = "Aliases, start and end time";
            this.SetControlSettings += new ControlSettingsEventHandler(this.PropertiesRegistryModComOptPrmsSheet_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.PropertiesRegistryModComOptPrmsSheet_GetControlSettings);
            this.ResumeLayout(false);
        }
    }
}
