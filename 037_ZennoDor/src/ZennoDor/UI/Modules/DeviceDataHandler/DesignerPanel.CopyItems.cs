/*
 * Holds clipboard data for copying designer parameters: CopyItem bundles a list of parameter
 * expressions with CopyDesignerItem entries, and each entry pairs one designer parameter
 * expression with the device parameters linked to it. The file also holds the prompt text and
 * caption for a warning about pasting a parameter that has links, plus a helper that returns an
 * entry's alias.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;


namespace ZennoDor.UI.Modules.DeviceDataHandler
{
	public partial class DesignerPanel : ModuleControl
	{
		#region Inner Classes
		/// <summary>
		/// Контейнер для буфера обмена при копировании параметров
		/// </summary>
		public class CopyItem
		{
            private List<DesignerParamExpression> paramsList;
            private List<CopyDesignerItem> copyDesignerItemsList;

            public List<DesignerParamExpression> ParamsList
            {
                get { return paramsList; }
                set { paramsList = value; }
            }

            public List<CopyDesignerItem> CopyDesignerItemsList
            {
                get { return copyDesignerItemsList; }
                set { copyDesignerItemsList = value; }
            }

			/// <summary>
			/// Leaves both lists null, so callers must assign them before enumerating.
			/// </summary>
			public CopyItem()
			{ }

			/// <summary>
			/// Stores the given list references as they are, without copying; null arguments leave
			/// the properties null.
			/// </summary>
			public CopyItem(List<DesignerParamExpression> paramsList, List<CopyDesignerItem> copyDesignerItemsList)
			{
				ParamsList = paramsList;
				CopyDesignerItemsList = copyDesignerItemsList;
			}
		}

		/// <summary>
		/// Контейнер, для хранения элемента дизайнера и параметров, с которыми он связан
		/// </summary>
		public class CopyDesignerItem
		{
            private DesignerParamExpression designerParam;
	        private List<DeviceParameter> deviceParameters;

            public DesignerParamExpression DesignerParam
            {
                get { return designerParam; }
                set { designerParam = value; }
            }

            public List<DeviceParameter> DeviceParameters
            {
                get { return deviceParameters; }
                set { deviceParameters = value; }
            }

			/// <summary>
			/// Unlike CopyItem, this starts with an empty device parameter list, while
			/// DesignerParam stays null until assigned.
			/// </summary>
			public CopyDesignerItem() 
			{
				DeviceParameters = new List<DeviceParameter>();
			}

			/// <summary>
			/// Keeps the caller's list reference, so later changes to that list show up here.
			/// </summary>
			public CopyDesignerItem(DesignerParamExpression param, List<DeviceParameter> deviceParams)
			{
				DesignerParam = param;
				DeviceParameters = deviceParams;
			}
		}
		#endregion

		#region Resources
		/// <summary>
		/// Public static and not readonly, so this text and the caption below can be replaced at
		/// run time.
		/// </summary>
		[Translatable]
		public static string str_ParameterHasLinks = "Параметр имеет связи, запретить вставку?";

		[Translatable]
		public static string str_Warning = "Внимание";
		#endregion

		/// <summary>
		/// Возвращает псевдоним параметра элемента дизайнера
		/// </summary>
		private string GetSortKey(CopyDesignerItem e)
		{
			// The alias comes from the designer parameter, resolved through oal; e must not be
			// null.
			return e.DesignerParam.GetAlias(oal);
		}
    }
}
