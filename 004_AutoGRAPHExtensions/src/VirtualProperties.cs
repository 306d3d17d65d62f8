/*
 * Supplies computed ("virtual") element properties next to stored ones. Column names starting with
 * "@" are split off as virtual. The factory gives geofences a builder offering @AREA and
 * @PERIMETER, computed from the element's cached KML geometry. Every other element type gets a
 * shared stub that offers nothing and returns empty values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GarraTix;
using ZennoDor;
using ZennoDor.Modules;
using DBLayer;
using JetBrains.Annotations;
using static AutoGRAPH.Extensions.Extenders.ExtendersCommon;

namespace AutoGRAPH.Extensions
{
    public class SplitPropsResult
    {
        [NotNull] public readonly string[] Natural;

        [NotNull] public readonly string[] Virtual;

        public SplitPropsResult(IEnumerable<string> naturalPropNames, IEnumerable<string> virtualPropNames)
        {
            Natural = naturalPropNames.ToArray();
            Virtual = virtualPropNames.ToArray();
        }
    }

    abstract class VirtualPropBuilderBase : IVirtualPropBuilder
    {
        public abstract Dictionary<string, VirtualProperty> GetAvailableProperties();

        /// <summary>
        /// Splits on the "@" prefix, keeping the input order within each list.
        /// </summary>
        public SplitPropsResult SplitProps([NotNull] PropColumnItem[] from)
        {
            var natural = new List<string>();
            var virtual_ = new List<string>();

            foreach (var column in from)
                if (column.Name.StartsWith("@")) virtual_.Add(column.Name);
                else natural.Add(column.Name);

            return new SplitPropsResult(natural, virtual_);
        }

        public abstract Dictionary<string, string> GetPropertyValues(IGlobalSettings settings, Guid nodeUID, string[] propNames);
    }

    public class VirtualProperty
    {
        public readonly string Name;

        public readonly string Caption;

        public readonly PropType Type;

        internal VirtualProperty(string name, string caption, PropType type)
        {
            Name = name;
            Caption = caption;
            Type = type;
        }
    }

    public class VirtualPropBuilderFactory
    {
        /// <summary>
        /// One stub is shared across calls, while the geofence builder is created fresh each time.
        /// </summary>
        private readonly IVirtualPropBuilder stub = new VirtualPropBuilderStub();

        public IVirtualPropBuilder Get(ElementType elementType)
        {
            if (elementType == ElementType.GEOFENCES)
                return new VirtualPropBuilderGeofences();

            return stub;
        }
    }

    class VirtualPropBuilderGeofences : VirtualPropBuilderBase
    {
        public override Dictionary<string, VirtualProperty> GetAvailableProperties()
        {
            // Keys are matched case-insensitively.
            return new Dictionary<string, VirtualProperty>(StringComparer.InvariantCultureIgnoreCase)
            {
                ["@AREA"] = new VirtualProperty("@AREA", Localizer.Common.PropAreaHA, PropType.VALUE),
                ["@PERIMETER"] = new VirtualProperty("@PERIMETER", Localizer.Common.PropPerimeterKM, PropType.VALUE)
            };
        }

        public override Dictionary<string, string> GetPropertyValues(IGlobalSettings settings, Guid nodeUID, string[] propNames)
        {
            var propValues = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            // Computed at most once per call and reused for both area and perimeter.
            Tuple<double, double> areaPerimeter = null;

            foreach (var propName in propNames)
            {
                GroupOrElementInfo element;

                // A name is left out of the result when the element is missing, is not an
                // ElementNode or has no geoCache. It is also left out when it was already added,
                // compared case-insensitively.
                if (settings.GeoFences.TryGetElement(nodeUID, out element))
                {
                    var elementNode = element as ElementNode;

                    if (elementNode?.geoCache != null && !propValues.ContainsKey(propName))
                    {
                        if (areaPerimeter == null)
                            areaPerimeter = ZennoDor.Modules.ProcessedAreaCalculation.ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(elementNode.geoCache.GetKMLObject());

                        // The switch is case-sensitive, unlike the dictionary: "@area" reaches the
                        // default branch and maps to "".
                        switch (propName)
                        {
                            case "@AREA":
                                // Item1 divided by 10000 with two decimals, e.g. 25000 gives
                                // "2.50".
                                propValues.Add(propName, (areaPerimeter.Item1 / 10000).ToString("F2", CultureInfo.InvariantCulture));
                                break;

                            case "@PERIMETER":
                                // Item2 divided by 1000, e.g. 1234.5 gives "1.23".
                                propValues.Add(propName, (areaPerimeter.Item2 / 1000).ToString("F2", CultureInfo.InvariantCulture));
                                break;

                            default:
                                propValues.Add(propName, "");
                                break;
                        }
                    }
                }
            }

            return propValues;
        }
    }

    class VirtualPropBuilderStub : VirtualPropBuilderBase
    {
        public override Dictionary<string, VirtualProperty> GetAvailableProperties() => new Dictionary<string, VirtualProperty>();

        public override Dictionary<string, string> GetPropertyValues(IGlobalSettings settings, Guid nodeUID, string[] propNames)
        {
            // Maps every requested name to an empty string.
            return propNames.ToDictionary(prop => prop, prop => "");
        }
    }
}
