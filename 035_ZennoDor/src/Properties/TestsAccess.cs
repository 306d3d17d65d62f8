using System.Runtime.CompilerServices;

// The tests compile device-data expressions through the internal members of the expression compiler.
[assembly: InternalsVisibleTo("Tests")]
