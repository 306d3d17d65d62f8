using System.Runtime.CompilerServices;

// The module tests read the internal members the program's modules hand their panels and sheets.
[assembly: InternalsVisibleTo("Tests")]
