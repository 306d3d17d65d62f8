namespace ZennoDor.Modules.ElementSelector
{
    /// <summary>
    /// Модуль, содержащий необходимые параметры для отображения модуля выбора источников.
    /// </summary>
    public sealed class SourceParams
    {
        /// <summary>
        /// Параметры отображения этого модуля выбора источников в многофайловом режиме.
        /// </summary>
        public string formatInFilesMode { get; set; }
        /// <summary>
        /// Параметры отображения этого модуля выбора источников в режиме построения графиков по времени.
        /// </summary>
        public string formatInPeriodMode { get; set; }
        /// <summary>
        /// Отображается ли этот модуль выбора источников.
        /// </summary>
        public bool show { get; set; }

        /// <summary>
        /// Leaves both formats null and show false, so code reading the formats must allow for
        /// null.
        /// </summary>
        public SourceParams() { }
        /// <summary>
        /// Stores the arguments as given; null or empty formats are not rejected here.
        /// </summary>
        public SourceParams(string formatInFilesMode, string formatInPeriodMode, bool show)
        {
            this.formatInFilesMode = formatInFilesMode;
            this.show = show;
            this.formatInPeriodMode = formatInPeriodMode;
        }
    }
}
