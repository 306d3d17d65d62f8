using System.Runtime.CompilerServices;

// The tests check the download page's marker files on its internal item.
[assembly: InternalsVisibleTo("Tests")]
