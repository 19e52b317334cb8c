// The test project reaches the internal classes (PrintLabel, XMLLabelPrinter, Settings).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ValroVo.Tests")]
