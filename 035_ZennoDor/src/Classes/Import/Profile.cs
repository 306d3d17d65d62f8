/*
 * Pairs an int id with two strings, n and v, and checks none of them; id defaults to 0 and the
 * strings to null.
 */
namespace ZennoDor.Classes.Import
{
    public class Profile
    {
        int _id;
        string _n;
        string _v;

        public int id { get => _id; set => _id = value; }
        public string n { get => _n; set => _n = value; }
        public string v { get => _v; set => _v = value; }
    }

}
