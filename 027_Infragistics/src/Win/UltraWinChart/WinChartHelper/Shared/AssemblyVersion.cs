using System;
using System.Reflection;

namespace Infragistics.Win.UltraWinChart.WinChartHelper.Shared
{
	/// <summary>
	/// Class <b>AssemblyVersion</b>
	/// </summary>
	public class AssemblyVersion
	{
		public const string SatelliteContractVersion = "21.1.0.0";
		public const string MajorMinor = "21.1";
		public const string Build = "20211";
		public const string Revision = "62";
		public const string EndCopyrightYear = "2021";
		/// <summary>
		/// Joined at compile time, giving "21.1.20211.62".
		/// </summary>
		public const string Version = MajorMinor + "." + Build + "." + Revision;

		// FileVersion and Version are the same thing
		public const string FileVersion = Version;
	}
}
