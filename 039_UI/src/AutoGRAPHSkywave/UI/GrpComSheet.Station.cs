using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AutoGRAPHSkywave.UI
{
    // The station's login and the gateway the panel posts its messages to (GrpComSettings.StationID,
    // StationPassword, Gateway): the send reads them from the group's settings, which no editor of the sheet set.
    public partial class GrpComSheet
    {
        private readonly TextEdit textStationId = new TextEdit { Name = "textStationId", Width = 80 };
        private readonly TextEdit textStationPassword = new TextEdit { Name = "textStationPassword", Width = 100 };
        private readonly TextEdit textGateway = new TextEdit { Name = "textGateway", Width = 260 };

        private void AddStationEditors()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            panel.Controls.AddRange(new Control[]
            {
                new Label { Text = "Station", AutoSize = true, Margin = new Padding(3, 6, 3, 3) }, textStationId,
                new Label { Text = "Password", AutoSize = true, Margin = new Padding(3, 6, 3, 3) }, textStationPassword,
                new Label { Text = "Gateway", AutoSize = true, Margin = new Padding(3, 6, 3, 3) }, textGateway,
            });
            Controls.Add(panel);
        }

        private void LoadStation(GrpComSettings settings)
        {
            textStationId.Text = settings.StationID.ToString();
            textStationPassword.Text = settings.StationPassword;
            textGateway.Text = settings.Gateway;
        }

        // A station number that does not parse keeps the one the settings hold.
        private void SaveStation(GrpComSettings settings)
        {
            if (int.TryParse(textStationId.Text, out var id))
                settings.StationID = id;
            settings.StationPassword = textStationPassword.Text;
            settings.Gateway = textGateway.Text;
        }
    }
}
