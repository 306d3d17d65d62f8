/*
 * Handles the main window's view commands and the state behind them. Each toggle handler copies
 * its check item's state into a PanelSettings flag and then calls the matching refresh override.
 * That override writes the flag back into the check items and the screen, then calls the base
 * version. Generic bar handlers pass clicks and popups to the object stored in the item's Tag.
 * Other members reorder the recently used schemes, switch and apply text direction across the dock
 * panels, and compute toolbar offsets from chains of bar pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.UI.Extenders;
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using BarCheckItem = DevExpress.XtraBars.BarCheckItem;
using BarItem = DevExpress.XtraBars.BarItem;

namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
    /// <summary>Главное окно AutoGraph.</summary>
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        /// <summary>Реагирует на нажатие кнопки вывода отдельной панели на экран.</summary>
        private void OnTogglePanelItemClick(object sender, ItemClickEventArgs e)
        {
            // The item's Tag must hold a ModuleCaption; a Tag of another type makes this cast
            // throw.
            global::ModuleCaption caption = (global::ModuleCaption)e.Item.Tag;
            if (caption.HostControl is DockPanel panel)
            {
                /*Видимая панель прячется, спрятанная показывается вместе со всеми родительскими панелями.*/
                DockVisibility visibility = GetEffectiveVisibility(panel);
                // A visible dock panel is simply hidden. A panel in any state other than Visible
                // or Hidden, such as auto-hidden, is left untouched.
                if (visibility == DockVisibility.Visible)
                {
                    panel.Visible = false;
                    return;
                }
                if (visibility != DockVisibility.Hidden) return;
                panel.Visible = true;
                // Showing a child alone is not enough while a parent stays hidden, so the loop
                // climbs ParentPanel and shows each ancestor up to the root.
                while (panel.ParentPanel != null)
                {
                    panel = panel.ParentPanel;
                    panel.Visible = true;
                }
                return;
            }
            // A host that is not a dock panel is only brought to front; a PanelControl host also
            // raises firePanelVisibleChanged.
            caption.ModuleView.BringToFront();
            if (caption.HostControl is PanelControl panelControl) firePanelVisibleChanged(panelControl);
        }
        /// <summary>Переносит схему в начало списка недавно использованных схем (не более пяти).</summary>
        internal override void AddSchemeToRecentlyUsedSchemes(Guid schemeId)
        {
            var schemes = new List<Guid>(5);
            int index = RecentlyUsedSchemes.IndexOf(schemeId);
            // Index 0 means the scheme already heads the list, so nothing changes.
            if (index == 0) return;
            if (index == -1)
            {
                // An unknown scheme goes first and only the first four old entries follow it, so
                // the fifth and later entries are dropped.
                schemes.Add(schemeId);
                schemes.AddRange(RecentlyUsedSchemes.Take(4));
            }
            else
            {
                // A known scheme moves to the front, entries before it keep their order, and
                // entries after it fill the list up to recentLimit. Example: moving C in [A, B, C,
                // D, E] gives [C, A, B] followed by Skip(3).Take(recentLimit - 3), which is drawn
                // from D and E.
                schemes.Add(RecentlyUsedSchemes[index]);
                schemes.AddRange(RecentlyUsedSchemes.Take(index));
                schemes.AddRange(RecentlyUsedSchemes.Skip(index + 1).Take(recentLimit - (index + 1)));
            }
            // AddRange has already copied everything into the new list by this point. Clearing
            // earlier would empty the source that the lazy Take and Skip read from.
            RecentlyUsedSchemes.Clear();
            RecentlyUsedSchemes.AddRange(schemes);
        }
        /// <summary>Реагирует на нажатие кнопки удаления текущей схемы.</summary>
        private void OnDeleteSchemeItemClick(object sender, ItemClickEventArgs e)
        {
            if (XtraMessageBox.Show(ZennoDor.Classes.GlobalSettings.CommonFields.str_DeleteSchemeQuestion, global::AppBootstrap.AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                global::AppBootstrap.RemoveScheme(global::AppBootstrap.AppSettings.CurrentScheme);
            }
        }

        /// <summary>Добавление языка в программу.</summary>
        private void OnAddLanguageItemClick(object sender, ItemClickEventArgs e)
        {
            // The dialog takes the form's current text direction and is translated before being
            // shown modally with this form as owner.
            AddLanguageForm form = new AddLanguageForm { RightToLeft = RightToLeft };
            TranslateExtendersUi.TranslateForm(form);
            form.ShowDialog(this);
        }
        /// <summary>RightToLeft строка меню.</summary>
        private void OnToggleRightToLeftItemClick(object sender, ItemClickEventArgs e)
        {
            // Any value other than Yes, including Inherit, switches to Yes.
            RightToLeft = RightToLeft == RightToLeft.Yes ? RightToLeft.No : RightToLeft.Yes;
        }
        /// <summary>Общий обработчик щелчка для всех объект-кнопок.</summary>
        private void OnBarButtonItemClick(object sender, ItemClickEventArgs e)
        {
            // An item whose Tag is not an AGBarButton is ignored.
            if (e.Item.Tag as AGBarButton is AGBarButton button) button.OnItemClick();
        }
        /// <summary>Общий обработчик щелчка для всех объект-переключателей.</summary>
        private void OnBarCheckItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag as AGBarCheck is AGBarCheck check) check.OnCheckedChanged();
        }
        /// <summary>Общий обработчик меню для раскрывающихся объектов.</summary>
        private void OnBarMenuPopup(object sender, EventArgs e)
        {
            // This uses the same Tag dispatch for popups, but here the sender itself is cast to
            // BarItem, so it must be a bar item.
            if (((BarItem)sender).Tag as AGBarMenu is AGBarMenu menu) menu.OnPopup();
        }
        /// <summary>Применяет текущее направление текста ко всем панелям.</summary>
        private void ApplyRightToLeftToPanels(object sender, EventArgs e)
        {
            int i;
            // Layout is suspended so the many per-panel changes lead to a single relayout at
            // ResumeLayout.
            SuspendLayout();
            foreach (DockPanel panel in dockManager.RootPanels)
            {
                global::DockingExtenders.SetDockPanelRightToLeft(panel, RightToLeft);
                // Only root panels have their dock order reversed; hidden and auto-hidden panels
                // only receive the new direction.
                global::DockingExtenders.ReverseDockOrder(panel);
            }
            foreach (DockPanel panel in dockManager.HiddenPanels)
            {
                global::DockingExtenders.SetDockPanelRightToLeft(panel, RightToLeft);
            }
            foreach (AutoHideContainer container in dockManager.AutoHideContainers)
            {
                // Auto-hidden panels are reached through each container's indexer.
                for (i = 0; i < container.Count; i++)
                {
                    global::DockingExtenders.SetDockPanelRightToLeft(container[i], RightToLeft);
                }
            }
            ResumeLayout();
        }
        /// <summary>Реагирует на нажатие кнопки режима отображения подсказок.</summary>
        private void OnShowCaptionsItemClick(object sender, ItemClickEventArgs e)
        {
            // e.Item must be a BarCheckItem. The refresh then writes the flags back into both
            // related check items.
            PanelSettings.showCaptions = ((BarCheckItem)e.Item).Checked;
            refreshShowCaptionsDragAndDrop();
        }
        /// <summary>Реагирует на нажатие кнопки режима перемещения.</summary>
        private void OnDragAndDropItemClick(object sender, ItemClickEventArgs e)
        {
            PanelSettings.dragAndDrop = ((BarCheckItem)e.Item).Checked;
            refreshShowCaptionsDragAndDrop();
        }

        /// <summary>Реагирует на нажатие кнопки автоматического сворачивания отдельных панелей.</summary>
        private void OnAutoHidingItemClick(object sender, ItemClickEventArgs e)
        {
            PanelSettings.autoHiding = ((BarCheckItem)e.Item).Checked;
            refreshAutoHiding();
        }
        /// <summary>Реагирует на нажатие кнопки сворачивания-разворачивания отдельных панелей.</summary>
        private void OnHidingItemClick(object sender, ItemClickEventArgs e)
        {
            PanelSettings.hiding = ((BarCheckItem)e.Item).Checked;
            refreshHiding();
        }
        /// <summary>Реагирует на нажатие кнопки вывода панелей инструментов на экран.</summary>
        private void OnShowControlBarsItemClick(object sender, ItemClickEventArgs e)
        {
            PanelSettings.showControlBars = ((BarCheckItem)e.Item).Checked;
            refreshShowControlBars();
        }
        /// <summary>Реагирует на нажатие кнопки возможности перемещения панелей инструментов.</summary>
        private void OnDragControlBarsItemClick(object sender, ItemClickEventArgs e)
        {
            PanelSettings.dragControlBars = ((BarCheckItem)e.Item).Checked;
            refreshDragControlBars();
        }
        /// <summary>Реагирует на нажатие кнопки вывода на экран строки состояния.</summary>
        private void OnShowStatusBarItemClick(object sender, ItemClickEventArgs e)
        {
            PanelSettings.showStatusBar = ((BarCheckItem)e.Item).Checked;
            refreshShowStatusBar();
        }
        /// <summary>Обновляет состояние кнопок режима подсказок и режима перемещения.</summary>
        internal override void refreshShowCaptionsDragAndDrop()
        {
            liveModeCheckItem.Checked = PanelSettings.showCaptions;
            connectedCheckItem.Checked = PanelSettings.dragAndDrop;
            // The drag-and-drop toggle can be used only while captions are shown, but its checked
            // state still follows its own flag.
            connectedCheckItem.Enabled = PanelSettings.showCaptions;
            base.refreshShowCaptionsDragAndDrop();
        }
        internal override void refreshAutoHiding()
        {
            autoHidingItem.Checked = PanelSettings.autoHiding;
            base.refreshAutoHiding();
        }
        internal override void refreshHiding()
        {
            autoSyncCheckItem.Checked = PanelSettings.hiding;
            base.refreshHiding();
        }
        /// <summary>Обновляет отображение на экране панелей инструментов.</summary>
        internal override void refreshShowControlBars()
        {
            BarCheckItem checkItem = alternateRowsCheckItem;
            bool visible = PanelSettings.showControlBars;
            checkItem.Checked = visible;
            // BeginUpdate and EndUpdate group the visibility changes of all bars into one update.
            barManager.BeginUpdate();
            // Each installed module is mapped to its bar through SelectModuleBarAlt, and null bars
            // are filtered out before the loop.
            foreach (var bar in global::AppBootstrap.AppSettings.installedModules.Cast<InstalledModule>().Select(BarDelegates.Instance.SelectModuleBarAlt).Where(BarDelegates.Instance.IsBarNonNull))
            {
                bar.Visible = visible;
            }
            // controlBar follows the same flag as the module bars.
            controlBar.Visible = visible;
            barManager.EndUpdate();
            base.refreshShowControlBars();
        }
