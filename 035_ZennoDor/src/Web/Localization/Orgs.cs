using GarraTix;

namespace Web.Localization
{
    /// <summary>
    /// The Orgs section of the web texts (LocalizerContainer): the English defaults, which a
    /// translation replaces.
    /// </summary>
    [Translatable]
    public class Orgs
    {
        public static readonly Orgs Default = new Orgs();
        [Translatable]
        public string VehicleRegNumber = "Registration number";
        [Translatable]
        public string NoGroup = "No group";
        [Translatable]
        public string ParamTypeAny = "Any";
        [Translatable]
        public string ParamTypeGroup = "Group";
        [Translatable]
        public string ParamTypeParameter = "Parameter";
        [Translatable]
        public string ParamTypeAlias = "Alias";
    }
}
