namespace Map.Extensions.Models
{
    /// <summary>
    /// A link of an app to an organisation (IDC above 0) or to an organisation group (its ID negated); ID is the link row's.
    /// </summary>
    public class AppOrgModel
    {
        public int IDC { get; set; }
        public int ID { get; set; }

        [System.Obsolete("ONLY FOR DESERIALIZE")]
        public AppOrgModel() { }

        public AppOrgModel(int idc, int id)
        {
            IDC = idc;
            ID = id;
        }
    }
}
