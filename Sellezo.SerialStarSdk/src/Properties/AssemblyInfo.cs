using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Sellezo.SerialStarSdk.Uart")]
[assembly: InternalsVisibleTo("Sellezo.Tests")]
