namespace IxdeLin.UI
{
    // The tree's filter and favourites as the panel and the tree's handlers name them (in no file).
    public partial class ParamsTreeList
    {
        /// <summary>Shows the rows that match the search words: all of them, or only the favourites when so set.</summary>
        private void Restricting() => FilterNodes(!onlyVisibleNodes, treeList.Nodes);

        /// <summary>The favourite (pinned) parameters, as the panel's settings keep them.</summary>
        internal void SetFavorites(string[] favorites)
        {
            visibleNames.Clear();
            if (favorites != null)
                visibleNames.UnionWith(favorites);
            Restricting();
        }

        /// <summary>Shows only the favourites or every row (and, when given, sets the favourites).</summary>
        internal void SetFavorites(bool onlyFavorites, string[] favorites)
        {
            onlyVisibleNodes = onlyFavorites;
            if (favorites != null)
                SetFavorites(favorites);
            else
                Restricting();
        }
    }
}
