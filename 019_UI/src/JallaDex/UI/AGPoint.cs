/*
 * Holds a figure check's results: a Table pairs the check's outcome flag with Entry rows, each
 * tying a label to a figure and a KML point, and printing a note instead of the figure once one is
 * set.
 */
namespace JallaDex.UI
{
    internal class Table
    {
        internal Entry[] Entries;
        internal bool alladdedmatchonffgs;
        /// <summary>The check's outcome (every figure matched) under the name the map view reads.</summary>
        internal bool Succeeded => alladdedmatchonffgs;
        internal Table(Entry[] tmw, bool al)
        {
            // Stores the array reference itself, so later changes to the caller's array show
            // through Entries.
            Entries = tmw;
            alladdedmatchonffgs = al;
        }
    }
    internal class Entry
    {
        internal string Label;
        internal TypeErrorCheckFigure Figure;
        internal KML.KMLSinglePoint Point;
        internal string Note;
        internal Entry(string g, TypeErrorCheckFigure t, KML.KMLSinglePoint k)
        {
            Label = g;
            Figure = t;
            Point = k;
        }

        public override string ToString()
        {
            // The constructor never sets Note, so an entry prints its figure until a non-empty
            // note is assigned.
            if (string.IsNullOrEmpty(Note))
            {
                return Label + ": " + Figure.ToString();
            }
            else
            {
                return Label + ": " + Note;
            }
        }
    }
}
