// The test project starts the installer's Program in-process.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ValroVo.Tests")]
