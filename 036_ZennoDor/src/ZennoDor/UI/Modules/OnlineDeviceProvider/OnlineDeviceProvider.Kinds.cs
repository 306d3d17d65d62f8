using GarraTix;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider
    {
        // The host asks for a module's settings and views under its own kinds: the module's own settings as Common and
        // Individual at Module (035 ModuleConstructor), its view settings and panels as AGDocument at Device (036
        // GlobalSettingsConstructor), a device list's group settings as IndividualSettings and each device's as
        // InputSettings at the list (035 fillSettingsLists). The module's switches name the same kinds Group and All at
        // Device, Device, GroupIndividual at Group and All at Group.
        private static void ModuleKind(ref SettingsType type, ref ElementType element)
        {
            if (element == ElementType.Module && (type == SettingsType.Common || type == SettingsType.Individual))
            {
                type = type == SettingsType.Common ? SettingsType.Group : SettingsType.All;
                element = ElementType.Device;
            }
            else if (element == ElementType.Device && type == SettingsType.AGDocument)
                type = SettingsType.Device;
            else if (element == ElementType.Device && (type == SettingsType.IndividualSettings || type == SettingsType.InputSettings))
            {
                type = type == SettingsType.IndividualSettings ? SettingsType.GroupIndividual : SettingsType.All;
                element = ElementType.Group;
            }
        }
    }
}
