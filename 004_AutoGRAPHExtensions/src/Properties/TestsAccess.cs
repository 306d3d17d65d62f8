using System.Runtime.CompilerServices;

// The tests (tests/Part004) reach the system parameters (SystemParams, internal) the converter's settings read.
[assembly: InternalsVisibleTo("Tests")]
