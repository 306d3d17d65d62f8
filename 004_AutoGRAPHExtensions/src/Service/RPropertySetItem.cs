// The item of a property set that IGlobalSettingPropertyModifier.SetProperties takes for each element (namespace
// ServiceShared, as its file names it); in no file, and no caller reads a member of it, so it holds none.
namespace ServiceShared
{
    public class RPropertySetItem
    {
    }
}
