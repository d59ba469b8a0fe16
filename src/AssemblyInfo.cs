using System;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("WELBETOR.RalreRio.Plugins.ObjectsConverter")]
[assembly: AssemblyProduct("WELBETOR.RalreRio.Plugins.ObjectsConverter")]
[assembly: AssemblyCopyright("Copyright WELBETOR 2020©")]
[assembly: AssemblyDescription("ООО \"Пример\" в рамках NDA")]
[assembly: AssemblyCompany("Name Of Company")]
[assembly: Guid("bfd3f916-042b-4ee0-b62f-06ca68d8cc3d")]
[assembly: AssemblyVersion("0.14.0.0")]
[assembly: NeutralResourcesLanguage("")]
