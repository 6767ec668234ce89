// The host (example/) and the tests reach the stand-ins' internals to look objects up without
// creating them, as Unity's editor and event system can.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Example")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
