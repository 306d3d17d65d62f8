// Stand-in for the string reader the exporters call (Resources.ResourceHandler.GetString), whose table
// is not in the code: it returns a placeholder made from the string's number, never the text itself.
namespace ZennoDor.Exporters.Resources
{
    internal static class ResourceHandler
    {
        public static string GetString(int id)
        {
            return "s" + id;
        }
    }
}
