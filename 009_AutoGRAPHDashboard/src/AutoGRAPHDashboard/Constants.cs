namespace AutoGRAPHDashboard
{
    /// <summary>
    /// The dashboard's fixed texts: the default captions (translated through the [Translatable] fields and the
    /// shell's form translation), the export file's name and filter, and the separators of the label texts.
    /// </summary>
    internal static class Constants
    {
        public const string Dashboard = "Dashboard";
        public const string DashboardPanel = "Dashboard";
        public const string Gauge = "Gauge";
        public const string Pattern = "Pattern";
        public const string Label = "Label";
        public const string Digital = "Digital";
        /// <summary>The parameter the first gauge shows.</summary>
        public const string BestParameter = "Speed";
        /// <summary>Between the divider and the unit in a label ("x10, km/h").</summary>
        public const string GainSeparator = ", ";
        /// <summary>Before a divider ("x10") and between width and height ("800x600").</summary>
        public const string MultiplicationDevider = "x";
        /// <summary>"Pattern 1": the caption and the number.</summary>
        public const string PatternFormat = "{0} {1}";
        public const string IndependentDashboardExportFileName = "Dashboard";
        public const string IndependentDashboardExportDefaultExt = "xml";
        public const string IndependentDashboardExportFilter = "Dashboard (*.xml)|*.xml";

        public const string dasboardAdd = "State indicator";
        public const string dasboardClearLayout = "Clear";
        public const string dasboardDock = "Apply";
        public const string dasboardHideCustomization = "Remove selected";
        public const string dasboardLabelAdd = "Empty space";
        public const string dasboardLayoutColor = "Background color";
        public const string dasboardLayoutItems = "Add";
        public const string dasboardLoadModel = "Load from file";
        public const string dasboardMainLayout = "Customization";
        public const string dasboardPattern = "Background pattern";
        public const string dasboardSaveModel = "Save to file";
        public const string dasboardSelectedElementsHeightStretch = "Stretch height";
        public const string dasboardSelectedElementsNoStretch = "No stretch";
        public const string dasboardSelectedElementsStretch = "Stretch";
        public const string dasboardSelectedElementsWidthStretch = "Stretch width";
        public const string dasboardSettingsWindow = "Toolbar";
        public const string dasboardStretchElementsSubMenu = "Stretch selected";
        public const string dasboardUpdate = "Restore";
    }
}
