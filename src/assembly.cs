using System.Reflection;

[assembly: AssemblyVersionAttribute("0.16.2.0")]
