/*
 * Supplies vector maps for an IZennoDor shell provider in three ways: every map, the Platon map,
 * or one map by file name. Each call takes a cancellation token.
 */
using GarraTix;
using System.Threading;
using Maler;

namespace ZennoDor
{
    public interface IMapAdapter
    {
        IVectorMap[] GetVectorMaps(IZennoDor shellProvider,
                                   CancellationToken cancellationToken);

        IVectorMap GetVectorMapPlaton(IZennoDor shellProvider,
                                      CancellationToken cancellationToken);

        IVectorMap GetVectorMap(IZennoDor shellProvider, string fileName,
                                CancellationToken cancellationToken);
    }
}
