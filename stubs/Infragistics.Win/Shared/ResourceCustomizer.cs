// Stand-in for the suite's shared core: Infragistics.Shared.ResourceCustomizer, the per-assembly
// table of strings that override the assembly's resource strings.
using System.Collections;
using System.Runtime.InteropServices;

namespace Infragistics.Shared
{
	[ComVisible(false)]
	public class ResourceCustomizer
	{
		private Hashtable customizedStrings;

		public ResourceCustomizer()
		{
		}

		public string GetCustomizedString(string name)
		{
			if (this.customizedStrings == null || name == null)
				return null;
			return this.customizedStrings[name] as string;
		}

		public void SetCustomizedString(string name, string customizedText)
		{
			if (this.customizedStrings == null)
				this.customizedStrings = new Hashtable();
			this.customizedStrings.Remove(name);
			if (customizedText != null)
				this.customizedStrings[name] = customizedText;
		}

		public void ResetCustomizedString(string name)
		{
			this.SetCustomizedString(name, null);
		}

		public void ResetAllCustomizedStrings()
		{
			if (this.customizedStrings != null)
				this.customizedStrings.Clear();
		}
	}
}
