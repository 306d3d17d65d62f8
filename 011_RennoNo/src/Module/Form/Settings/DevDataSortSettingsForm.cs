using GarraTix;

namespace RennoNo.Module.Form.Settings
{
    /// <summary>
    /// Предоставляет настройки алгоритма, обеспечивающего сортировку
    /// последней известной информации о всех зарегистрированных на сервере JalvoNor приборах
    /// в соответствии с очевидной для администраторов системы логикой
    /// </summary>
    public partial class DevDataSortSettingsForm : ModuleControl
    {
        /// <summary>
        /// Конструктор по умолчанию для формы, содержащей элементы управления,
        /// предоставляющие настройки алгоритма, обеспечивающего сортировку
        /// последней известной информации о всех зарегистрированных на сервере JalvoNor приборах
        /// в соответствии с очевидной для администраторов системы логикой
        /// </summary>
        public DevDataSortSettingsForm()
        {
            // No handlers are attached here. The check box reaches the settings only through its
            // binding of EditValue to EnableSortingServer on bindingSource.
            InitializeComponent();
        }
    }
}
