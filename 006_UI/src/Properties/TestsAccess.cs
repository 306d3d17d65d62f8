using System.Runtime.CompilerServices;

// The tests check the chart's date lines on the internal helper that adds them.
[assembly: InternalsVisibleTo("Tests")]
