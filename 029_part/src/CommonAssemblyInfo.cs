using System.Reflection;
using System.Runtime.CompilerServices;
using System.Resources;

[assembly: AssemblyProduct(AssemblyRef.AssemblyProduct + AssemblyRef.ProductTitleSuffix)]
[assembly: AssemblyVersion("20.2.20202.30")]

[assembly: AssemblyConfiguration(AssemblyRef.Configuration)]
