/*
 * Callback type taking an original object and a localization object and returning an object.
 */
namespace Localization
{
    public delegate object LocalizationMapperDelegate(object originalObject, object localizationObject);
}
