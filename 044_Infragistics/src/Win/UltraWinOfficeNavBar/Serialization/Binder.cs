using System;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinOfficeNavBar.Serialization
{
	/// <summary>
	/// Serialization binder that maps serialized types of this assembly to the currently loaded version.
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
				return base.BindToType(assemblyName, typeName);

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
            return type == null ? base.BindToType(assemblyName, typeName) : type;
		}

		#endregion  //BindToType
	}
}
