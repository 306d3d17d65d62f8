/*
 * Holds the settings of one report tab: an optional multilingual caption store, an image name, a
 * filter with its name, a mask flag and a GUID that serves as the tab's identity. The detailed
 * constructor builds a translation table only when at least one translated text is given, and
 * creates the caption store only when there is an individual text or a table. The caption property
 * reads and writes through that store for the locale resolved from the global container, and drops
 * the store again once it holds nothing. Equality compares GUIDs alone.
 */
using GarraTix;
using DryIoc;
using Newtonsoft.Json;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using Polenter.Serialization;
using MsgPack.Serialization;
using ZennoDor.Classes;

namespace ZennoDor.Modules.StagesViewer
{
    public class ParamTabStages: IEquatable<ParamTabStages>
    {
        StoreMultiCaption _description;
		public string stagesName;
		string _imageName;
        ParametersFilter _filter;
        string _filterName;
        bool _IsMask;
        Guid _stagesGuid;
        public ParamTabStages() 
        {
            stagesName = String.Empty;
            imageName = String.Empty;
            stagesGuid = Guid.NewGuid();
            filter = ParametersFilter.Any;
            IsMask = false;                        
        }
        public ParamTabStages(  string langDesc,
                                string individualDesc,
                                string translatedDesc,
                                string zhDesc,
                                string csDesc,
                                string azDesc,
                                string imageName, 
                                ParametersFilter filter, 
                                string filterName
                            )
        {
            // Stays null when all four translated texts are null or empty; for example, giving
            // only individualDesc leaves no table.
            SortedDictionary<string, string> translateTable = null;
            if (! (String.IsNullOrEmpty(translatedDesc) && String.IsNullOrEmpty(zhDesc) && String.IsNullOrEmpty(csDesc) && String.IsNullOrEmpty(azDesc)))
            {
                translateTable = new SortedDictionary<string, string>();
                if (!String.IsNullOrEmpty(translatedDesc)) 
                    translateTable.Add(langDesc, translatedDesc);
                if (!String.IsNullOrEmpty(zhDesc))
                    translateTable.Add("zh", zhDesc);
                if (!String.IsNullOrEmpty(csDesc))
                    translateTable.Add("cs", csDesc);
                if (!String.IsNullOrEmpty(azDesc))
                    translateTable.Add("az", azDesc);

            }
            // With no individual text and no table, description stays null.
            if (! (String.IsNullOrEmpty(individualDesc) && translateTable == null))
            {
                description = new StoreMultiCaption() { UseIndividualCaption = true, IndividualCaption = individualDesc, TranslateTable = translateTable };
            }
            
            stagesName = String.Empty;
            this.imageName = imageName;
            this.filter = filter;
            this.filterName = filterName;
			// A '#' or '&' anywhere in the filter name marks a mask: "Tank#" gives true, "Tank"
			// gives false, and null or empty gives false.
			IsMask = !string.IsNullOrEmpty(filterName) && (filterName.Contains("#") == true || filterName.Contains("&") == true);
            // Each instance gets its own GUID, so two tabs built from the same arguments are still
            // unequal under Equals.
            stagesGuid = Guid.NewGuid();
        }

        public StoreMultiCaption description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Текущий язык программы
        /// </summary>
        [ExcludeFromSerialization]
        [JsonIgnore]
        [MessagePackIgnore]
        public string currentLanguage { get { return GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale; } }


        public string imageName
        {
            get { return _imageName; }
            set { _imageName = value; }
        }

        /// <summary>
        /// Фильтр тип перечисления для вкладок отчета
        /// </summary>
        public ParametersFilter filter 
        {
            get { return _filter; }
            set { _filter = value; }
        }

        public string filterName
        {
            get { return _filterName; }
            set { _filterName = value; }
        }

        public bool IsMask
        {
            get { return _IsMask; }
            set { _IsMask = value; }
        }

        public Guid stagesGuid
        {
            get { return _stagesGuid; }
            set { _stagesGuid = value; }
        }

        /// <summary>
        /// Для работы вкладки, текст на ее закладке ( с учетом возможности мультиязычности)
        /// </summary>
        [ExcludeFromSerialization]
        [JsonIgnore]
        [MessagePackIgnore]
        public string caption
        {
            get
            { 
                Func<string> getTranslation = () =>
                {
                    // Looks up the text stored under the stagesName key for the current locale.
                    return description.get(stagesName, currentLanguage);
                };
                return getTranslation();
            }
            set
            {
                Action setTranslation = () =>
                {
					// The first write creates the store, because the detailed constructor may have
					// left it null.
					if (description == null)
						description = new StoreMultiCaption();
                    description.set(stagesName, value, currentLanguage);
                    // Setting the store back to null once the write leaves it empty returns the
                    // tab to the same state as one built without any caption.
                    if (description.IsEmpty())
                        description = null;
                };
                setTranslation();
            }
        }

        #region Equals method
        public bool Equals(ParamTabStages other)
        {
            if (other == null) return false;
            // Only the GUID is compared; name, filter, image and caption are ignored, so copies
            // carrying the same GUID count as the same tab.
            return (this.stagesGuid.Equals(other.stagesGuid));
        }
        #endregion
    }
}
