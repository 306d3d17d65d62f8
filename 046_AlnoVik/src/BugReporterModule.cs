/*
 * Turns a packed integer device identifier into a DeviceItem, which splits it into an ID and an
 * online flag and looks up the matching element in a dictionary. From that element it derives the
 * display name, the parent group name and, when a shell provider is given, the owner registration
 * number. BugReporterModule implements IAutoGRAPHModule with members that do nothing or return
 * null, except validation, which reports false and hands the settings back.
 */
using GarraTix;
using GarraTix.Extenders;
using System;
using System.Collections.Generic;

namespace AlnoVik
{
    /// <summary>
    /// Axiliary variables for connected devices managment
    /// </summary>
    public sealed partial class DeviceItem
    {
        /// <summary>
        /// Device identifier
        /// </summary>
        public int ID { get; set; }
        
        /// <summary>
        /// Is device online?
        /// </summary>
        public bool State { get; set; }
        public bool StateChanged = false;
        
        /// <summary>
        /// Current registration date
        /// </summary>
        public DateTime? Last { get; set; }

        /// <summary>
        /// Element object
        /// </summary>
        internal GroupOrElementInfo Element { get; set; }
        
        /// <summary>
        /// Element name
        /// </summary>
        public string Name
        {
            get
            {
                // The element's name takes precedence. Without an element, the name field is used,
                // and a null field yields an empty string.
                if (this.Element != null)
                    return this.Element.Name;
                return this.name ?? "";
            }
        }
        
        /// <summary>
        /// Parent group name for this element
        /// </summary>
        public string Group
        {
            get
            {
                GroupOrElementInfo element = this.Element;
                // The body runs at most once because element is then set to null, so only the
                // direct parent's name is returned, never a higher ancestor.
                while(element != null)
                {
                    if (element.Parent != null)
                    {
                        return element.Parent.Name;
                    }
                    element = null;
                }
                return "";
            }
        }

        /// <summary>
        /// Registration number of owner project
        /// </summary>
        private readonly string regNumber;

        /// <summary>
        /// Registration number of owner project
        /// </summary>
        public string RegNumber { get => regNumber; }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="id">Device id with contactability flag</param>
        /// <param name="items">Tree of registered items</param>
        public DeviceItem(int id, Dictionary<int, GroupOrElementInfo> items)
        {
            // The sign bit carries the online flag and the other 31 bits carry the ID. For id
            // -2147483643 (sign bit plus 5), ID becomes 5 and State becomes true. A non-negative
            // id keeps its value and gives State false.
            this.ID = id & int.MaxValue;
            this.State = (id & int.MinValue) != 0;

            // The lookup uses the masked ID, so the flag bit never affects matching. An absent ID
            // leaves Element null instead of throwing.
            this.Element = items.ContainsKey(this.ID) ? items[this.ID]: null;
        }

        /// <summary>
        /// The chained constructor runs first, so Element is already resolved here. regNumber stays
        /// null when the element is missing or no provider is passed.
        /// </summary>
        public DeviceItem(int id, Dictionary<int, GroupOrElementInfo> items, GarraTix.IZennoDor shellProvider) : this(id, items)
        {
            if ((this.Element != null) && (shellProvider != null))
            {
                this.regNumber = shellProvider.GetRegistrationNumber(this.Element.GUID);
            }
        }
    }

    [ModuleInfo("User manager", "Basic", "AutoGRAPH server users management", "UserManager", true)]
    public partial class BugReporterModule : IAutoGRAPHModule
    {
        void IAutoGRAPHModule.Initialize(IZennoDor shellProvider)
        {
        }

        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            return null;
        }

        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType types, ElementType element)
        {
            return null;
        }

        /// <summary>
        /// Leaves errors untouched and returns the given settings object with a false result.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settings, List<string> errors, Guid senderGuid)
        {
            return new SettingsValidateResult(false, settings);
        }

        void IAutoGRAPHModule.Close(IZennoDor shellProvider)
        {
        }

        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid elementGuid)
        {
            return null;
        }

        /// <summary>
        /// Unlike the explicit interface members, this is public and virtual, so it can be called
        /// on the class directly and overridden in a subclass.
        /// </summary>
        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType element, string name, Dictionary<string, string> values, object firstArgument, object secondArgument, ref object firstResult, ref object secondResult, ref object thirdResult, ref object fourthResult, int version)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType element, string name, Dictionary<string, Dictionary<string, ElementImportData>> values, object firstArgument, object secondArgument, ref object firstResult, ref object secondResult, ref object thirdResult, ref object fourthResult, int version)
        {
        }
    }
}
