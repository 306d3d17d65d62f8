using System.Runtime.CompilerServices;

// The tests check the sync's rules (route tables of a vehicle) on the internal classes that hold them.
[assembly: InternalsVisibleTo("Tests")]
