/*
 * Builds the relative file names used to store a scheme and its elements on disk, each from a Guid
 * plus a fixed suffix. Element files go in a short sub-directory chosen by section type, and their
 * names end in a section-specific suffix followed by ".agd". GetElementFileName joins
 * GetElementsDirectory and GetElementFileNameWithoutDir, so the two switches must stay in step for
 * each section type.
 */
using System;
using System.IO;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
    public class SchemeFileNameGenerator : ISchemeFileNameGenerator
    {
        public const string SchemeFileSuffix = ".xml";
        public const string InfoFileSuffix = ".info";
        public const string SecurityFileSuffix = ".security.xml";

        public const string ElementFileSuffix = ".agd";
        public const string DeviceFileSuffix = ".devices" + ElementFileSuffix;
        public const string DriverFileSuffix = ".drivers" + ElementFileSuffix;
        public const string GeoFenceFileSuffix = ".geofences" + ElementFileSuffix;
        public const string ImplementFileSuffix = ".implements" + ElementFileSuffix;
        public const string TaskFileSuffix = ".tasks" + ElementFileSuffix;

        public string GetSchemeFileName(Guid schemeId)
        {
            // Path.Combine with a single argument returns it as is, so the result is just the Guid
            // text followed by ".xml".
            return Path.Combine(schemeId + "") + SchemeFileSuffix;
        }

        public string GetInfoFileName(Guid schemeId)
        {
            return schemeId + InfoFileSuffix;
        }

        public string GetSecurityFileName(Guid schemeId)
        {
            return schemeId + SecurityFileSuffix;
        }

        public string GetElementsDirectory(SectionType sectionType)
        {
            switch (sectionType)
            {
                case SectionType.ClientDevice:
                    return @"dev";
                case SectionType.Driver:
                    return @"drv";
                case SectionType.GeoFence:
                    return @"geo";
                case SectionType.ServiceImplement:
                    return @"imp";
                case SectionType.Task:
                    return @"tsk";
                // Types with no case here, including Implement, get an empty directory, and
                // Path.Combine then returns the bare file name.
                default:
                    return string.Empty;
            }
        }

        public string GetElementFileSuffix(SectionType sectionType)
        {
            switch (sectionType)
            {
                case SectionType.ClientDevice:
                    return DeviceFileSuffix;
                case SectionType.Driver:
                    return DriverFileSuffix;
                case SectionType.GeoFence:
                    return GeoFenceFileSuffix;
                // Implement and ServiceImplement share one suffix, so both kinds of element file
                // end in ".implements.agd".
                case SectionType.Implement:
                case SectionType.ServiceImplement:
                    return ImplementFileSuffix;
                case SectionType.Task:
                    return TaskFileSuffix;
                default:
                    // Any other section type throws, so GetElementFileName and
                    // GetElementFileNameWithoutDir throw for it too.
                    throw new ArgumentOutOfRangeException("sectionType", sectionType, null);
            }
        }

        public string GetElementFileNameWithoutDir(Guid elementId, SectionType sectionType)
        {
            return (elementId + "") + GetElementFileSuffix(sectionType);
        }

        public string GetElementFileName(Guid elementId, SectionType sectionType)
        {
            // For a Driver element this gives the "drv" directory joined with
            // "<guid>.drivers.agd", and for Implement just "<guid>.implements.agd".
            return Path.Combine(GetElementsDirectory(sectionType), GetElementFileNameWithoutDir(elementId, sectionType));
        }
    }
}
