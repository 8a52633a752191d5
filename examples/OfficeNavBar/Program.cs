// Short example of parts 044 + 045 (office nav bar): a nav bar's items, found by key, and the text
// each one shows: its text, else its key, else a numbered default that follows its place, and the
// settings and visibility each item keeps.
// UltraOfficeNavBar runs the component licence check, which refuses here, so this works with the
// classes under the control and prints what they hold.
using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinOfficeNavBar;

namespace OfficeNavBarExample
{
	internal static class Program
	{
		[STAThread]
		private static int Main(string[] args)
		{
			try
			{
				new UltraOfficeNavBar().Dispose();
				Console.WriteLine("UltraOfficeNavBar: licensed");
			}
			catch (LicenseException e)
			{
				Console.WriteLine("UltraOfficeNavBar refuses: {0}", e.Message);
			}

			NavBarItemsCollection items = new NavBarItemsCollection(null);
			items.Add("mail", "Mail");
			items.Add(new NavBarItem("calendar"));
			items.Add("people", "People");
			items.Add(new NavBarItem());
			items.Add(new NavBarItem { Text = "Tasks" });
			Print("five items (text and key, key only, text and key, neither, text only)", items);

			items["calendar"].Text = "Calendar";
			items["people"].ResetText();
			Print("calendar given a text, people's text reset", items);

			items["mail"].Settings.DisplayStyle = ItemDisplayStyle.Image;
			items["people"].Visible = false;
			Print("mail shown as image only, people hidden", items);

			items.Remove(items["mail"]);
			Print("mail removed (the numbered default follows the place)", items);
			return 0;
		}

		private static void Print(string title, NavBarItemsCollection items)
		{
			Console.WriteLine("{0}: {1} items", title, items.Count);
			foreach (NavBarItem item in items)
				Console.WriteLine("  {0}: key '{1}', text '{2}', shows \"{3}\"{4}{5}", item.Index, item.Key, item.Text, item.TextResolved, item.HasSettings ? ", " + item.Settings.DisplayStyle : "", item.Visible ? "" : " (hidden)");
		}
	}
}
