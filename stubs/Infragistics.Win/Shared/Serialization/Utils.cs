// Stand-in for the suite's shared core: the Infragistics.Shared.Serialization helpers that the parts' streamers call.
namespace Infragistics.Shared.Serialization
{
	public static class Utils
	{
	}
}
