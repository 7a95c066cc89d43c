using System.Runtime.CompilerServices;

// The tests (tests/Zenlavo.Tests) reach the internal parts they check, e.g. GlobalData.Create.
[assembly: InternalsVisibleTo("Zenlavo.Tests")]
