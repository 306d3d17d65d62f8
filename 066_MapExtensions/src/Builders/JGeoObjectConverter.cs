using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using EntityFramework.Extensions;
using Map.Extensions.Extenders;
using Shared;

namespace Map.Extensions.Builders
{
    public sealed class JGeoObjectConverterResult
    {
        public List<object[]> Points { get; set; } = new List<object[]>();
        public List<object[]> Polylines { get; set; } = new List<object[]>();
        public List<object[]> Polygons { get; set; } = new List<object[]>();
    }
    public class JGeoObjectLoadResult
    {
        internal readonly Dictionary<Guid, int> Objects;
        internal readonly Dictionary<Guid, int?> ObjectGroups;
        internal readonly Dictionary<Guid, NameItemString[]> Properties;

        internal JGeoObjectLoadResult(Dictionary<Guid, int> objects, Dictionary<Guid, int?> objectGroups, Dictionary<Guid, NameItemString[]> properties)
        {
            this.Objects = objects;
            this.ObjectGroups = objectGroups;
            this.Properties = properties;
        }
    }
    public class JGeoObjectConverter
    {
        private readonly IGlobalSettings settings;
        private readonly IResolver resolver;
        private readonly IUserInfo currentUser;
        public JGeoObjectConverter(IResolver resolver, IGlobalSettings settings, IUserInfo currentUser)
        {
            this.settings = settings;
            this.resolver = resolver;
            this.currentUser = currentUser;
        }

