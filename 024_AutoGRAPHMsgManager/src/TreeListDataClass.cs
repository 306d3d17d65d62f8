namespace AutoGRAPHMsgManager
{
    /// <summary>
    /// A row of the destinations tree: one user, keyed by Username (the tree's KeyFieldName).
    /// </summary>
    public class TreeListDataClass
    {
        public string Username { get; set; }

        public TreeListDataClass(string username)
        {
            Username = username;
        }
    }
}
