/*
 * Immutable record of one active user whose Sess, ID, Login and IP values are copied once by the
 * constructor into get-only properties.
 */
namespace Map.Extensions.Models
{
    public class ActiveUserModel
    {
        public string Sess { get; }
        public int ID { get; }
        public string Login { get; }
        public string IP { get; }

        public ActiveUserModel(string sess, int id, string login, string ip)
        {
            Sess = sess;
            ID = id;
            Login = login;
            IP = ip;
        }
    }
}
