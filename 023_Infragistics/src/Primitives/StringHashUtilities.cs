namespace Infragistics.Primitives
{
	/// <summary>
	/// Provides string hashing.
	/// </summary>
	internal sealed class StringHashUtilities
	{
		/// <summary>
		/// Computes the 32-bit hash based on FNV-1a algorithm.
		/// </summary>
		internal static uint ComputeStringHash( string s )
		{
			unchecked
			{
				// A null string hashes to 0, unlike an empty string.
				uint hash = 0;

				if ( s != null )
				{
					// FNV-1a 32-bit offset basis; XOR each character, then multiply by the FNV
					// prime.
					hash = 0x811C9DC5;

					for ( int i = 0; i < s.Length; i++ )
					{
						// Multiplication wraps mod 2^32 under unchecked.
						hash = ( ( ( ( (char)s[i] ) ^ hash ) ) * 0x01000193 );
					}
				}

				return hash;
			}
		}
	}
}
