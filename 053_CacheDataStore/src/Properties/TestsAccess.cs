using System.Runtime.CompilerServices;

// The tests reach the cache loader and its value converter, which the part keeps internal.
[assembly: InternalsVisibleTo("Tests")]
