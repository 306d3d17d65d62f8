namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Описание параметра
    /// </summary>
    public class DeviceParameterItem
    {
        #region Поля
        /// <summary>
        /// Группа, к которой относится данный параметр
        /// </summary>
        private readonly DeviceParametersGroup _groupItem;
        /// <summary>
        /// Название в интерфейсе
        /// </summary>
        private readonly string caption;
        /// <summary>
        /// Название (внутреннее)
        /// </summary>
        private string name;
        /// <summary>
        /// Единица измерения
        /// </summary>
        private string unit;
        #endregion
        /// <summary>
        /// Конструктор
        /// </summary>
		/// <param name="caption">Название (отображаемое)</param>
        /// <param name="name">Название</param>
        /// <param name="unit">Единица измерения</param>
        public DeviceParameterItem(DeviceParametersGroup _groupItem, string caption, string name, string unit)
        {
            // The group is fixed at construction and cannot be changed later; Name and Unit stay
            // settable through their properties.
            this._groupItem = _groupItem;
            this.caption = caption;
            this.Name = name;
            this.Unit = unit;
        }
        /// <summary>
        /// Название (внутреннее)
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// Единица измерения
        /// </summary>
        public string Unit
        {
            get
            {
                return unit;
            }
            set
            {
                unit = value;
            }
        }
        /// <summary>
        /// Описание
        /// (локализованное по возможности)
        /// </summary>
        public string Description
        {
            get
            {
                // A parameter with no group has no GroupId to look up by, so the raw caption is
                // shown as is.
                if (_groupItem == null)
                    return caption;

                // Description looks up the localized text by the group's GroupId and the caption
                // under the "ПАРАМЕТР_" prefix, not by Name, so changing the caption changes which
                // entry is found.
                return DeviceDataHandlerModule.DefaultParametersManager.FindDescriptionByName(_groupItem.GroupId, "ПАРАМЕТР_", caption);
            }
        }
    }
}
