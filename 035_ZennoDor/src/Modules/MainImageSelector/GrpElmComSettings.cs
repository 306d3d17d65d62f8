using GarraTix;

namespace ZennoDor.Modules.MainImageSelector
{
    /// <summary>
    /// The main image of an element or group as the main image selector keeps it (read by GlobalSettings.GetImageProps,
    /// written by its SetImageProps and by 036's options sheet).
    /// </summary>
    public sealed class GrpElmComSettings : IAutoGRAPHSettings
    {
        // its page in the elements form (a group's option, as the time zone's "Properties|Time zone")
        string[] IAutoGRAPHSettings.Descriptions => new[] { "Properties|Main image" };

        public MainImageProps mainImage { get; set; }
    }
}
