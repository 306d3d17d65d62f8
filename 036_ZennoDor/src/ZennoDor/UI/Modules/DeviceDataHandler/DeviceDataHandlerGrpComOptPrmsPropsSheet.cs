/*
 * Converts between the Final value of each entry in addGridControlArray and the bit flags in
 * addToTotalFlags, where entry i maps to bit i. Load builds the flags from the entries, and Save
 * writes the flag bits back onto them.
 */
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.SchemeUserRightsManager;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// Страница свойств конфигурации.
    /// </summary>
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        private void LoadAddToTotalFlags()
        {
            int add = 0x01;
     
            // Clearing first keeps bits from an earlier load from surviving.
            addToTotalFlags = 0x0;
            for (int i = 0; i < addGridControlArray.Length; i++)
            {
                // A null or false Final leaves the bit clear.
                if (addGridControlArray[i].Final == true)
                    addToTotalFlags |= (AddToTotal)add;
                // Index 2 gets mask 0x04.
                add<<=0x01;
            }
        }
        private void SaveAddToTotalFlags()
        {
            int add = 0x01;
            PrmTotalAddInfo prmTotInf;
            
            for (int i = 0; i < addGridControlArray.Length; i++)
            {                       
                prmTotInf = addGridControlArray[i];
                // An entry whose Final is null keeps null, but its bit position is still used.
                if (prmTotInf.Final != null)
                    prmTotInf.Final = (((int)addToTotalFlags & add)!=0);
                add <<=0x01;
            }
        }
    }
}
