using System;
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>The routes of a group (the third of DeviceDataHandler's group settings).</summary>
    public sealed class RoutesSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new[] { "Calculation|Routes|routes geo-fences" };

        public List<Route> RoutesList { get; set; } = new List<Route>();
    }

    /// <summary>The templates of a group: that of the stages' captions.</summary>
    public sealed class TemplatesSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new[] { "Calculation|Templates|stages caption template" };

        public string stagesCaptionTemplate { get; set; }
    }
}
