/*
 * Contract for a boolean callback that receives a GlobalSettingsService and element types, which
 * default to all.
 */
namespace AutoGRAPH.Extensions {
    using DBLayer.Extenders;

    public interface IGlobalSettingsRefresh {
        bool OnAfterRefresh(GlobalSettingsService settings, ElementTypes elementTypes = ElementTypes.AllElements);
    }
}
