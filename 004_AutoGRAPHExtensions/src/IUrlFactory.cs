/*
 * Builds URL strings for the icon sets, the loading image, element images and controller actions.
 * GetImage uses an opacity of 100 unless one is given, and Action's route values default to null.
 */
using GarraTix;
namespace AutoGRAPH.Extensions {
    public interface IUrlFactory {
        string ImageLoading { get; }
        string StatusIcons { get; }
        string ImplementIcons { get; }
        string DriverIcons { get; }
        string GeofenceIcons { get; }
        string TaskIcons { get; }
        string GetImage(ElementType elementType, MainImageProps mip, int opacity = 100);
        string Action(string action, string controller, object values = null);
    }
}
