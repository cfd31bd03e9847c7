using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("er_viewer.tests")]
