using System.Runtime.CompilerServices;

// The tests run the migrations through the (internal) admin adapters, as the data layer does.
[assembly: InternalsVisibleTo("Tests")]
