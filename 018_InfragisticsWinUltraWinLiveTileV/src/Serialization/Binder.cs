/*
 * Maps types whose stored assembly name starts with this control's assembly prefix onto the
 * assembly that holds UltraLiveTileView; any other name, or a type that still fails to load, goes
 * to the base binder.
 */
using System;
using Infragistics.Win.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinLiveTileView.Serialization
{
    public class Binder : Infragistics.Win.Serialization.Binder
    {
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (assemblyName == null || !assemblyName.StartsWith("Infragistics.Win.UltraWinLiveTileView"))
                return base.BindToType(assemblyName, typeName);

            Type type = null;

            try
            {
                // The stored name is swapped for the loaded assembly's full name; if that lookup
                // throws, a fixed name is used instead.
                assemblyName = typeof(UltraLiveTileView).Assembly.FullName;
            }
            catch
            {
                assemblyName = "Fensarix.Win.UltraWinLiveTileView.v21.1";
            }

            // A null result passes the rewritten assembly name, not the stored one, to the base
            // binder.
            type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
            if (type == null)
                return base.BindToType(assemblyName, typeName);

            return type;
        }
    }
}
