using System.Runtime.CompilerServices;

// The tests check the service's rules through its internal classes.
[assembly: InternalsVisibleTo("Tests")]
