using System.Runtime.CompilerServices;

// The tests call the analyses behind their licence checks (each solveLicensed).
[assembly: InternalsVisibleTo("Quadaria.Tests")]
