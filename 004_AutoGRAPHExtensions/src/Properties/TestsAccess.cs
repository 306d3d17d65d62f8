using System.Runtime.CompilerServices;

// The tests of tests/Part003 reach the system parameters (SystemParams, internal) the converter's settings read.
[assembly: InternalsVisibleTo("Tests")]
