/*
 * Holds two translatable warning texts and the containers DesignerPanel uses to carry copied
 * parameters. CopyItem groups a list of formula parameters with a list of CopyDesignerItem
 * entries, and each entry pairs one formula parameter with its device parameters. GetParamAlias
 * resolves an entry's alias against the panel's own designerParams collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Controls;
using ZennoDor.UI.Modules.DeviceDataHandler;
using Environment = System.Environment;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl
    {
        [Translatable]
        public static string str_ParameterHasLinks = "Находятся ссылки на выбранный параметр".TR(_.d1954);

        [Translatable] public static string str_Warning = "Предупреждение".TR(_.d1914);

        #region [CopyDataFromDesignerPanelCode]
        /// <summary>
        /// The result depends on the panel's current designerParams, so the same entry can yield
        /// different aliases in different panels; a null entry or DesignerParam throws.
        /// </summary>
        private string GetParamAlias(CopyDesignerItem e)
        {
            return e.DesignerParam.GetAlias(designerParams);
        }

        #region [Classes]
        /// <summary>
        /// Класс для хранения данных на копирование в DesignerPanel
        /// </summary>
        public class CopyItem
        {
            /// <summary>
            /// Параметры (группы параметров) типа формулы на копирование
            /// </summary>
            public List<DesignerParamExpression> ParamsList{ get; set;}

            /// <summary>
            /// Список "обычных" параметров для копирования 
            /// </summary>
            public List<CopyDesignerItem> CopyDesignerItemsList{ get; set;}

            /// <summary>
            /// Leaves both lists null, unlike CopyDesignerItem's default constructor.
            /// </summary>
            public CopyItem()
            {
            }

            public CopyItem(List<DesignerParamExpression> paramsList, List<CopyDesignerItem> copyDesignerItemsList)
            {
                // Both lists are kept by reference, so later changes the caller makes to them show
                // up here.
                this.ParamsList = paramsList;
                this.CopyDesignerItemsList = copyDesignerItemsList;
            }

        }

        /// <summary>
        /// Класс для хранения единицы данных на копирование в DesignerPanel
        /// </summary>
        public class CopyDesignerItem
        {
            /// <summary>
            /// Сам параметр 
            /// </summary>
            public DesignerParamExpression DesignerParam{ get; set;}

            public List<DeviceParameter> DeviceParameters{ get; set;}


            public CopyDesignerItem()
            {
                // Starts with an empty device list so items can be added at once; DesignerParam
                // stays null.
                this.DeviceParameters = new List<DeviceParameter>();
            }

            public CopyDesignerItem(DesignerParamExpression param, List<DeviceParameter> deviceParams)
            {
                this.DesignerParam = param;
                // The given list is stored as is, including null.
                this.DeviceParameters = deviceParams;
            }
           
        }
        #endregion //[Classes]

        #endregion //[CopyDataFromDesignerPanelCode]
    }
}
