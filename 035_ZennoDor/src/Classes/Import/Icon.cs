/*
 * Holds two strings, lib and url, which both start null. Neither is checked, so url need not be a
 * well-formed address.
 */
namespace ZennoDor.Classes.Import
{
    public class Icon
    {
        string _lib;
        string _url;

        public string lib { get => _lib; set => _lib = value; }
        public string url { get => _url; set => _url = value; }
    }
}
