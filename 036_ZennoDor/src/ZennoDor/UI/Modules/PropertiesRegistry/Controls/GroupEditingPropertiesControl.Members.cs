using GarraTix.Localization;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls;

public partial class GroupEditingPropertiesControl
{
    /// <summary>The program's common texts (the columns' captions by element kind).</summary>
    private static CommonFields CommonFields => ZennoDor.Classes.GlobalSettings.CommonFields;
}
