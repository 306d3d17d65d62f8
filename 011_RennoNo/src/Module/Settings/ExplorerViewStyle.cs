namespace RennoNo.Module.Settings
{
    /// <summary>
    /// How the file explorer shows its items: as a table (grid) or in one of the explorer's icon and list styles.
    /// </summary>
    public enum ExplorerViewStyle
    {
        Table,
        GridView,
        List,
        SmallList,
        Small,
        Details,
        Medium,
        Large,
        ExtraLarge,
        VeryExtraLarge,
        ExtraExtraLarge,
        Content,
        Tile,
        Tiles,
        TileLarge,
    }
}