        public JGeoObjectConverterResult Convert(JGeoObjectLoadResult from)
        {
            var result = new JGeoObjectConverterResult();
            var ePropertyEmpty = new NameItemString[0];
            foreach (var row in from.Objects)
            {
                if (settings.GeoFences.TryGetElement(row.Key, out var element) && element is ElementNode elNode && elNode.geoCache != null)
                {
                    if (!from.Properties.TryGetValue(row.Key, out var property))
                    {
                        property = ePropertyEmpty;
                    }
                    var props = settings.GetImage(ElementType.GeoFence, row.Key);
                    var imageUrl = props.GeoImage(100);

                    var objgeo = elNode.geoCache.GeoFence.GeoObjects[0];
                    from.ObjectGroups.TryGetValue(row.Key, out var objectGroupID);
                    switch (objgeo.Type)
                    {
                        case GeoObjectType.Point:
                            {
                                var o = convertPoint(elNode, row.Value, objectGroupID, imageUrl, props?.hue ?? 0, property);
                                if (o != null)
                                    result.Points.Add(o);
                                break;
                            }
                        case GeoObjectType.Polyline:
                            {
                                var o = convertPolyline(elNode, row.Value, objectGroupID, imageUrl, props?.hue ?? 0, property);
                                if (o != null)
                                    result.Polylines.Add(o);
                                break;
                            }
                        case GeoObjectType.Polygon:
                            {
                                var o = convertPolygon(elNode, row.Value, objectGroupID, imageUrl, props?.hue ?? 0, property);
                                if (o != null)
                                    result.Polygons.Add(o);
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            return result;
        }

        private (string[] colors, int lineWidth, double[] opacities, int opacity100) loadStyle(AgGeoFenceStyle obj)
        {
            if (obj == null)
            {
                return (new[] {
                    ColorTranslator.ToHtml(System.Drawing.Color.Yellow),
                    ColorTranslator.ToHtml(System.Drawing.Color.Green)
                }, 1, new[] { 0.2, 0.4 }, 1000);
            }
            var fillColor = System.Drawing.Color.FromArgb(obj.FillColor.ToArgb());
            var lineColor = System.Drawing.Color.FromArgb(obj.LineColor.ToArgb());
            return (
                new[] {
                    ColorTranslator.ToHtml(fillColor),
                    ColorTranslator.ToHtml(lineColor)
                },
                (int)obj.LineWidth,
                new[] {
                    Math.Round(fillColor.A/255d,2),
                    Math.Round(lineColor.A/255d,2)
                },
                (int)(fillColor.A / 255d * 100));
        }
        private object[] convertPoint(ElementNode node, int objectID, int? objectGroupID, string imageUrl, int iconHue, NameItemString[] props)
        {
            var objgeo = (AgGeoObjectCircle)node.geoCache.GeoFence.GeoObjects[0];
            var style = node.GetCurrentGFStyle(settings);
            (string[] colors, int lineWidth, double[] opacities, int opacity100) loadedStyle;

            if (objgeo.Radius <= 0)
            {
                loadedStyle = (null, 0, null, 100);
            }
            else
            {
                loadedStyle = loadStyle(style);
            }
            return new object[] {
                objectID,
                (int)objgeo.Type,
                node.Name,
                Math.Round(objgeo.Centr.Latitude,7),
                Math.Round(objgeo.Centr.Longitude,7),
                imageUrl??"",
                objgeo.Radius,
                loadedStyle.colors != null ? loadedStyle.colors[0] : "",
                loadedStyle.colors != null ? loadedStyle.colors[1] : "",
                loadedStyle.opacities != null ? Math.Round(loadedStyle.opacities[0],2) : 0d,
                loadedStyle.opacities != null ? Math.Round(loadedStyle.opacities[1],2) : 0d,
                loadedStyle.lineWidth,
                imageUrl,
                imageUrl.stripQueryString()??"",
                iconHue == 0 || iconHue == 16777215 ?null : ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(iconHue)),
                loadedStyle.opacity100,
                node.Parent?.Name??"",
                props,
                objectGroupID??0
            };
        }

        private object[] convertPolyline(ElementNode node, int objectID, int? objectGroupID, string imageUrl, int iconHue, NameItemString[] props)
        {
            var objgeo = (AgGeoObjectPolyline)node.geoCache.GeoFence.GeoObjects[0];
            var style = node.GetCurrentGFStyle(settings);
            var loadedStyle = loadStyle(style);
            return new object[] {
                objectID,
                (int)objgeo.Type,
                node.Name,
                loadedStyle.colors[0],
                loadedStyle.colors[1],
                loadedStyle.opacities[0],
                loadedStyle.opacities[1],
                objgeo.Points.SelectMany(p=>new[] {
                    Math.Round(p.Latitude,7),
                    Math.Round(p.Longitude,7)
                }).ToArray(),
                loadedStyle.lineWidth,
                imageUrl,
                imageUrl.stripQueryString(),
                iconHue == 0 || iconHue == 16777215 ?null : ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(iconHue)),
                loadedStyle.opacity100,
                node.Parent?.Name??"",
                props,
                objectGroupID??0
            };
        }
        private object[] convertPolygon(ElementNode node, int objectID, int? objectGroupID, string imageUrl, int iconHue, NameItemString[] props)
        {
            var objgeo = (AgGeoObjectPolygon)node.geoCache.GeoFence.GeoObjects[0];
            var style = node.GetCurrentGFStyle(settings);
            var loadedStyle = loadStyle(style);
            return new object[] {
                objectID,
                (int)objgeo.Type,
                node.Name,
                loadedStyle.colors[0],
                loadedStyle.colors[1],
                loadedStyle.opacities[0],
                loadedStyle.opacities[1],
                loadedStyle.lineWidth,
                objgeo.Points.SelectMany(p=>new[] {
                    Math.Round(p.Latitude,7),
                    Math.Round(p.Longitude,7)
                }).ToArray(),
                imageUrl,
                imageUrl.stripQueryString(),
                iconHue == 0 || iconHue == 16777215 ?null : ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(iconHue)),
                loadedStyle.opacity100,
                node.geoCache.GeoFence.Holes.Select(h=>h.Points.SelectMany(p=>new[] {
                    Math.Round(p.Latitude,7),
                    Math.Round(p.Longitude,7)
                }).ToArray()).ToArray(),
                node.Parent?.Name??"",
                props,
                objectGroupID??0
            };
        }

        public JGeoObjectLoadResult Load(AllowedOrgItem org, GeoShowMode showMode, JSTreeNodeType type, int[] pelrimex)
        {
            var propReg = org.Columns[ElementType.GeoFence];
            SimpleObjectItem[] pelrimex_uid;
            using (var db = resolver.Resolve<DBStorageReadonly>())
            {
                pelrimex_uid = getObjectUIDs(db, org, type, showMode, pelrimex,
                    currentUser.Restrictions.PeriodOn && currentUser.Restrictions.AllowedGeos.Any ? currentUser.Restrictions.AllowedGeos.PelriMex.Keys.ToArray() : new int[0]);
            }

            var virtualBuilder = resolver.Resolve<VirtualPropBuilderFactory>().Get(ElementType.GeoFence);
            var split = virtualBuilder.SplitProps(propReg);
            var props = new Dictionary<Guid, NameItemString[]>();
            var propGroups = new Dictionary<Guid, int?>();
            var propObjects = new Dictionary<Guid, int>();

            foreach (var obj in pelrimex_uid)
            {
                var propFirst = split.Natural.Select(c => new RegistryProperty(c)).ToArray();
                settings.GetProps(ElementType.GeoFence, obj.UID, ElementType.Equipment, true, propFirst);
                var propNat = propFirst.Select(c => new NameItemString(c.name, c.Split(settings).ValueString)).ToList();
                if (split.Virtual.Any())
                {
                    foreach (var prop in virtualBuilder.GetPropertyValues(settings, obj.UID, split.Virtual))
                        propNat.Add(new NameItemString(prop.Key, prop.Value));
                }
                if (!props.ContainsKey(obj.UID))
                    props.Add(obj.UID, propNat.ToArray());

                if (!propGroups.ContainsKey(obj.UID))
                    propGroups.Add(obj.UID, obj.IDG);

                if (!propObjects.ContainsKey(obj.UID))
                    propObjects.Add(obj.UID, obj.ID);
            }
            return new JGeoObjectLoadResult(propObjects, propGroups, props);
        }


        private SimpleObjectItem[] getObjectUIDs(DBStorage stg, AllowedOrgItem org, JSTreeNodeType type, GeoShowMode showMode, int[] pelrimex, int[] restrictionPelriMex)
        {
            IQueryable<DBGeoObject> query = restrictionPelriMex.Any()
                ? stg.Geos.Where(p => p.IDC == org.ID && p.Type == GroupNodeType.Element && restrictionPelriMex.Contains(p.ID))
                : stg.Geos.Where(p => p.IDC == org.ID && p.Type == GroupNodeType.Element);
            if (showMode != GeoShowMode.All)
            {
                switch (type)
                {
                    case JSTreeNodeType.Object:
                        query = query.Where(p => pelrimex.Contains(p.ID));
                        break;
                    case JSTreeNodeType.Group:
                        if (showMode == GeoShowMode.Group)
                        {
                            query = query.Where(p => p.IDG.HasValue && pelrimex.Contains(p.IDG.Value));
                        }
                        else
                        {
                            var innerGroupPelriMex = pelrimex.SelectMany(p => stg.Geos.HierarchyKeys(p, c => c.Type == GroupNodeType.Group)).ToArray();
                            query = query.Where(p => p.IDG.HasValue && innerGroupPelriMex.Contains(p.IDG.Value));
                        }

                        break;
                    case JSTreeNodeType.Organization:
                        if (showMode == GeoShowMode.Group)
                        {
                            var rootGroupID = org.RootGroups[(int)ElementType.GeoFence];
                            query = query.Where(p => p.IDG == rootGroupID);
                        }
                        else
                        {
                            pelrimex = pelrimex.Where(p => currentUser.AllowedOrg(RoleRights.GeoView, p) != null)
                             .ToArray();
                            query = query.Where(p => pelrimex.Contains(p.IDC));
                        }
                        break;
                    default:
                        throw new WebDataException("Unsupported type: " + type.ToString());
                }
            }
            return query.Convert();
        }
    }
}
