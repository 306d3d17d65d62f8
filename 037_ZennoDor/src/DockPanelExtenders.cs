/*
 * Extension helpers for DevExpress dock panels and WinForms containers. They push a RightToLeft
 * value down to ToolStrips and to the controls inside leaf dock panels, reverse the order of child
 * panels in floating-vertical or tabbed containers, and pick a screen point where a floating panel
 * would not cover other floating windows. Each dock-panel helper recurses through panel children
 * by index and treats a panel whose Count is zero as a leaf. The float-location search reads the
 * dock manager and tabbed view of the application's main window, so that window must exist before
 * the search is called.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;

static class DockPanelExtenders
{
    internal static void SetContainerRightToLeft(this ContainerControl control, RightToLeft rightToLeft) {
        // GetFields on GetType with NonPublic returns only fields declared on the runtime type, so
        // the first private field typed exactly IContainer is taken. If that field holds some
        // other IContainer implementation, the as-cast gives null and nothing changes.
        FieldInfo[] fields = ((object)control).GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic);
        FieldInfo containerField = fields.FirstOrDefault((field) => field.FieldType == typeof(System.ComponentModel.IContainer));

        if (containerField != null) {
            System.ComponentModel.Container container = containerField.GetValue((object)control) as System.ComponentModel.Container;

            if (container != null) {
                RightToLeft opposite = rightToLeft == RightToLeft.No ? RightToLeft.Yes : RightToLeft.No;

                foreach (System.ComponentModel.Component component in container.Components) {
                    // Each ToolStrip is first set to the opposite value, so the final assignment
                    // is always a real change and never a no-op on an equal value; components that
                    // are not ToolStrips are left alone.
                    if (component is ToolStrip) {
                        ((ToolStrip)(object)component).RightToLeft = opposite;
                        ((ToolStrip)(object)component).RightToLeft = rightToLeft;
                    }
                }
            }
        }
    }

    internal static void SetDockPanelRightToLeft(this DockPanel panel, RightToLeft rightToLeft) {
        if (panel.Count == 0) {
            // Only leaf panels are changed: the value goes to controls nested one level inside
            // each child control, while container panels just recurse into their children.
            foreach (Control child in panel.Controls) foreach (Control control in child.Controls) control.RightToLeft = rightToLeft;
            return;
        }

        for (int index = 0; index < panel.Count; index++) SetDockPanelRightToLeft(panel[index], rightToLeft);
    }

    internal static void ReorderDockPanels(this DockPanel panel) {
        int first = default, last = default;

        while (panel.Count == 0) return;

        if (panel.FloatVertical || panel.Tabbed) {
            panel.SuspendLayout();

            // Indexes are paired from both ends inward, so four children give passes for (0,3) and
            // then (1,2); the post-decrement makes the second assignment of each pass use the
            // already reduced last.
            for (first = 0, last = panel.Count - 1; first < last; first++) {
                panel[first].Index = last--;
                panel[last].Index = first;
            }

            panel.ResumeLayout();
        }

        for (int i = 0; i < panel.Count; i++) ReorderDockPanels(panel[i]);
    }

    internal static Point FindFreeFloatLocation(this DockPanel panel) {
        int floatWidth = default, floatHeight = default;
        Size floatSize = default;
        int top = default, maxTop = default, left = default, maxLeft = default;

        Rectangle area = AppBootstrap.MainWindow.dockManager.GetScreenDockingBounds();

        // The search area is the docking bounds clipped to the working area of the screen that
        // shows the main window.
        area.Intersect(Screen.GetWorkingArea((Control)AppBootstrap.MainWindow));

        floatSize = panel.FloatSize;
        floatWidth = floatSize.Width;
        floatHeight = floatSize.Height;

        top = area.Top;
        maxTop = area.Bottom - floatHeight;

        // The scan runs row by row from the top. Within a row, left advances past each blocking
        // form, and a row only starts where the candidate still fits above the bottom edge.
        while (top < maxTop) {
            int nextTop = maxTop;
            left = area.Left;
            maxLeft = area.Right - floatWidth;

            while (left < maxLeft) {
                Rectangle candidate = new Rectangle(left, top, floatWidth, floatHeight);
                bool overlaps = false;

                foreach (DockPanel floatPanel in AppBootstrap.MainWindow.dockManager.RootPanels) {
                    if (floatPanel.Dock == DockingStyle.Float && floatPanel != panel) {
                        // Docked panels, the panel itself and floating forms that are hosted as
                        // tabbed documents do not block a candidate.
                        if (AppBootstrap.MainWindow.tabbedView.Documents.Any((document) => document.Control == floatPanel.FloatForm) == false) {
                            Rectangle floatBounds = floatPanel.FloatForm.Bounds;

                            if (candidate.IntersectsWith(floatBounds) == true) {
                                // Example: in a 1000x800 area with a 300x200 float size and a form
                                // at (0,0,400,300), the candidate at (0,0) overlaps, so left
                                // becomes 400 and nextTop becomes 300; the next candidate at
                                // (400,0) is then free.
                                left = floatBounds.Right;

                                if (nextTop > floatBounds.Bottom) nextTop = floatBounds.Bottom;
                                overlaps = true;
                                break;
                            }
                        }
                    }
                }

                if (overlaps == false) return candidate.Location;
            }

            top = nextTop;
        }

        // Reached when no candidate fits, including when the float size is not smaller than the
        // area.
        return area.Location;
    }
}
