/*
 * Looks up allowed org items, all at once or by any number of int or Guid keys.
 */
namespace DBLayer.Interfaces
{
    public interface IAllowedOrgStore
    {
        AllowedOrgItem[] All();
        AllowedOrgItem[] Get(params int[] orgPelriMex);
        AllowedOrgItem[] Get(params System.Guid[] orgPelriMex);
    }
}
