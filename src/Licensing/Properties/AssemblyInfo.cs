using System.Runtime.CompilerServices;

// The tests drive the licensing's internal forms and client.
[assembly: InternalsVisibleTo("Talnelia.Tests")]
