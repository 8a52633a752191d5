using System;

namespace Infragistics
{
	internal sealed class cCacheStringEntry
	{
		/// <summary>
		/// Null yields 0, while an empty string yields the offset basis, since the loop never runs.
		/// </summary>
		internal static UInt32 ComputeStringHash( string s )
		{
			UInt32 hashcode = 0;
			if ( s != null )
			{
				// Generate the hash value as an FNV-1a hash of the character values.
				//
				hashcode = 2166136261;
				for ( int i = 0; i < s.Length; i++ )
					hashcode = (s[ i ] ^ hashcode) * 16777619;
			}

			return hashcode;
		}
	}
}
