namespace DBLayer
{
    /// <summary>
    /// Column layout of the mobile view, stored as JSON; Default is written into Org by migration
    /// 20160112.
    /// </summary>
    public class MobileColumns
    {
        public static MobileColumns Default => new MobileColumns();
    }
}
