/*
 * Replaces each node's image properties with the lookup result for its item UID, changing the
 * nodes in place and returning the same array.
 */
using DBLayer;
using System;
using System.Runtime.CompilerServices;
using GarraTix;
using Map.Extensions.Models;

namespace Map.Extensions.Extenders
{
    public static class JCarNodeExtenders
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static JCarNode[] updateImages(this JCarNode[] from, Func<Guid, MainImageProps> getImage)
        {
            foreach (var item in from)
                item.ImageProps = getImage(item.Item.UID);

            return from;
        }
    }
}
