using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyKeyFileAttribute("LiveTileView.pfx")]
