using System;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinOfficeNavBar.Serialization
{
	/// <summary>
	/// Serialization binder that maps serialized types of this assembly to the currently loaded version,
	/// and refuses every type that a saved layout does not hold.
	/// </summary>
	public class Binder : Infragistics.Win.Serialization.Binder 
	{
		#region BindToType

        /// <summary>
        /// Returns the type to use for deserialization.
        /// </summary>
        /// <param name="assemblyName">Assembly name of the serialized form.</param>
        /// <param name="typeName">Type name of the serialized form.</param>
        /// <returns>The Type to use in deserialization.</returns>
		[SecurityPermission( SecurityAction.Demand,SerializationFormatter = true )]
		public override Type BindToType( string assemblyName, string typeName ) 
		{
			// The base implementation is called if the assembly name does not contain the substring.
			if (assemblyName == null || !	assemblyName.StartsWith("Infragistics.Win.UltraWinOfficeNavBar"))
				return Admit(base.BindToType(assemblyName, typeName), typeName);

            // Only names that start with this assembly's prefix reach this point; every other name
            // has already gone to the base binder.
            Type type = null;

			//this method finds the dll with the embedded version in the name
			try 
			{
				//Get the assemblyname of the currently executing assembly - this will be the same as the one that an object was created with so that even if the version
				//was changed running apps should still work
				assemblyName = typeof(UltraOfficeNavBar).Assembly.FullName;
			} 
			catch
			{
                //Fall back to this string which doesn't change till the next release
                assemblyName = "Fensarix.Win.UltraWinOfficeNavBar.v20.2";
			}

            // If the type is not in the substituted assembly, the base binder gets the call, but
            // with the substituted assembly name rather than the serialized one.
            type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
            return Admit(type == null ? base.BindToType(assemblyName, typeName) : type, typeName);
		}

		#endregion  //BindToType

		#region Admit

		// A layout holds the types of this assembly and of the suite's shared core, and the colours,
		// sizes, margins and images of their properties; a stream that holds any other type is refused.
		private static Type Admit( Type type, string typeName )
		{
			if ( type != null && ( type.Assembly == typeof(UltraOfficeNavBar).Assembly ||
				type.Assembly == typeof(Infragistics.Win.Serialization.Binder).Assembly ||
				type == typeof(System.Drawing.Color) || type == typeof(System.Drawing.Size) ||
				type == typeof(System.Windows.Forms.Padding) || typeof(System.Drawing.Image).IsAssignableFrom(type) ) )
				return type;

			throw new System.Runtime.Serialization.SerializationException( string.Format( "The type {0} is not part of a layout.", typeName ) );
		}

		#endregion  //Admit
	}
}
