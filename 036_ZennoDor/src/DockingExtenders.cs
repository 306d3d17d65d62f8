/*
 * Extension methods for DevExpress dock panels: pushing a right-to-left setting into designer tool
 * strips and into the controls of leaf panels, reversing child panel order across a panel tree,
 * and finding a free screen spot for a floating panel that avoids the main window's other floating
 * panels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;

internal static class DockingExtenders {

    internal static void SetContainerRightToLeft(this ContainerControl container, RightToLeft rightToLeft) {
        // Takes the first non-public instance field typed exactly IContainer; if there is none, or
        // it is not a Container, nothing changes.
        var field = container.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).FirstOrDefault(fieldInfo => fieldInfo.FieldType == typeof(IContainer));
        Container components = field != null ? field.GetValue(container) as Container : null;
        var reset = rightToLeft == RightToLeft.No;
        if (components != null) {
            foreach (Component component in components.Components) {
                // Assigning the opposite value first makes the final assignment always a real
                // change, even when the strip already had the requested value.
                if (component is ToolStrip) {
                    (component as ToolStrip).RightToLeft = (reset) ? RightToLeft.Yes : RightToLeft.No;
                    (component as ToolStrip).RightToLeft = rightToLeft;
                }
            }
        }
    }

    internal static void SetDockPanelRightToLeft(this DockPanel dockPanel, RightToLeft rightToLeft) {
        var controlCount = dockPanel.Count;
        // Panels without child panels hold content, so the setting goes to controls two levels
        // below; container panels only recurse.
        if (controlCount == 0) {
            foreach (Control initializer in dockPanel.Controls)
                foreach (Control controlObject in initializer.Controls)
                    controlObject.RightToLeft = rightToLeft;
        }
        else
            for (int i = 0; i < dockPanel.Count; i++)
                SetDockPanelRightToLeft(dockPanel[i], rightToLeft);
    }

    internal static void ReverseDockOrder(this DockPanel panel) {
        if (panel.Count == 0)
            return;
        if (panel.FloatVertical || panel.Tabbed) {
            panel.SuspendLayout();
            var last = panel.Count - 1;
            var first = 0;
            while (first < last) {
                // Each Index assignment moves a panel and shifts those in between, which is why
                // last is decremented before panel[last] is read; A B C becomes C B A.
                panel[first].Index = last--;
                panel[last].Index = first++;
            }
            panel.ResumeLayout();
        }
        for (var i = 0; i < panel.Count; i++)
            ReverseDockOrder(panel[i]);
    }

    internal static Point GetFloatingLocation(this DockPanel designedControl) {
        var screenDockingBounds = AppBootstrap.MainWindow.dockManager.GetScreenDockingBounds();
        screenDockingBounds.Intersect(Screen.GetWorkingArea(AppBootstrap.MainWindow));
        var floatSize = designedControl.FloatSize;
        var width = floatSize.Width;
        floatSize = designedControl.FloatSize;
        var height = floatSize.Height;
        var yMin = screenDockingBounds.Top;
        var itemY = screenDockingBounds.Bottom - height;
        // Rows are scanned top-down and left to right; a collision jumps x past that float form
        // and lowers the next row to the nearest obstacle bottom. Example: area 1000x800, size
        // 300x200, a form at 0,0,400,250: (0,0) collides and (400,0) is returned. With no free
        // spot, the area's top-left is returned.
        while (yMin < itemY) {
            var itemMin = itemY;
            var xMin = screenDockingBounds.Left;
            var itemX = screenDockingBounds.Right - width;
            while (xMin < itemX) {
                var point = new Rectangle(xMin, yMin, width, height);
                var flag = false;
                foreach (DockPanel dockManagerRootPanel in AppBootstrap.MainWindow.dockManager.RootPanels) {
                    var dockPanel = dockManagerRootPanel;
                    if (dockPanel != designedControl && dockPanel.Dock == DockingStyle.Float && !AppBootstrap.MainWindow.tabbedView.Documents.Any(x => x.Control == dockPanel.FloatForm)) {
                        var bounds = dockPanel.FloatForm.Bounds;
                        if (point.IntersectsWith(bounds)) {
                            xMin = bounds.Right;
                            if (itemMin > bounds.Bottom)
                                itemMin = bounds.Bottom;
                            flag = true;
                            break;
                        }
                    }
                }
                if (!flag)
                    return point.Location;
            }
            yMin = itemMin;
        }
        return screenDockingBounds.Location;
    }
}
