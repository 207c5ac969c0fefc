using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("TechUtils.Tests")]
