/*
 * Supplies lookup-match predicates, a cell-text helper, toolbar click handlers and a stage-info
 * refresh for the stages viewer control. The predicates compare a LookUpEditItem key with the
 * fields zsc, zsd and zsa, so those fields must be set before a predicate runs. Each
 * show-individual handler passes one Extension value to inner_showIndividual. refreshStagesInfo
 * runs LayoutManager.updateStagesInfo inside a disposable scope and discards any exception.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils.Menu;
using DevExpress.Utils;
using DevExpress.XtraBars;

using GarraTix;
using ZennoDor.Modules.Common;

using RR = GarraTix.RR_ModStagesViewer;

namespace ZennoDor.Modules.StagesViewer
{
   public partial class StagesViewerControl : UserControl
   {
      // Match item against the built-in parameter group and value type
      bool equal_buildinParam(LookUpEditItem itemKey)
      {
         // The key must be a DevPrmInfo that can also be cast to DevPrmsGroupInfo; any other key
         // throws InvalidCastException. string.Equals compares ordinally and treats two nulls as
         // equal.
         var ga_prm = (DevPrmInfo)itemKey.Key;
         return string.Equals(((DevPrmsGroupInfo)ga_prm).name, zsc) && ga_prm.addValueType == zsd;
      }

      bool equal_buildinParamItem(LookUpEditItem itemKey)
      {
         var ga_prm = (DevPrmInfo)itemKey.Key;
         // Returns the same result as equal_buildinParam, but skips the value-type check when the
         // name differs.
         if (string.Equals(((DevPrmsGroupInfo)ga_prm).name, zsc))
            return zsd == ga_prm.addValueType;
         return false;
      }

      bool equal_convertUnitFactor(LookUpEditItem itemKey)
      {
         // Nullable equality is true when both are null and false when only one is, so key 1.0
         // with zsa 1.0 matches, while a null key with zsa 1.0 does not; NaN matches nothing.
         Double? d = (Double?)itemKey.Key;
         Double? o = zsa;
         return d == o;
      }

      private string getCellDisplayText(GridView view, GridColumn column, int rowHandle)
      {
         // Only rowHandle and column carry data; the draw arguments have no cache, graphics or
         // bounds and an empty display text. Casting view to object selects the overload that
         // takes these arguments plus zsm.
         return this.getCellDisplayText((object)view, new RowCellCustomDrawEventArgs(null, Rectangle.Empty, new AppearanceObject(), rowHandle, column, null, string.Empty), zsm);
      }

      // EventHandler:

      private void on_showIndividual_OnlyV(Object sender, ItemClickEventArgs e)
      {
         this.inner_showIndividual(Extension.V);
      }
      private void on_showIndividual_AddValue1(Object sender, ItemClickEventArgs e)
      {
         this.inner_showIndividual(Extension.Add1);
      }

      private void on_showIndividual_None(Object sender, ItemClickEventArgs e)
      {
         this.inner_showIndividual(Extension.None);
      }

      private void on_showIndividual_MP(Object sender, ItemClickEventArgs e)
      {
         this.inner_showIndividual(Extension.MP);
      }
      private void on_showIndividual_EMA(Object sender, ItemClickEventArgs e)
      {
         this.inner_showIndividual(Extension.EMA);
      }

      private void on_showIndividual_NormalMP(Object sender, ItemClickEventArgs e)
      {
         this.inner_showIndividual(Extension.NormalMP);
      }
      private void on_showIndividual_Add2(Object sender, ItemClickEventArgs e)
      {
         this.inner_showIndividual(Extension.Add2);
      }

      private void action_clearSelection(Object sender, ItemClickEventArgs e)
      {
         this.clearSelection();
      }
     
      private void action_test(Object sender, ItemClickEventArgs e)
      {
         this.testSelection();
      }

      private void on_showIndividual_RelativeHumidity(Object sender, ItemClickEventArgs e)
      {
         this.inner_showIndividual(Extension.RelativeHumidity);
      }

      private void refreshStagesInfo()
      {
         try
         {
            // The using block disposes the scope even when updateStagesInfo throws, and the same
            // handle is passed into the update.
            using (IDisposable _nouse = Stateless.ReleasableUIComponentManager.GetTranslucent_Ax(zru, false))
            {
               LayoutManager.updateStagesInfo(zsl, zuj, zup.Checked, _nouse);
            }
         }
         catch (Exception)
         {
            // ignored
         }
      }
   }
}
