using System.Runtime.CompilerServices;

// The tests send mail through the internal mail senders.
[assembly: InternalsVisibleTo("Tests")]
