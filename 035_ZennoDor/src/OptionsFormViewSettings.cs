/*
 * Holds the saved view state of the options form and of six per-element-type forms, with one store
 * object per form. The parameterless constructor fills every slot with a new default store. The
 * scheme constructor then overlays stores read from a SchemeSettingsStore, keeping the default
 * wherever the saved one is missing or has no recorded size. GetFormStore lets callers pick a slot
 * by ElementType instead of naming the property.
 */
namespace ZennoDor
{
    using GarraTix;

    public class OptionsFormViewSettings
    {
        #region Fields
        /// <summary>
        /// Returned for ElementType.Form; a plain OptionsFormStore, so it has no column widths or
        /// role name.
        /// </summary>
        private OptionsFormStore _optionsFormStore;
        /// <summary>
        /// Each of the five ElementsFormStore slots keeps its own column widths, sort arrays and
        /// parent-node flag.
        /// </summary>
        private ElementsFormStore _devicesFormStore;
        private ElementsFormStore _geofencesFormStore;
        private ElementsFormStore _driversFormStore;
        private ElementsFormStore _implementsFormStore;
        private ElementsFormStore _tasksFormStore;
        private AdministrativeFormStore _administrativeFormStore;
        #endregion
        #region Properties
        public OptionsFormStore OptionsFormStore
        {
            get { return this._optionsFormStore; }
            set { _optionsFormStore = value; }
        }

        public ElementsFormStore DevicesFormStore
        {
            get { return this._devicesFormStore; }
            set { _devicesFormStore = value; }
        }

        public ElementsFormStore GeofencesFormStore
        {
            get { return this._geofencesFormStore; }
            set { _geofencesFormStore = value; }
        }

        public ElementsFormStore DriversFormStore
        {
            get { return this._driversFormStore; }
            set { _driversFormStore = value; }
        }

        public ElementsFormStore ImplementsFormStore
        {
            get { return this._implementsFormStore; }
            set { _implementsFormStore = value; }
        }

        public ElementsFormStore TasksFormStore
        {
            get { return this._tasksFormStore; }
            set { _tasksFormStore = value; }
        }

        public AdministrativeFormStore AdministrativeFormStore
        {
            get { return this._administrativeFormStore; }
            set { _administrativeFormStore = value; }
        }
        #endregion
        /// <summary>
        /// Every slot gets a fresh default, so all properties are non-null right after
        /// construction. Each store starts with autosaving true, and each ElementsFormStore also
        /// with selectParentNode true.
        /// </summary>
        public OptionsFormViewSettings()
        {
            this.OptionsFormStore = new OptionsFormStore();
            this.DevicesFormStore = new ElementsFormStore();
            this.GeofencesFormStore = new ElementsFormStore();
            this.DriversFormStore = new ElementsFormStore();
            this.ImplementsFormStore = new ElementsFormStore();
            this.TasksFormStore = new ElementsFormStore();
            this.AdministrativeFormStore = new AdministrativeFormStore();
        }
        /// <summary>
        /// Runs the parameterless constructor first, so any slot not taken from the scheme keeps
        /// its default, including when schemeSettings is null.
        /// </summary>
        public OptionsFormViewSettings(SchemeSettingsStore schemeSettings) : this()
        {
            if (schemeSettings == null) return;
            var optionsFormViewSettings = schemeSettings.OptionsFormViewSettings;

            // A saved store is adopted only if it exists and its formSize is not empty, meaning
            // width and height are not both zero. A 0x0 size keeps the default, while 0x600 or
            // 800x600 is taken. The saved object itself is assigned, so later edits here also
            // change the one held by schemeSettings.
            if (optionsFormViewSettings.OptionsFormStore != null &&
               !optionsFormViewSettings.OptionsFormStore.formSize.IsEmpty)
                this.OptionsFormStore = optionsFormViewSettings.OptionsFormStore;

            if (optionsFormViewSettings.DevicesFormStore != null &&
               !optionsFormViewSettings.DevicesFormStore.formSize.IsEmpty)
                this.DevicesFormStore = optionsFormViewSettings.DevicesFormStore;

            if (optionsFormViewSettings.GeofencesFormStore != null &&
               !optionsFormViewSettings.GeofencesFormStore.formSize.IsEmpty)
                this.GeofencesFormStore = optionsFormViewSettings.GeofencesFormStore;

            if (optionsFormViewSettings.DriversFormStore != null &&
               !optionsFormViewSettings.DriversFormStore.formSize.IsEmpty)
                this.DriversFormStore = optionsFormViewSettings.DriversFormStore;

            if (optionsFormViewSettings.ImplementsFormStore != null &&
               !optionsFormViewSettings.ImplementsFormStore.formSize.IsEmpty)
                this.ImplementsFormStore = optionsFormViewSettings.ImplementsFormStore;

            if (optionsFormViewSettings.TasksFormStore != null &&
               !optionsFormViewSettings.TasksFormStore.formSize.IsEmpty)
                this.TasksFormStore = optionsFormViewSettings.TasksFormStore;

            // Same rule for the administrative store, whose saved role name comes along with it.
            if (optionsFormViewSettings.AdministrativeFormStore != null &&
                !optionsFormViewSettings.AdministrativeFormStore.formSize.IsEmpty)
                this.AdministrativeFormStore = optionsFormViewSettings.AdministrativeFormStore;
        }
        /// <summary>
        /// All slots are returned typed as OptionsFormStore, so callers cast the result to reach
        /// column or role fields.
        /// </summary>
        public OptionsFormStore GetFormStore(GarraTix.ElementType type)
        {
            switch (type)
            {
                case ElementType.Form: return this.OptionsFormStore;
                case ElementType.Device: return DevicesFormStore;
                case ElementType.Geofence: return GeofencesFormStore;
                case ElementType.Driver: return DriversFormStore;
                case ElementType.Implement: return ImplementsFormStore;
                case ElementType.Task: return TasksFormStore;
                case ElementType.Administrative: return AdministrativeFormStore;
            }
            // Any ElementType not listed above yields null.
            return null;
        }
    }
}
