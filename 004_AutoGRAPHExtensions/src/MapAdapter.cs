/*
 * Picks the vector map renderers an organization may use. Street maps come from the caller's
 * global settings and the organization's allowed map list, and the toll map is the first
 * configured toll map ID. Map entries are turned into file paths by the system parameters and then
 * into renderers by the factory, and nothing is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarraTix;
using ZennoDor;
using DBLayer;
using DBLayer.Interfaces;
using Maler;
using Shared;

namespace AutoGRAPH.Extensions
{
    class MapAdapter : IMapAdapter
    {
        private readonly IVectorRenderFactory vectorRenderFactory;
        private readonly IAllowedOrgStore allowedOrgStore;
        private readonly ISystemParams systemParams;

        public MapAdapter(IVectorRenderFactory vectorRenderFactory, IAllowedOrgStore allowedOrgStore, ISystemParams systemParams)
        {
            this.vectorRenderFactory = vectorRenderFactory;
            this.allowedOrgStore = allowedOrgStore;
            this.systemParams = systemParams;
        }

        public IVectorMap[] GetVectorMaps(IZennoDor shellProvider, CancellationToken cancellationToken)
        {
            // Only a ShellProvider whose settings implement IGlobalSettings can be used; anything
            // else returns null.
            var gs = (shellProvider as ShellProvider)?.settings as IGlobalSettings;
            if (gs == null)
            {
                return null;
            }

            AllowedOrgItem org = allowedOrgStore.Get(new[] { gs.ID }).FirstOrDefault();
            if (org?.Maps.Streets == null || org.Maps.Streets.Length == 0)
            {
                return null;
            }

            // Maps are indexed by ID for lookup, and duplicate IDs in VectorMaps make ToDictionary
            // throw.
            Dictionary<string, NameItemString> vectorMaps = systemParams.VectorMaps.ToDictionary(p => p.ID);
            List<IVectorMap> renderItems = new List<IVectorMap>();
            // Unknown IDs, empty paths and null renderers are skipped without logging.
            foreach (string id in org.Maps.Streets)
            {
                if (vectorMaps.TryGetValue(id, out NameItemString n))
                {
                    string mapPath = systemParams.GetVectorMapFileName(n.Name);
                    if (!string.IsNullOrEmpty(mapPath))
                    {
                        IVectorMap r = vectorRenderFactory.GetRenderer(mapPath);
                        if (r != null)
                        {
                            renderItems.Add(r);
                        }
                    }
                }
            }
            // An empty list gives null rather than an empty array, so callers check for null only.
            return renderItems.Any() ? renderItems.ToArray() : null;
        }

        public IVectorMap GetVectorMapPlaton(IZennoDor shellProvider, CancellationToken cancellationToken)
        {
            string mapId = systemParams.TollMaps.FirstOrDefault();
            if (string.IsNullOrEmpty(mapId))
            {
                return null;
            }

            // Here the ID itself is passed to GetVectorMapFileName, whereas GetVectorMaps passes
            // the matched item's Name.
            string mapPath = systemParams.GetVectorMapFileName(mapId);
            if (string.IsNullOrEmpty(mapPath))
            {
                return null;
            }

            return vectorRenderFactory.GetRenderer(mapPath);
        }

        public IVectorMap GetVectorMap(IZennoDor shellProvider, string fileName, CancellationToken cancellationToken)
        {
            return null;
        }
    }
}
