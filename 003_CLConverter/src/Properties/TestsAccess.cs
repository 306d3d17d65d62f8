using System.Runtime.CompilerServices;

// The tests of tests/Part003 reach the converter's internal classes (the setup-file reader and the savers).
[assembly: InternalsVisibleTo("Tests")]
