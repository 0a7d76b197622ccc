using System.Reflection;

[assembly: AssemblyTitle("SOLRIFEN.MainLogin")]
[assembly: AssemblyProduct("精度文管大师")]
[assembly: AssemblyCopyright("Copyright © SOLRIFEN")]
[assembly: AssemblyVersion("1.0.0.0")]
