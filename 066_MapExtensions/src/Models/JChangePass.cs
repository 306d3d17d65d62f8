/*
 * Request bodies holding an id with either a new password or a new state.
 */
namespace Map.Extensions.Models
{
    public class JChangePass
    {
        public int id { get; set; }
        public string newPass { get; set; }
    }

    public class JChangeState
    {
        public int id { get; set; }
        public int state { get; set; }
    }
}
