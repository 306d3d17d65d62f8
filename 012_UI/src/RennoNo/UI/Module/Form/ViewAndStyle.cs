/*
 * Maps the application's ExplorerViewStyle to the grid view kind and the WinExplorer style used to
 * draw it. Every value except GridView uses WinExplorerView. Some values collapse onto one drawn
 * style: Details and List both give List, and the three extra-large values give ExtraLarge. An
 * unlisted value throws instead of falling back.
 */
using System;
using DevExpress.XtraGrid.Views.WinExplorer;
using ExplorerViewStyle = RennoNo.Module.Settings.ExplorerViewStyle;

namespace RennoNo.UI.Module.Form
{
    /// <summary>
    /// Its constructor and setters are private, so a populated value comes only from
    /// GetViewAndStyle; default(ViewAndStyle) still has every member at its default.
    /// </summary>
    public struct ViewAndStyle
    {
        /// <summary>
        /// Holds the value that was requested, so collapsed entries such as Tile and TileLarge stay
        /// distinguishable even though both draw as Tiles.
        /// </summary>
        public ExplorerViewStyle ViewStyle { get; private set; }

        public GridMainView View { get; private set; }

        public WinExplorerViewStyle Style { get; private set; }

        private ViewAndStyle(ExplorerViewStyle style, WinExplorerViewStyle winStyle, GridMainView gridView)
        {
            ViewStyle = style;
            View = gridView;
            Style = winStyle;
        }

        public static ViewAndStyle GetViewAndStyle(ExplorerViewStyle style)
        {
            switch (style)
            {
                case ExplorerViewStyle.SmallList:
                    return new ViewAndStyle(style, WinExplorerViewStyle.Small, GridMainView.WinExplorerView);
                case ExplorerViewStyle.Tile:
                // the explorer's larger tile and larger icon entries show as the largest the view draws
                case ExplorerViewStyle.TileLarge:
                    return new ViewAndStyle(style, WinExplorerViewStyle.Tiles, GridMainView.WinExplorerView);
                case ExplorerViewStyle.Content:
                    return new ViewAndStyle(style, WinExplorerViewStyle.Content, GridMainView.WinExplorerView);
                case ExplorerViewStyle.Details:
                case ExplorerViewStyle.List:
                    return new ViewAndStyle(style, WinExplorerViewStyle.List, GridMainView.WinExplorerView);
                case ExplorerViewStyle.ExtraLarge:
                case ExplorerViewStyle.VeryExtraLarge:
                case ExplorerViewStyle.ExtraExtraLarge:
                    return new ViewAndStyle(style, WinExplorerViewStyle.ExtraLarge, GridMainView.WinExplorerView);
                case ExplorerViewStyle.Large:
                    return new ViewAndStyle(style, WinExplorerViewStyle.Large, GridMainView.WinExplorerView);
                case ExplorerViewStyle.Medium:
                    return new ViewAndStyle(style, WinExplorerViewStyle.Medium, GridMainView.WinExplorerView);
                // This is the only case that picks the plain grid view, and Style is set to
                // Default.
                case ExplorerViewStyle.GridView:
                    return new ViewAndStyle(style, WinExplorerViewStyle.Default, GridMainView.GridView);
                default:
                    // Reached by any value not handled above, including an undefined integer cast
                    // to the enum.
                    throw new ArgumentOutOfRangeException(nameof(style), style, null);
            }
        }
    }
}
