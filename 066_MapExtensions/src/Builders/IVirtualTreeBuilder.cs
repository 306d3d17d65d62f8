/*
 * Turns an array of DBVirtualItemBase records into an array of VirtualTreeItemModel.
 */
namespace Map.Extensions.Builders
{
    using DBLayer;
    using Map.Extensions.Models;

    public interface IVirtualTreeBuilder
    {
        VirtualTreeItemModel[] Build(DBVirtualItemBase[] items);
    }
}
