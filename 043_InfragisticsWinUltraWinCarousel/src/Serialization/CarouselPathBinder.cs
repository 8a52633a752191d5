using System;
using System.Security.Permissions;
using Infragistics.Win.Serialization;
using Infragistics.Win.UltraWinCarousel.Pathing;

namespace Infragistics.Win.UltraWinCarousel.Serialization
{
	/// <summary>
	/// A type that can be used to help in the deserialization of a <see cref="UltraCarousel.Path"/>
	/// of the wrong .NET version.
	/// </summary>
    public class CarouselPathBinder : Binder
    {
		/// <see cref="Binder.BindToType"/>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Only carousel assemblies are redirected; every other type falls back to the base
            // binder.
            if (assemblyName != null && assemblyName.StartsWith("Infragistics.Win.UltraWinCarousel"))
            {
                Type type = null;

				// In order to make it more resilient, the type is resolved against the 
				// assembly that contains CarouselPath, eliminating the version of the 
				// serialized assembly.
				//
				try { assemblyName = typeof( CarouselPath ).Assembly.FullName; }
				catch 
				{
					assemblyName = "Fensarix.Win.UltraWinCarousel.v20.2";
				}

				// If the type is not found in the current assembly, the base binder is given the
				// rewritten assembly name, not the serialized one.
				type = Type.GetType( string.Format( "{0}, {1}", typeName, assemblyName ) );

				if ( type == null )
					return base.BindToType( assemblyName, typeName );


				return type;
            }
            else
            {
                return base.BindToType(assemblyName, typeName);
            }
        }
    }
}
