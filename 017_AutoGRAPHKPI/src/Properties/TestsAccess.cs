using System.Runtime.CompilerServices;

// The tests check the KPI rules (runs of a status series) on the internal members that hold them.
[assembly: InternalsVisibleTo("Tests")]
