using System.Runtime.CompilerServices;

// The tests check the file store and the request chunking on the internal classes that hold them.
[assembly: InternalsVisibleTo("Tests")]
