/*
 * Marks in the modules grid how each installed module is linked to the focused one, and also holds
 * helpers for the skin overlay colour, row validity, busy state and cell editors.
 * UpdateModuleLinks reads the focused row and walks the installed modules in data source order on
 * both sides of it. It sets each module's _LinkedBy and _LinkTo images from icon arrays held by
 * the form, then gives the focused module an image chosen by a three-bit index. BeginBusy and
 * EndBusy share the isBusy flag and switch the same controls in opposite directions, so they are
 * called as a pair.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using ZennoDor.UI.Classes;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.UI
{
    public partial class ConstructorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rebuilds every link image from scratch on each call, so it can run whenever the focus or
        /// the links change. The grid only shows the new images after the RefreshData call at the
        /// end.
        /// </summary>
        private void UpdateModuleLinks()
        {
            LinkContext context = new LinkContext();
            int focusedRowHandle = this.modulesGridView.FocusedRowHandle;
            // A negative handle means no data row is focused, so there is no target and every
            // module is reset.
            context.targetModule = focusedRowHandle < 0 ? null : (InstalledModule)this.modulesGridView.GetRow(focusedRowHandle);

            if (context.targetModule == null)
            {
                // With no target, every module gets the first image of the primary linked-by set
                // and the large link-to set.
                foreach (InstalledModule module in this.globalSettings.installedModules)
                {
                    module._LinkedBy = this.linkedByIconsPrimary[0];
                    module._LinkTo = this.linkIconsLarge[0];
                }
                this.modulesGridView.RefreshData();
                return;
            }

            List<InstalledModule> modules = this.globalSettings.installedModules.Cast<InstalledModule>().ToList();
            // The data source index is used because the modules list below is in data source
            // order, not grid display order.
            int focusedIndex = this.modulesGridView.GetDataSourceRowIndex(focusedRowHandle);
            // Each of these counters is both a flag and an array index. It starts at 0 and becomes
            // 1 after the first match in its pass, so every later module in that pass picks the
            // image at index 1.
            int forwardLinkedBy = 0;
            int forwardLinkTo = 0;

            // The forward pass covers modules stored before the focused one, from the first up to
            // the focused index.
            for (int index = 0; index < focusedIndex; index++)
            {
                ForwardLinkScope scope = new ForwardLinkScope();
                scope.TargetModule = modules[index];
                // A module that fails this check is skipped and keeps whatever images it had
                // before this call.
                if (!this.IsDefaultModule(scope.TargetModule))
                {
                    continue;
                }

                bool linksToTarget =
                    (scope.TargetModule.LinkedModules != null && scope.TargetModule.LinkedModules.Any(context.MatchesTarget1)) ||
                    (scope.TargetModule.AutoLinkedModules != null && scope.TargetModule.AutoLinkedModules.Any(context.MatchesTarget2));
                if (linksToTarget)
                {
                    scope.TargetModule._LinkedBy = this.linkedByIconsSecondary[forwardLinkedBy];
                    // For example, if modules 0 to 3 precede the target and only module 1 matches,
                    // module 0 gets primary[0], module 1 gets secondary[0], and modules 2 and 3
                    // get primary[1].
                    forwardLinkedBy = 1;
                }
                else
                {
                    scope.TargetModule._LinkedBy = this.linkedByIconsPrimary[forwardLinkedBy];
                }

                bool targetLinksTo =
                    (context.targetModule.LinkedModules != null && context.targetModule.LinkedModules.Any(scope.MatchesTargetModule1)) ||
                    (context.targetModule.AutoLinkedModules != null && context.targetModule.AutoLinkedModules.Any(scope.MatchesTargetModule2));
                if (targetLinksTo)
                {
                    scope.TargetModule._LinkTo = this.linkIconsSmall[forwardLinkTo];
                    forwardLinkTo = 1;
                }
                else
                {
                    scope.TargetModule._LinkTo = this.linkIconsLarge[forwardLinkTo];
                }
            }

            int backwardLinkedBy = 0;
            int backwardLinkTo = 0;

            // The backward pass runs from the last module down to just after the focused one, so
            // the counters here turn to 1 for modules nearer the target than the last match.
            for (int index = modules.Count - 1; index > focusedIndex; index--)
            {
                BackwardLinkScope scope = new BackwardLinkScope();
                scope.ExpectedModule = modules[index];
                if (!this.IsDefaultModule(scope.ExpectedModule))
                {
                    continue;
                }

                bool linksToTarget =
                    (scope.ExpectedModule.LinkedModules != null && scope.ExpectedModule.LinkedModules.Any(context.MatchesTarget3)) ||
                    (scope.ExpectedModule.AutoLinkedModules != null && scope.ExpectedModule.AutoLinkedModules.Any(context.MatchesTarget4));
                if (linksToTarget)
                {
                    scope.ExpectedModule._LinkedBy = this.groupIconsLarge[backwardLinkedBy];
                    backwardLinkedBy = 1;
                }
                else
                {
                    scope.ExpectedModule._LinkedBy = this.linkedByIconsPrimary[backwardLinkedBy];
                }

                bool targetLinksTo =
                    (context.targetModule.LinkedModules != null && context.targetModule.LinkedModules.Any(scope.MatchesExpectedModule1)) ||
                    (context.targetModule.AutoLinkedModules != null && context.targetModule.AutoLinkedModules.Any(scope.MatchesExpectedModule2));
                if (targetLinksTo)
                {
                    scope.ExpectedModule._LinkTo = this.linkToSecondaryIcons[backwardLinkTo];
                    backwardLinkTo = 1;
                }
                else
                {
                    scope.ExpectedModule._LinkTo = this.linkIconsLarge[backwardLinkTo];
                }
            }

            // The focused module's image index is a bit set: 1 if an earlier module matched, 2 if
            // the target matches itself, 4 if a later module matched. For example, earlier and
            // later matches without a self match give 1 + 4 = 5, so each image array needs eight
            // entries.
            int linkedByIndex = 0;
            if (forwardLinkedBy == 1)
            {
                linkedByIndex++;
            }
            if ((context.targetModule.LinkedModules != null && context.targetModule.LinkedModules.Any(context.MatchesTarget5)) ||
                (context.targetModule.AutoLinkedModules != null && context.targetModule.AutoLinkedModules.Any(context.MatchesTarget6)))
            {
                linkedByIndex += 2;
            }
            if (backwardLinkedBy == 1)
            {
                linkedByIndex += 4;
            }
            modules[focusedIndex]._LinkedBy = this.groupIconsSmall[linkedByIndex];

            // Built the same way as the linked-by index, from the link-to counters and the
            // target's own link-to test.
            int linkToIndex = 0;
            if (forwardLinkTo == 1)
            {
                linkToIndex++;
            }
            if ((context.targetModule.LinkedModules != null && context.targetModule.LinkedModules.Any(context.MatchesTarget7)) ||
                (context.targetModule.AutoLinkedModules != null && context.targetModule.AutoLinkedModules.Any(context.MatchesTarget8)))
            {
                linkToIndex += 2;
            }
            if (backwardLinkTo == 1)
            {
                linkToIndex += 4;
            }
            modules[focusedIndex]._LinkTo = this.linkToStateIcons[linkToIndex];

            this.modulesGridView.RefreshData();
        }

        private void UpdateOverlayColor(UserLookAndFeel lookAndFeel)
        {
            Color controlColor = CommonSkins.GetSkin(lookAndFeel).Colors[CommonColors.Control];
            // An alpha of 153 out of 255 makes the highlight a partly transparent version of the
            // skin's control colour.
            this.highlightColor = Color.FromArgb(153, controlColor);
        }

        /// <summary>
        /// Reads modulesGridView rather than the view argument. A row is invalid when its data
        /// index falls outside installedModules, including negative indexes, or when its module
        /// type still has its default value.
        /// </summary>
        private bool IsRowValid(ColumnView view, int rowHandle)
        {
            int dataIndex = this.modulesGridView.GetDataSourceRowIndex(rowHandle);
            if (dataIndex < 0 || dataIndex >= this.globalSettings.installedModules.Count)
            {
                return false;
            }
            return this.globalSettings.installedModules[dataIndex].ModuleInfo.moduleType != default;
        }

        // The action runs as a change of the scheme, with the form and the main window shown busy.
        private Task RunInBackgroundAsync(Action action) => ModifySchemeAsync(action);

        /// <summary>
        /// Can be called from any thread. Invoke runs it again on the UI thread and blocks the
        /// caller until the controls are switched.
        /// </summary>
        internal void BeginBusy()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.BeginBusy));
                return;
            }
            this.isBusy = true;
            this.moduleLookUp.Enabled = false;
            this.actionButton.Enabled = false;
            this.UseWaitCursor = true;
            this.UpdateButtonStates();
        }

        internal void EndBusy()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.EndBusy));
                return;
            }
            this.isBusy = false;
            this.moduleLookUp.Enabled = true;
            // The action button returns to the saved buttonWasEnabled state rather than simply
            // being enabled.
            this.actionButton.Enabled = this.buttonWasEnabled;
            this.UseWaitCursor = false;
            this.UpdateButtonStates();
        }

        /// <summary>
        /// Only the row with handle 0 is changed. There the two link columns use the default
        /// repository item, and every other row and column keeps the editor the grid picked.
        /// </summary>
        private void HandleRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.RowHandle != 0)
            {
                return;
            }
            if (e.Column == this.linkedByColumn || e.Column == this.linkToColumn)
            {
                e.RepositoryItem = this.defaultRepositoryItem;
            }
        }

        /// <summary>
        /// Disposes the form's components container, if it exists, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
