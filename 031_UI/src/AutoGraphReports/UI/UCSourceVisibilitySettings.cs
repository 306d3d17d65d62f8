using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;

namespace AutoGraphReports.UI;

/// <summary>
/// The "Visibility" settings tab the module hands out (in no file): one check box per data source of the
/// module's settings (SourcesVisibility), checked while the source is offered on the reports panel.
/// </summary>
public class UCSourceVisibilitySettings : ModuleControl
{
    private readonly CheckedListBox sourcesList;

    public UCSourceVisibilitySettings()
    {
        sourcesList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, Name = "sourcesList" };
        Controls.Add(sourcesList);
        Name = "UCSourceVisibilitySettings";
        Text = "Visibility";
        GetControlSettings += ModuleControl_GetControlSettings;
        SetControlSettings += ModuleControl_SetControlSettings;
    }

    private void ModuleControl_GetControlSettings(object sender, ControlSettingsEventArgs e)
    {
        sourcesList.Items.Clear();
        if (!(e.SettingsObject is ModComSettings settings) || settings.SourcesVisibility == null) return;
        foreach (SourceVisibility source in settings.SourcesVisibility)
            sourcesList.Items.Add(source.SourceName, source.Visibile);
    }

    private void ModuleControl_SetControlSettings(object sender, ControlSettingsEventArgs e)
    {
        if (!(e.SettingsObject is ModComSettings settings) || settings.SourcesVisibility == null) return;
        for (int i = 0; i < settings.SourcesVisibility.Count && i < sourcesList.Items.Count; i++)
            settings.SourcesVisibility[i].Visibile = sourcesList.GetItemChecked(i);
    }
}