/// <summary>Функция определяет место панели управления в порядке панелей инструментов.</summary>
/// <param name="prevBar">Предыдущая панель управления.</param>
/// <param name="bars">Список вида "панель - предыдущая панель".
///                    Просматривается с конца, пока предыдущая панель каждой пары совпадает с искомой.</param>
/// <returns>Возвращает -1, если последняя пара списка не ссылается на панель.</returns>
private int FindPairedBarIndex(Bar prevBar, List<Tuple<Bar, Bar>> bars)
{
// The list is read from the end. A pair matches while its second bar equals prevBar, and its first
// bar then becomes the next prevBar. The result is the first index of the chain that ends at the
// last pair. Example: for [(C, B), (B, A)] with prevBar A, index 1 matches and prevBar becomes B,
// then index 0 matches, so 0 is returned. An empty list returns -1.
var b = -1;
for (int i = bars.Count - 1; i >= 0 && ReferenceEquals(prevBar, bars[i].Item2); i--)
{
b = i;
prevBar = bars[i].Item1;
}
return b;
}
        private int ComputeHorizontalOffset(Bar bar, List<Tuple<Bar, Bar>> bars)
        {
            // Without a chain, the bar keeps its own Offset.
            var s = FindPairedBarIndex(bar, bars);
            int pos1;
            if (s >= 0) pos1 = bars[s].Item1.Offset;
            else return bar.Offset;

            int pos2 = 0;
            // The chain always runs from s to the last pair, so this sums the widths of every
            // chained bar. Example: a first bar at Offset 10 with widths 40 and 30 gives 10 + 70 =
            // 80.
            for (int i = s; i < bars.Count; i++)
            {
                pos2 += bars[i].Item1.Size.Width;
            }
            return pos1 + pos2;
        }

        /// <summary>
        /// Works like ComputeHorizontalOffset but sums heights instead of widths.
        /// </summary>
        private int ComputeVerticalOffset(Bar bar, List<Tuple<Bar, Bar>> bars)
        {
            var s = FindPairedBarIndex(bar, bars);
            if (s < 0) return bar.Offset;

            var pos1 = bars[s].Item1.Offset;

            var pos2 = 0;
            for (int i = s; i < bars.Count; i++)
            {
                pos2 += bars[i].Item1.Size.Height;
            }
            return pos1 + pos2;
        }
    }
}
