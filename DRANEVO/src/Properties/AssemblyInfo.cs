using System.Runtime.CompilerServices;

// The tests drive TaskMgr's internal members (OCK, Sendcomm) the way the program's forms do.
[assembly: InternalsVisibleTo("Tests")]
