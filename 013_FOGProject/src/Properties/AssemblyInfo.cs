using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("FOG.Tests")]
