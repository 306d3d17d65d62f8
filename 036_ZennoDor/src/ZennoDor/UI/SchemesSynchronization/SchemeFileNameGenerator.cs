using System;
using System.IO;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
    /// <summary>
    /// Генератор имен файлов схемы и ее элементов.
    /// </summary>
    public class SchemeFileNameGenerator : ISchemeFileNameGenerator
    {
        #region public members

        /// <summary>
        /// Суффикс файла со схемой.
        /// </summary>
        public const string SchemeFileSuffix = ".xml";

        /// <summary>
        /// Суффикс файла для дополнительных файлов с инфой о схеме.
        /// </summary>
        public const string InfoFileSuffix = ".info";

        /// <summary>
        /// Суффикс файла для хранения данных о доступе к схеме.
        /// </summary>
        public const string SecurityFileSuffix = ".security.xml";

        /// <summary>
        /// Суффикс файла для хранения элемента (устройства, задания, геозоны и прочее).
        /// </summary>
        public const string ElementFileSuffix = ".agd";

        /// <summary>
        /// Суффикс файла для хранения устройства.
        /// </summary>
        public const string DeviceFileSuffix = ".devices" + ElementFileSuffix;

        /// <summary>
        /// Суффикс файла для хранения драйвера.
        /// </summary>
        public const string DriverFileSuffix = ".drivers" + ElementFileSuffix;

        /// <summary>
        /// Суффикс файла для хранения геозоны.
        /// </summary>
        public const string GeoFenceFileSuffix = ".geofences" + ElementFileSuffix;

        /// <summary>
        /// Суффикс файла для хранения навесного оборудования.
        /// </summary>
        public const string ImplementFileSuffix = ".implements" + ElementFileSuffix;

        /// <summary>
        /// Суффикс файла для хранения задания.
        /// </summary>
        public const string TaskFileSuffix = ".tasks" + ElementFileSuffix;
        #endregion

        #region ISchemeFileNameGenerator support

        /// <summary>
        /// Возвращает имя файла для хранения информации о схеме.
        /// </summary>
        /// <param name="schemeId">Идентификатор схемы.</param>
        /// <returns>Имя файла для хранения информации о схеме.</returns>
        public string GetSchemeFileName(Guid schemeId)
        {
            return Path.Combine(schemeId.ToString()) + SchemeFileSuffix;
        }


        /// <summary>
        /// Возвращает имя файла для хранения доп информации о схеме.
        /// </summary>
        /// <param name="schemeId">Идентификатор схемы.</param>
        /// <returns>Имя файла с доп. информацией.</returns>
        public string GetInfoFileName(Guid schemeId)
        {
            return schemeId.ToString() + InfoFileSuffix;
        }

        /// <summary>
        /// Возвращает имя файла для хранения данных доступа к схеме.
        /// </summary>
        /// <param name="schemeId">Идентификатор схемы.</param>
        /// <returns>Имя файла с данными о доступе к схеме.</returns>
        public string GetSecurityFileName(Guid schemeId)
        {
            return schemeId.ToString() + SecurityFileSuffix;
        }

        /// <summary>
        /// Возвращает директорию для хранения элементов заданной категории.
        /// </summary>
        /// <returns>Название директории с элементами категории.</returns>
        public string GetElementsDirectory(SectionType sectionType)
        {
            switch (sectionType)
            {
                case SectionType.Driver:
                    return "drivers";
                case SectionType.Device:
                    return "devices";
                case SectionType.Task:
                    return "tasks";
                case SectionType.GeoFence:
                    return "geofences";
                case SectionType.Implement:
                    return "implements";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Получить суффикс файла для элемента.
        /// </summary>
        /// <param name="sectionType">Категория элемента.</param>
        /// <returns>Суффикс файла элемента заданной категории.</returns>
        public string GetElementFileSuffix(SectionType sectionType)
        {
            switch (sectionType)
            {
                case SectionType.Driver:
                    return DriverFileSuffix;
                case SectionType.Device:
                    return DeviceFileSuffix;
                case SectionType.Task:
                    return TaskFileSuffix;
                case SectionType.GeoFence:
                    return GeoFenceFileSuffix;
                case SectionType.Implement:
                    return ImplementFileSuffix;
                case SectionType.Root:
                    return ElementFileSuffix;
                case SectionType.Reference:
                    return ElementFileSuffix;
                case SectionType.DriverTemplate:
                    return ElementFileSuffix;
                default:
                    throw new ArgumentOutOfRangeException("sectionType", sectionType, null);
            }
        }

        /// <summary>
        /// Получить имя файла элемента без указания директории.
        /// </summary>
        /// <param name="elementId">Идентификатор элемента.</param>
        /// <param name="sectionType">Категория элемента.</param>
        /// <returns>Относительное (без директории Scheme) имя файла элемента с заданным идентификатором.</returns>
        public string GetElementFileNameWithoutDir(Guid elementId, SectionType sectionType)
        {
            return elementId.ToString() + GetElementFileSuffix(sectionType);
        }

        /// <summary>
        /// Возвращает имя файла для элемента с заданным идентификатором, в зависимости от его категории.
        /// </summary>
        /// <param name="elementId">Идентификатор элемента.</param>
        /// <param name="sectionType">Категория элемента.</param>
        /// <returns>Относительное имя файла для элемента, с учетом того что элемент располагается в директории Scheme.</returns>
        public string GetElementFileName(Guid elementId, SectionType sectionType)
        {
            return Path.Combine(GetElementsDirectory(sectionType), 
                GetElementFileNameWithoutDir(elementId, sectionType));
        }
        #endregion
    }
}
