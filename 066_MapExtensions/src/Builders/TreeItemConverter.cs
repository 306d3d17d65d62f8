/*
 * Delegate type that maps a single SimpleObjectItem to a TreePropertiesItem.
 */
namespace Map.Extensions.Builders
{
    using DBLayer;

    public delegate TreePropertiesItem TreeItemConverter(SimpleObjectItem item);
}
