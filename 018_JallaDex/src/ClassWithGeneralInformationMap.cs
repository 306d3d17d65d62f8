/*
 * Describes one map entry. It holds the file name, absolute path and storage folder kind, the
 * display switches (show, matching, speed limit, preloading), the border and online-type indices
 * and the level of detail. It also holds load results: map type, handle index, load time and error
 * text. There are three constructors: an empty one, one taking the name, path and folder, and a
 * copy constructor. Properties marked MessagePackIgnore and ExcludeFromSerialization are not
 * written by MessagePack or SharpSerializer. Equality and hashing rely only on FileName and the
 * folder kind, so these entries can be found in collections by file identity.
 */
using System;
using System.Drawing;
using GarraTix;
using MsgPack.Serialization;
using Polenter.Serialization;

namespace JallaDex
{
    /// <summary>
    /// Структура, содержащая информацию о карте
    /// </summary>
    public class
        ClassWithGeneralInformationMap
    {
        /// <summary>
        /// Backing field for IndexImageMap, the image index of the map. Neither serializer keeps
        /// it.
        /// </summary>
        private int m_index; //идентификатор графической карты
        private Image? m_imageMap;
        private string? m_companySite;
        private string? m_strLicense;
        private string? m_UnSerializationFileName;
        private string? m_MasterName;
        private string? m_FileName;
        private int m_LevelOfDetail;
        private bool m_bUseMap; //отображение карты
        private bool m_bMapMatching; //превязка карты
        private bool m_bSpeedLimit; //ограничение скорости
        private bool m_preloadingMap; //подгружать карту
        private int m_IndexBorderMap; //соответствует ли включение обводки под карту шелла
        private BaseFolderLocalMap m_baseFolderLocalMap; //для идентификации пользовательских карт для сохранения
        private int m_TypeOnLineMap; //карта просмотра, лидар или радар
        private int m_Reserved;

        /// <summary>
        /// Runtime load state. Both value constructors start it at NoOpenMap, meaning no map file
        /// has been opened yet for this entry.
        /// </summary>
        public AGMapType typeMapFile;
        public int IndexArrayHandle;
        public double timeLoadMap;
        public string? strErrorMessage;
        public bool IsVectorMap;
        public string? AbsFileName;

        public
        ClassWithGeneralInformationMap()
        {
            // This constructor never assigns FileName, companySite or strLicense, so they stay
            // null. The other strings start empty. ToString then returns null and GetHashCode
            // returns 0.
            LevelOfDetail = 0;
            Reserved = 0;
            MasterName = string.Empty;
            timeLoadMap = 0;
            strErrorMessage = string.Empty;
            UnSerializationFileName = string.Empty;
            bUseMap = true;
            bMapMatching = false;
            bSpeedLimit = false;
            IndexBorderMap = 0;
            preloadingMap = false;
            IndexArrayHandle = 0; //соответствует порядковому номеру карты в области видимости
            // The empty constructor assumes the map is kept in the Shell folder, while the other
            // value constructor takes the folder from its caller.
            baseFolderLocalMap = BaseFolderLocalMap.Shell; //карта хранится в папке пользователя
            TypeOnLineMap = 0; //карта просмотра, лидар или радар
            IndexImageMap = 0; //графический индекс карты
            imageMap = null;
            IsVectorMap = false;
            AbsFileName = string.Empty;
            typeMapFile = AGMapType.NoOpenMap;
        }

        /// <summary>
        /// FileName and AbsFileName are stored exactly as passed, null included. companySite and
        /// strLicense stay null, and every other value matches the empty constructor.
        /// </summary>
        public
        ClassWithGeneralInformationMap(string FileName, string AbsFileName, BaseFolderLocalMap baseFolderLocalMap)
        {
            LevelOfDetail = 0;
            Reserved = 0;
            this.FileName = FileName;
            MasterName = string.Empty;
            timeLoadMap = 0;
            strErrorMessage = string.Empty;
            UnSerializationFileName = string.Empty;
            bUseMap = true;
            bMapMatching = false;
            bSpeedLimit = false;
            IndexBorderMap = 0;
            preloadingMap = false;
            IndexArrayHandle = 0; //соответствует порядковому номеру карты в области видимости
            this.baseFolderLocalMap = baseFolderLocalMap; //для идентификации пользовательских карт для сохранения
            TypeOnLineMap = 0; //карта просмотра, лидар или радар
            IndexImageMap = 0; //графический индекс карты
            imageMap = null;
            IsVectorMap = false;
            this.AbsFileName = AbsFileName;
            typeMapFile = AGMapType.NoOpenMap;
        }

        /// <summary>
        /// Copies every backing value, including the ones excluded from serialization. imageMap is
        /// a reference assignment, so both instances share one Image object. A null item throws
        /// NullReferenceException on the first access.
        /// </summary>
        public ClassWithGeneralInformationMap(ClassWithGeneralInformationMap item)
        {
            typeMapFile = item.typeMapFile;
            IndexImageMap = item.IndexImageMap;
            bSpeedLimit = item.bSpeedLimit;
            strLicense = item.strLicense;
            baseFolderLocalMap = item.baseFolderLocalMap;
            bMapMatching = item.bMapMatching;
            UnSerializationFileName = item.UnSerializationFileName;
            bUseMap = item.bUseMap;
            preloadingMap = item.preloadingMap;
            IndexBorderMap = item.IndexBorderMap;
            TypeOnLineMap = item.TypeOnLineMap;
            IndexArrayHandle = item.IndexArrayHandle;
            MasterName = item.MasterName;
            LevelOfDetail = item.LevelOfDetail;
            IsVectorMap = item.IsVectorMap;
            strErrorMessage = item.strErrorMessage;
            FileName = item.FileName;
            companySite = item.companySite;
            timeLoadMap = item.timeLoadMap;
            Reserved = item.Reserved;
            imageMap = item.imageMap;
            AbsFileName = item.AbsFileName;
        }


        /// <summary>
        /// Because this is excluded from both serializers, a serialize and deserialize round trip
        /// does not carry the value. It must be set again after loading.
        /// </summary>
        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public int IndexImageMap
        {
            get { return m_index; }
            set { m_index = value; }
        }

        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public Image? imageMap
        {
            set { m_imageMap = value; }
            get { return m_imageMap; }
        }

        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public string? companySite
        {
            set { m_companySite = value; }
            get { return m_companySite; }
        }

        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public string? strLicense
        {
            set { m_strLicense = value; }
            get { return m_strLicense; }
        }

        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public string? UnSerializationFileName
        {
            set { m_UnSerializationFileName = value; }
            get { return m_UnSerializationFileName; }
        }

        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public string? MasterName
        {
            set { m_MasterName = value; }
            get { return m_MasterName; }
        }

        /// <summary>
        /// FileName is part of the serialized form and is the main identity key used by Equals,
        /// GetHashCode and ToString.
        /// </summary>
        public string? FileName
        {
            set { m_FileName = value; }
            get { return m_FileName; }
        }

        public int LevelOfDetail
        {
            set { m_LevelOfDetail = value; }
            get { return m_LevelOfDetail; }
        }

        public bool bUseMap
        {
            set { m_bUseMap = value; }
            get { return m_bUseMap; }
        }

        public bool bMapMatching
        {
            set { m_bMapMatching = value; }
            get { return m_bMapMatching; }
        }

        public bool bSpeedLimit
        {
            set { m_bSpeedLimit = value; }
            get { return m_bSpeedLimit; }
        }

        public bool preloadingMap
        {
            set { m_preloadingMap = value; }
            get { return m_preloadingMap; }
        }

        public int IndexBorderMap
        {
            set { m_IndexBorderMap = value; }
            get { return m_IndexBorderMap; }
        }

        public BaseFolderLocalMap baseFolderLocalMap
        {
            set { m_baseFolderLocalMap = value; }
            get { return m_baseFolderLocalMap; }
        }

        public int TypeOnLineMap
        {
            set { m_TypeOnLineMap = value; }
            get { return m_TypeOnLineMap; }
        }

        /// <summary>
        /// Ignored by MessagePack but not marked ExcludeFromSerialization, so SharpSerializer still
        /// writes it. All three constructors still assign or copy it.
        /// </summary>
        [Obsolete]
        [MessagePackIgnore]
        public int Reserved
        {
            set { m_Reserved = value; }
            get { return m_Reserved; }
        }

        /// <summary>
        /// Two entries are the same map when both FileName and baseFolderLocalMap match. Paths,
        /// flags and load state are ignored. For example, a file with the same name in Shell and in
        /// another folder gives two different entries. Any other type, or null, gives false through
        /// the as cast.
        /// </summary>
        public override bool Equals(object? obj)
        {
            var info = obj as ClassWithGeneralInformationMap;

            return info != null && info.FileName == FileName && info.baseFolderLocalMap == baseFolderLocalMap;
        }

        /// <summary>
        /// Only FileName feeds the hash, which stays consistent with Equals because equal entries
        /// always share FileName. Entries differing only by folder collide but still compare
        /// unequal. A null FileName hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return FileName?.GetHashCode() ?? 0;
        }

        /// <summary>
        /// Returns FileName, which can be null for an entry made with the empty constructor.
        /// </summary>
        public override string? ToString()
        {
            return FileName;
        }
    }
}
