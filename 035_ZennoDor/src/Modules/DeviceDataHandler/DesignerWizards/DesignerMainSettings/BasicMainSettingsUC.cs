using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    public partial class BasicMainSettingsUC : UserControl
    {
        /// <summary>
        /// Ссылка на ShellBaseProvider
        /// </summary>
        protected IZennoDor baseShellProvider;

        /// <summary>
        /// Устанавливает какой Guid вывести в выпадающем списке окна выбора значения или реестра
        /// Так как в конструктор понадобится передавать Guid в котором данный параметр нужно исключить
        /// Используем метод вызываемый в процессе заполнения Wizard'а
        /// </summary>
        protected Guid CurrGuid;

        /// <summary>
        /// Designer parameters passed from the wizard; derived panels pick their lookup sources
        /// from them.
        /// </summary>
        protected List<DesignerParam> ParamsList;

        public BasicMainSettingsUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the shell, current Guid and parameter list for derived panels; the parameterless
        /// constructor leaves them unset.
        /// </summary>
        public BasicMainSettingsUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList)
        {
            InitializeComponent();
            baseShellProvider = _baseShellProvider;
            CurrGuid = _CurrGuid;
            ParamsList = _ParamsList;
        }

        /// <summary>
        /// Виртуальный метод для получения основных параметров
        /// </summary>
        /// <returns>Основные параметры</returns>
        public virtual BasicMainSettings GetSettings()
        {
            // The base panel has no choices of its own, so it returns empty settings; derived
            // panels override this.
            return new BasicMainSettings();
        }

        /// <summary>
        /// Виртуальный метод для проставления основных параметров
        /// </summary>
        public virtual void RestoreSettings(BasicMainSettings settings)
        {
            
        }
    }
}
