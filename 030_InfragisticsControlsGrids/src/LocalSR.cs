using System.Globalization;
using System.Resources;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// The assembly's strings (strings.resx, embedded as AssemblyRef.BaseResourceName), formatted
    /// with the current UI culture.
    /// </summary>
    internal class LocalSR
    {
        private static LocalSR _sr;
        private ResourceManager _resources;

        private LocalSR()
        {
            this._resources = new ResourceManager(AssemblyRef.BaseResourceName, typeof(LocalSR).Assembly);
        }

        internal static LocalSR SR
        {
            get
            {
                if (_sr == null)
                {
                    _sr = new LocalSR();
                }
                return _sr;
            }
        }

        /// <summary>
        /// The named string with its {0}... placeholders filled; the name itself when the assembly
        /// has no string of that name.
        /// </summary>
        internal string GetString(string name, params object[] args)
        {
            string value = this._resources.GetString(name, CultureInfo.CurrentUICulture) ?? name;
            if (args == null || args.Length == 0)
            {
                return value;
            }
            return string.Format(CultureInfo.CurrentCulture, value, args);
        }
    }
}
